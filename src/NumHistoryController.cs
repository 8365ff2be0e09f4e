/*
 * Drives a history window with three panels (game results, the user's tickets and a sales report),
 * each filled by a coroutine that sends a GET request built on StaticStrings.baseURL and parses
 * the JSON reply with SimpleJSON. Start loads all three at once, and each Open method switches the
 * active panel and reloads its data. Each ticket row gets a cancel button whose request, on
 * success, reloads the ticket list. The report coroutines write figures into Text fields, and
 * PrintReport reads those same fields back into a small PDF that it sends to the OS print verb, so
 * a report must have loaded for the printout to show current numbers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using DG.Tweening;
using iTextSharp.text;
using iTextSharp.text.pdf;
using SimpleJSON;
using UI.Dates;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Font = iTextSharp.text.Font;

public class NumHistoryController : MonoBehaviour {
    /// <summary>
    /// Filled with ticket ids in the same order GetTickets creates rows, and cleared at the start
    /// of each successful reload.
    /// </summary>
    private List<string> TicketidList = new List<string>();
    /// <summary>
    /// PDF output location, set in Start; PrintReport overwrites this file and PrintFiles prints
    /// it.
    /// </summary>
    private string path;

    /// <summary>
    /// Date range printed on the report, which getReport replaces with the picker's strings. As
    /// public fields they are serialized by Unity, so a value saved in the scene takes the place of
    /// this initializer.
    /// </summary>
    public string formdate = DateTime.Now.ToLocalTime().ToString("dd/MM/yy");
    public string todate = DateTime.Now.ToLocalTime().ToString("dd/MM/yy");

    public GameObject HistoryWindow;
    public GameObject TicketView;
    public GameObject ResultView;
    public GameObject ReportView;
    public GameObject Wheel;
    /// <summary>
    /// These report labels are written by getReport and getTodayReport and read back by
    /// PrintReport.
    /// </summary>
    public Text name;
    public Text sales;
    public Text win;
    public Text claim;
    public Text end;
    public Text comm;
    public Text ntp;
    /// <summary>
    /// Its text is sent as gameid when a ticket is cancelled; this class never writes it.
    /// </summary>
    public Text gameidText;
    public Text lastresult;
    public DatePicker_DateRange dateRange;

    private GameObject ritem;
    public GameObject resultlistitemprefab;
    public GameObject ticketlistitemprefab;
    public Transform resultlistitemHolder;
    public Transform ticketlistitemHolder;
    

    // Start is called before the first frame update
    void Start()
    {
        // The path is set before the loads begin; the three coroutines run concurrently and may
        // finish in any order.
        path = Application.dataPath + "/Ticket.pdf";
        StartCoroutine(GetResults());
        StartCoroutine(GetTickets());
        StartCoroutine(getTodayReport());
    }
 
    // Update is called once per frame
    void Update()
    {
        
    }

    public void CloseHistory(){
        HistoryWindow.SetActive(false);
    }

    public void OpenReportView(){
        ReportView.SetActive(true);
        TicketView.SetActive(false);
        ResultView.SetActive(false);
        // Always loads the current day's figures, so labels from an earlier ShowReport range are
        // replaced on screen.
        StartCoroutine(getTodayReport());
    }

    public void OpenTicketView(){
        // The request starts before the panel is shown, so rows appear a few frames later, when
        // the reply arrives.
        StartCoroutine(GetTickets());
        TicketView.SetActive(true);
        ResultView.SetActive(false);
        ReportView.SetActive(false);
    }

    /// <summary>
    /// Adds the seconds to the UTC Unix epoch; for example, 3600 gives 01:00 UTC on the epoch day.
    /// Callers convert the result with ToLocalTime for display.
    /// </summary>
    public static DateTime UnixTimeStampToDateTime( long unixTimeStamp )
 {
 System.DateTime dtDateTime = new DateTime(1970,1,1,0,0,0,0,System.DateTimeKind.Utc);
 dtDateTime = dtDateTime.AddSeconds( unixTimeStamp ).ToUniversalTime();
 return dtDateTime;
 }

    public void OpenResultView()
    {
        StartCoroutine(GetResults());
        TicketView.SetActive(false);
        ResultView.SetActive(true);
        ReportView.SetActive(false);
    }

    public IEnumerator GetResults()
    {
        
     // The result list is global, so no user name is sent.
     string URL = StaticStrings.baseURL + "numberapi.php?method=getallresult";
     using (UnityWebRequest handshake = UnityWebRequest.Get(URL))
       {
            // Suspends the coroutine until the request completes; the using block disposes the
            // request after the body has run.
            yield return handshake.SendWebRequest();
    
            Debug.Log(handshake.downloadHandler.text);
            
                // Any HTTP or network failure is only logged.
                if (handshake.isHttpError || handshake.isNetworkError || handshake.isNetworkError)
            {
                Debug.Log(handshake.error.ToString());
            }

                else
            {
                 var result = JSON.Parse(handshake.downloadHandler.text);
                // Old rows are removed only after a successful reply, so a failed refresh keeps
                // the previous list on screen.
                resultlistitemHolder.ClearChildren();
                
                Debug.Log("-->"+result["results"].Count.ToString());
                
                // Starts at index 1, so the first entry of results gets no row.
                for( int i = 1; i < result["results"].Count; i++ )
                {
                     ritem = Instantiate(resultlistitemprefab, resultlistitemHolder);
                     // Result prefab layout: child 0 is the date, child 1 the result digit and
                     // child 2 the multiplier.
                     Text dateText = ritem.transform.GetChild(0).GetComponent<Text>();
                     // game_id is read as Unix seconds and shown as the game's time.
                     DateTime dateTime = UnixTimeStampToDateTime((long)result["results"][i]["game_id"]);
                     dateTime = dateTime.ToLocalTime();
                     // hh is the 12-hour clock and tt the AM/PM marker, so the time part reads
                     // like 02:30:PM.
                     dateText.text = dateTime.ToString("dd/MM/yy || hh:mm:tt");
                     
                     // A ratio above 1 is shown with its value, e.g. 3 gives "3 X"; a ratio of 1
                     // or less shows N.
                     if((int)result["results"][i]["ratio"] > 1){
                         ritem.transform.GetChild(2).GetComponent<Text>().text = (string)result["results"][i]["ratio"] + " X";
                     }else{
                         ritem.transform.GetChild(2).GetComponent<Text>().text = "N";
                     }
                     
                     ritem.transform.GetChild(1).GetComponent<Text>().text = getCard((int)result["results"][i]["result"]);
                }

            }
       }
    }

    /// <summary>
    /// Maps result codes 1 to 10 onto the digits 0 to 9 (code n gives n-1 as text, e.g. 4 gives
    /// "3"). Any other code, including 0, gives an empty string.
    /// </summary>
    public string getCard(int result){
         string cardresult = "";
        if(result == 1){
            cardresult = "0";
        }
        
        if(result == 2){
            cardresult = "1";
        }
        
         if(result == 3){
            cardresult = "2";
        }
        
         if(result == 4){
            cardresult = "3";
        }
        
         if(result == 5){
            cardresult = "4";
        }
        
         if(result == 6){
            cardresult = "5";
        }
        
         if(result == 7){
            cardresult = "6";
        }
        
         if(result == 8){
            cardresult = "7";
        }
        
        if(result == 9){
            cardresult = "8";
        }
        
         if(result == 10){
            cardresult = "9";
        }

        return cardresult;
    }

    public IEnumerator GetTickets()
    {
        // Tickets are fetched for the name stored under uname in PlayerPrefs; if the key is
        // absent, an empty string is sent.
        string PName = PlayerPrefs.GetString("uname");
        
        string URL = StaticStrings.baseURL + "numberapi.php?method=getusertickets" + "&dealer="+PName;
        using (UnityWebRequest handshake = UnityWebRequest.Get(URL))
        {
            yield return handshake.SendWebRequest();

            Debug.Log(handshake.downloadHandler.text);
            
            if (handshake.isHttpError || handshake.isNetworkError || handshake.isNetworkError)
            {
                Debug.Log(handshake.error.ToString());
            }

            else
            {
                var result = JSON.Parse(handshake.downloadHandler.text);
                ticketlistitemHolder.ClearChildren();
                // TicketidList is reset together with the rows so the two stay in the same order.
                TicketidList.Clear();

                Debug.Log("-->"+result["tickets"].Count.ToString());
                
                // Unlike GetResults, this loop starts at 0, so every ticket gets a row.
                for( int i = 0; i < result["tickets"].Count; i++ )
                {
                    // Ticket prefab layout: child 0 id, 1–12 the numbers no1–no12, 13 total, 14
                    // win_amount, 15 date, 16 cancel button, 17 game id, 18 result. The prefab's
                    // children must keep this order.
                    GameObject titem = Instantiate(ticketlistitemprefab, ticketlistitemHolder);

                    TicketidList.Add((string)result["tickets"][i]["id"]);

                    titem.transform.GetChild(0).GetComponent<Text>().text = (string)result["tickets"][i]["id"];
                    titem.transform.GetChild(1).GetComponent<Text>().text = (string)result["tickets"][i]["no1"] ;
                    titem.transform.GetChild(2).GetComponent<Text>().text = (string)result["tickets"][i]["no2"] ;
                    titem.transform.GetChild(3).GetComponent<Text>().text = (string)result["tickets"][i]["no3"] ;
                    titem.transform.GetChild(4).GetComponent<Text>().text = (string)result["tickets"][i]["no4"] ;
                    titem.transform.GetChild(5).GetComponent<Text>().text = (string)result["tickets"][i]["no5"] ;
                    titem.transform.GetChild(6).GetComponent<Text>().text = (string)result["tickets"][i]["no6"] ;
                    titem.transform.GetChild(7).GetComponent<Text>().text = (string)result["tickets"][i]["no7"] ;
                    titem.transform.GetChild(8).GetComponent<Text>().text = (string)result["tickets"][i]["no8"] ;
                    titem.transform.GetChild(9).GetComponent<Text>().text = (string)result["tickets"][i]["no9"] ;
                    titem.transform.GetChild(10).GetComponent<Text>().text = (string)result["tickets"][i]["no10"] ;
                    titem.transform.GetChild(11).GetComponent<Text>().text = (string)result["tickets"][i]["no11"] ;
                    titem.transform.GetChild(12).GetComponent<Text>().text = (string)result["tickets"][i]["no12"] ;
                    titem.transform.GetChild(13).GetComponent<Text>().text = (string)result["tickets"][i]["total"] ;
                    titem.transform.GetChild(14).GetComponent<Text>().text = (string)result["tickets"][i]["win_amount"] ;
                     
                     titem.transform.GetChild(17).GetComponent<Text>().text = (string)result["tickets"][i]["game_id"];
                     
                     Text dateText = titem.transform.GetChild(15).GetComponent<Text>();
                     // Here game_id arrives as a string and is parsed as int, then treated as Unix
                     // seconds as in GetResults; a non-numeric value throws and ends the
                     // coroutine, leaving the rows built so far.
                     DateTime dateTime = UnixTimeStampToDateTime(int.Parse((string)result["tickets"][i]["game_id"]));
                     dateTime = dateTime.ToLocalTime();
                     dateText.text = dateTime.ToString("dd/MM/yy hh:mm:tt");
                    
                     // titem is declared inside the loop, so each listener captures its own row.
                     // On click the button component is disabled first so further clicks are
                     // ignored, then the id and total are read from that row's texts.
                     titem.transform.GetChild(16).GetComponent<Button>().onClick.AddListener(()=>{
                        titem.transform.GetChild(16).GetComponent<Button>().enabled = false;
                        Cancle(titem.transform.GetChild(0).GetComponent<Text>().text,titem.transform.GetChild(13).GetComponent<Text>().text);
                     });

                     // An xratio above 1 appends the multiplier to the result digit, e.g. result 6
                     // with xratio 2 gives "5 2X".
                     if((int)result["tickets"][i]["xratio"] > 1){
                         titem.transform.GetChild(18).GetComponent<Text>().text = getCard((int)result["tickets"][i]["result"]) + " " + (string)result["tickets"][i]["xratio"] + "X";
                     }else{
                         titem.transform.GetChild(18).GetComponent<Text>().text = getCard((int)result["tickets"][i]["result"]);
                     }
                     
                     
                }
                 
            }
        }
    }

    /// <summary>
    /// Called from the row buttons; the request runs as a coroutine so the click handler returns at
    /// once.
    /// </summary>
    public void Cancle(string ticketid,string price){
        Debug.Log("Cancle Button Pressed ticket id" + ticketid);
        StartCoroutine(CancleTickets(ticketid,price));
    }

    public void ShowReport(){
        
        
        
        Debug.Log( DatePickerUtilities.ToDateString(dateRange.FromDate)+"StartDate");
        // A request is made only when both picker dates give a non-empty string.
        if(DatePickerUtilities.ToDateString(dateRange.FromDate) !="" && DatePickerUtilities.ToDateString(dateRange.ToDate) !="" ){

            StartCoroutine(getReport());

        }
    }

     public IEnumerator getReport()
    {
        string PName = PlayerPrefs.GetString("uname");
        
        string URL = StaticStrings.baseURL + "numberapi.php?method=getreport" + "&player="+PName + "&startdate="+ DatePickerUtilities.ToDateString(dateRange.FromDate) + "&endate="+ DatePickerUtilities.ToDateString(dateRange.ToDate);

        // Stored before the request, so PrintReport shows this range even if the request fails.
        this.formdate = DatePickerUtilities.ToDateString(dateRange.FromDate);
        this.todate = DatePickerUtilities.ToDateString(dateRange.ToDate);

        using (UnityWebRequest handshake = UnityWebRequest.Get(URL))
        {
            yield return handshake.SendWebRequest();

            Debug.Log(handshake.downloadHandler.text);
            
            if (handshake.isHttpError || handshake.isNetworkError || handshake.isNetworkError)
            {
                Debug.Log(handshake.error.ToString());
            }

            else
            {
                var result = JSON.Parse(handshake.downloadHandler.text);

                Debug.Log("-->"+result["tsales"].Count.ToString());
                this.name.text =  PlayerPrefs.GetString("uname");
                // Values are copied as text exactly as the server returns them, with no parsing or
                // arithmetic.
                this.sales.text =  ((string)result["tsales"]) ;
                this.win.text =  ((string)result["twins"]) ;
                // Claim shows the same twins value as Win.
                this.claim.text =  ((string)result["twins"]) ;
                this.end.text =  ((string)result["end"]) ;
                this.comm.text =  ((string)result["tcomission"]) ;
                this.ntp.text =  ((string)result["ntp"]) ;
                 
                
            }
        }
    }

     public IEnumerator getTodayReport()
    {
        string PName = PlayerPrefs.GetString("uname");
        
        // Asks for start = today and end = the following day, both in yyyy-MM-dd local time;
        // unlike getReport, it leaves formdate and todate unchanged.
        string URL = StaticStrings.baseURL + "numberapi.php?method=getreport" + "&player="+PName + "&startdate="+ DateTime.Now.ToLocalTime().ToString("yyyy-MM-dd")+ "&endate="+  DateTime.Now.ToLocalTime().AddDays(1).ToString("yyyy-MM-dd");

        using (UnityWebRequest handshake = UnityWebRequest.Get(URL))
        {
            yield return handshake.SendWebRequest();

            Debug.Log(handshake.downloadHandler.text);
            
            if (handshake.isHttpError || handshake.isNetworkError || handshake.isNetworkError)
            {
                Debug.Log(handshake.error.ToString());
            }

            else
            {
                var result = JSON.Parse(handshake.downloadHandler.text);

                Debug.Log("-->"+result["tsales"].Count.ToString());
                this.name.text =  PlayerPrefs.GetString("uname");
                this.sales.text =  ((string)result["tsales"]) ;
                this.win.text =  ((string)result["twins"]) ;
                this.claim.text =  ((string)result["twins"]) ;
                this.end.text =  ((string)result["end"]) ;
                this.comm.text =  ((string)result["tcomission"]) ;
                this.ntp.text =  ((string)result["ntp"]) ;
                 
                
            }
        }
    }

    public void PrintReport()
    {
        // Any earlier PDF is removed before a new one is written at the same path.
        if (System.IO.File.Exists(path))
        {
            System.IO.File.Delete(path);
        }

        using (System.IO.FileStream fs = new System.IO.FileStream(this.path, System.IO.FileMode.Create, System.IO.FileAccess.Write))
        {
            // A8 page with zero margins, sized like a small receipt.
            Document myDocument = new Document(iTextSharp.text.PageSize.A8, 0, 0, 0, 0);
            PdfWriter writer = PdfWriter.GetInstance(myDocument, fs);
            
            myDocument.Open();
            myDocument.NewPage();
            
            BaseFont bf = BaseFont.CreateFont(BaseFont.HELVETICA_BOLD, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
            Font smallText = FontFactory.GetFont("Arial", 7);
            Font messageText = FontFactory.GetFont("Sans-serif", 8, Font.BOLD);
            Font headbigText = FontFactory.GetFont("Arial", 13, Font.UNDERLINE);
            

            Paragraph paragraph = new Paragraph("For Amusement Only", smallText);
            paragraph.Alignment = Element.ALIGN_CENTER;
            myDocument.Add(paragraph);

            paragraph = new Paragraph("777 BIG WIN CASINO", headbigText);
            paragraph.Alignment = Element.ALIGN_CENTER;
            myDocument.Add(paragraph);


            paragraph = new Paragraph(string.Format("Today Report: {0}", DateTime.Now.ToLocalTime().ToString("dd/MM/yy")), messageText);
            paragraph.Alignment = Element.ALIGN_LEFT;
            myDocument.Add(paragraph);

            // When both stored dates equal this fixed literal, today's date is printed for both;
            // otherwise the range stored by getReport or the field initializers is used.
            if(formdate == "21-11-22" && todate == "21-11-22" ){
                paragraph = new Paragraph(string.Format("Date From: {0}  Date To: {1}",DateTime.Now.ToLocalTime().ToString("dd/MM/yy"),DateTime.Now.ToLocalTime().ToString("dd/MM/yy")), messageText);
                
            }else{
                paragraph = new Paragraph(string.Format("Date From: {0}  Date To: {1}",formdate,todate), messageText);
            }
            paragraph.Alignment = Element.ALIGN_LEFT;
            myDocument.Add(paragraph);

             

            
            // Content comes from the on-screen labels, so it reflects whichever report loaded
            // last.
            paragraph = new Paragraph(string.Format("Agent Name: {0}",this.name.text), messageText);
            paragraph.Alignment = Element.ALIGN_LEFT;
            myDocument.Add(paragraph);

            paragraph = new Paragraph(string.Format("Sales: {0}         Win: {1}",this.sales.text,this.win.text), messageText);
            paragraph.Alignment = Element.ALIGN_LEFT;
            myDocument.Add(paragraph);

            paragraph = new Paragraph(string.Format("Claim: {0}         End: {1}",this.claim.text,this.end.text), messageText);
            paragraph.Alignment = Element.ALIGN_LEFT;
            myDocument.Add(paragraph);

            paragraph = new Paragraph(string.Format("Comm: {0}          Ntp: {1}",this.comm.text,this.ntp.text), messageText);
            paragraph.Alignment = Element.ALIGN_LEFT;
            myDocument.Add(paragraph);



             



            // The document is closed before printing so the PDF is finished on disk when
            // PrintFiles opens it.
            myDocument.Close();
            writer.Close();


            PrintFiles();
        }
    }

    /// <summary>
    /// Hands the file to the OS shell with the print verb, so printing depends on the application
    /// registered for PDF files. It returns without printing if the path is null or the file is
    /// missing.
    /// </summary>
    private void PrintFiles()
    {
        Debug.Log(path);
        
        if (path == null)
        {
            return;
        }

        if (System.IO.File.Exists(path))
        {
            Debug.Log("file found");
        }
        else
        {
            Debug.Log("file not found");
            return;
        }
            

        System.Diagnostics.Process p = new System.Diagnostics.Process();
        p.StartInfo.CreateNoWindow = true;
        p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
        // Verb is only honoured when UseShellExecute is true.
        p.StartInfo.UseShellExecute = true;
        p.StartInfo.FileName = path;
        p.StartInfo.Verb = "print";
        p.Start();
        // Dispose releases this Process object only; it does not stop the print job the shell
        // started.
        p.Dispose();
        
    }




       public IEnumerator CancleTickets(string ticket,string price)
    {
        
        // gameid comes from gameidText, not from the ticket's own row.
        string URL = StaticStrings.baseURL + "numberapi.php?method=cancleticket" +"&dealer="+PlayerPrefs.GetString("uname")+"&ticketid="+ticket +"&price=" + price + "&gameid="+ gameidText.text;
         
        using (UnityWebRequest handshake = UnityWebRequest.Get(URL))
        {
            yield return handshake.SendWebRequest();

            Debug.Log(handshake.downloadHandler.text);
            
            if (handshake.isHttpError || handshake.isNetworkError || handshake.isNetworkError)
            {
                Debug.Log(handshake.error.ToString());
            }

            else
            {
                Debug.Log(handshake.downloadHandler.text);
                
                byte[] results = handshake.downloadHandler.data;
                

                var result = JSON.Parse(handshake.downloadHandler.text);
                
                // Only the exact message "success" reloads the ticket list and calls UpdateBalance
                // on the first init12card found in the scene. On any other message the row's
                // cancel button stays disabled until the list is next reloaded.
                if(result["message"]=="success"){
                    StartCoroutine(GetTickets());
                    FindObjectOfType<init12card>().UpdateBalance();
                  
                } else{
                    Debug.Log("Test id" + (string)result["message"]);
                }
                
            }
        }
    }


}
