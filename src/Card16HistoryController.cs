/*
 * Drives a history panel for a sixteen-card game with three views: game results, the dealer's
 * tickets and a sales report. Each view is filled by a GET request to one server script, whose
 * method query parameter picks the data. Each Open method shows one view, hides the other two and
 * restarts the coroutine that rebuilds that view, while Start runs all three loaders once. Ticket
 * rows carry cancel buttons that feed CancleTickets, which reloads the ticket list on success.
 * Report figures land in shared Text fields, and PrintReport reads them back, with formdate and
 * todate, to write a small PDF and send it to the system print verb.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;
using System;
using System.Net;
using UI.Dates;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;



    public class Card16HistoryController : MonoBehaviour
    {
        List<string> TicketidList = new List<string>();

        /// <summary>
        /// Full path of the report PDF, set in Start under Application.dataPath; PrintReport
        /// overwrites this one file each time and PrintFiles prints it.
        /// </summary>
        string path;
       /// <summary>
       /// Date range shown on the printed report. Both start as today in dd/MM/yy, and getReport
       /// replaces them with the picker's date strings, so a print after a custom query shows that
       /// query's range.
       /// </summary>
       public  string formdate = DateTime.Now.ToLocalTime().ToString("dd/MM/yy");
       public   string todate = DateTime.Now.ToLocalTime().ToString("dd/MM/yy");
        /// <summary>
        /// path is set before anything else, so it is ready before any print can run.
        /// </summary>
        void Start()
        {
            path = Application.dataPath + "/Ticket.pdf";

            // The three coroutines run side by side and may finish in any order; each rebuilds
            // only its own view or labels.
            StartCoroutine(GetResults());
            StartCoroutine(GetTickets());
            StartCoroutine(getTodayReport());
        }
        void Update()
        {

        }


        /// <summary>
        /// Panels toggled by the Open methods; after any of them runs, exactly one of TicketView,
        /// ResultView and ReportView is active.
        /// </summary>
        public GameObject HistoryWindow;
        public GameObject TicketView;
        public GameObject ResultView;
        public GameObject ReportView;
        public GameObject Wheel;
        /// <summary>
        /// Report labels written by getReport and getTodayReport and read back by PrintReport, so
        /// the printout holds whichever report finished loading last.
        /// </summary>
        public Text name;
        public Text sales;
        public Text win;
        public Text claim;
        public Text end;
        public Text comm;
        public Text ntp;
        public Text gameidText;
        /// <summary>
        /// Source of the custom range used by ShowReport and getReport.
        /// </summary>
        public DatePicker_DateRange dateRange;


        public void CloseHistory()
        {
            HistoryWindow.SetActive(false);
        }
        /// <summary>
        /// Shows the report panel and reloads today's figures, which replaces any custom-range
        /// figures on the labels.
        /// </summary>
        public void OpenReportView()
        {
            ReportView.SetActive(true);
            TicketView.SetActive(false);
            ResultView.SetActive(false);
            StartCoroutine(getTodayReport());
        }
        /// <summary>
        /// The request starts before the panel is shown, and since the coroutine yields on it, rows
        /// appear only when the response arrives.
        /// </summary>
        public void OpenTicketView()
        {

            StartCoroutine(GetTickets());
            TicketView.SetActive(true);
            ResultView.SetActive(false);
            ReportView.SetActive(false);
        }


        /// <summary>
        /// Treats the value as whole seconds since 1970-01-01 UTC and returns a UTC DateTime;
        /// callers convert it to local time. Example: 90061 seconds gives 1970-01-02 01:01:01 UTC.
        /// </summary>
        public static DateTime UnixTimeStampToDateTime(long unixTimeStamp)
        {

            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);

            dateTime = dateTime.AddSeconds(unixTimeStamp);

            return dateTime;
        }
        /// <summary>
        /// Starts the reload, then switches panels; the result rows appear once the response
        /// arrives.
        /// </summary>
        public void OpenResultView()
        {
            StartCoroutine(GetResults());
            TicketView.SetActive(false);
            ResultView.SetActive(true);
            ReportView.SetActive(false);
        }

        /// <summary>
        /// Holds the most recent row built by GetResults and is only used inside that loop.
        /// </summary>
        GameObject ritem;
        public GameObject resultlistitemprefab;
        public Transform resultlistitemHolder;
        public GameObject ticketlistitemprefab;
        public Transform ticketlistitemHolder;
                 
        
                /// <summary>
                /// Fetches all game results and rebuilds the result list, one prefab row per entry,
                /// with the game time, the card from getCard and the ratio text.
                /// </summary>
                public IEnumerator GetResults()
                {



                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // Every request in this class is a plain GET to StaticStrings.baseURL plus the
                    // same script, and the method parameter picks the action.
                    string url = StaticStrings.baseURL + "16cardapi.php?method=getallresult";
                    using (UnityEngine.Networking.UnityWebRequest handshake = UnityEngine.Networking.UnityWebRequest.Get(url))
                    {

                        yield return handshake.SendWebRequest();
                        // Runs once the response has arrived and before the error check, so old
                        // rows stay on screen during the request and the list is emptied even when
                        // the request fails.
                        MyExtension.ClearChildren(resultlistitemHolder);

                        Debug.Log(handshake.downloadHandler.text);


                        // On failure only the error is logged and the list stays empty.
                        if (handshake.isHttpError || handshake.isNetworkError || handshake.isNetworkError)
                        {
                            Debug.Log(handshake.error.ToString());
                        }

                        else
                        {


                            // The reply is expected to hold a results array whose entries carry
                            // game_id, ratio and result.
                            JSONNode s = JSON.Parse(handshake.downloadHandler.text);

                            Debug.Log("-->" + s["results"].Count);


                            // Rows start at index 1, so the entry at index 0 gets no row; with a
                            // count of 0 or 1, nothing is built.
                            for (int i = 1; i < s["results"].Count; i++)
                            {

                                ritem = Instantiate(resultlistitemprefab, resultlistitemHolder);

                                // game_id is read as the game's Unix time in seconds. It is shown
                                // in local time as day/month/year, then hour, minute and AM/PM
                                // marker after the "||" separator, for example "05/03/24 ||
                                // 03:15:PM".
                                ritem.transform.GetChild(0).GetComponent<Text>().text = (UnixTimeStampToDateTime((long)s["results"][i]["game_id"])).ToLocalTime().ToString("dd/MM/yy || hh:mm:tt");

                                // A ratio above 1 shows as, for example, "3 X"; 1, 0 or a missing
                                // value shows "N".
                                if ((int)s["results"][i]["ratio"] > 1)
                                {
                                ritem.transform.GetChild(2).GetComponent<Text>().text = (string)s["results"][i]["ratio"] + " X";
                                }
                                else
                                {
                                ritem.transform.GetChild(2).GetComponent<Text>().text = "N";
                                }

                                // Child order in the result prefab is 0 for time, 1 for card and 2
                                // for ratio.
                                ritem.transform.GetChild(1).GetComponent<Text>().text = getCard((int)s["results"][i]["result"]);
                            }

                        }
                    }
                }
                /// <summary>
                /// Maps result codes 1 to 16 to two-letter card codes. Codes 1–3 give J, Q, K of S,
                /// then the same triple follows for D (4–6), C (7–9) and H (10–12), and 13–16 give
                /// the aces in S, D, C, H order. Example: 5 gives "QD" and 14 gives "AD". Every
                /// test runs even after a match, and any code outside 1–16 returns the empty
                /// string.
                /// </summary>
                public string getCard(int num)
                {
                    string cards = "";

                    if (num == 1)
                    {
                        cards = "JS";
                    }
                    if (num == 2)
                    {
                        cards = "QS";
                    }
                    if (num == 3)
                    {
                        cards = "KS";
                    }
                    if (num == 4)
                    {
                        cards = "JD";
                    }
                    if (num == 5)
                    {
                        cards = "QD";
                    }
                    if (num == 6)
                    {
                        cards = "KD";
                    }
                    if (num == 7)
                    {
                        cards = "JC";
                    }
                    if (num == 8)
                    {
                        cards = "QC";
                    }
                    if (num == 9)
                    {
                        cards = "KC";
                    }
                    if (num == 10)
                    {
                        cards = "JH";
                    }
                    if (num == 11)
                    {
                        cards = "QH";
                    }
                    if (num == 12)
                    {
                        cards = "KH";
                    }
                    if (num == 13)
                    {
                        cards = "AS";
                    }
                    if (num == 14)
                    {
                        cards = "AD";
                    }
                    if (num == 15)
                    {
                        cards = "AC";
                    }
                    if (num == 16)
                    {
                        cards = "AH";
                    }
                    return cards;
                }
                /// <summary>
                /// Loads the tickets for the name stored under PlayerPrefs key "uname" and rebuilds
                /// the ticket list, one prefab row per ticket.
                /// </summary>
                public IEnumerator GetTickets()
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    string url = StaticStrings.baseURL + "16cardapi.php?method=getusertickets&dealer=" + PlayerPrefs.GetString("uname");
                    using (UnityEngine.Networking.UnityWebRequest handshake = UnityEngine.Networking.UnityWebRequest.Get(url))
                    {

                        yield return handshake.SendWebRequest();
                        // As in GetResults, the old rows are removed only after the response
                        // arrives, whether or not the request succeeded.
                        MyExtension.ClearChildren(ticketlistitemHolder);

                        Debug.Log(handshake.downloadHandler.text);


                        if (handshake.isHttpError || handshake.isNetworkError || handshake.isNetworkError)
                        {
                            Debug.Log(handshake.error.ToString());
                        }

                        else
                        {


                            JSONNode s = JSON.Parse(handshake.downloadHandler.text);

                            Debug.Log("-->" + s["tickets"].Count);



                            // This loop starts at index 0, so every ticket in the reply gets a
                            // row.
                            for (int i = 0; i < s["tickets"].Count; i++)
                            {
                                GameObject titem = Instantiate(ticketlistitemprefab, ticketlistitemHolder);


                                TicketidList.Add((string)s["tickets"][i]["id"]);

                                // Ticket prefab children by index: 1 id, 2–17 the sixteen numbers
                                // no1–no16 in order, 18 result card, 19 total, 20 won, 21 game
                                // time, 22 cancel button, 24 ratio. Changing the prefab's child
                                // order breaks this mapping and the cancel handler below.
                                titem.transform.GetChild(1).GetComponent<Text>().text = (string)s["tickets"][i]["id"];

                                titem.transform.GetChild(2).GetComponent<Text>().text = (string)s["tickets"][i]["no1"];
                                titem.transform.GetChild(3).GetComponent<Text>().text = (string)s["tickets"][i]["no2"];
                                titem.transform.GetChild(4).GetComponent<Text>().text = (string)s["tickets"][i]["no3"];
                                titem.transform.GetChild(5).GetComponent<Text>().text = (string)s["tickets"][i]["no4"];
                                titem.transform.GetChild(6).GetComponent<Text>().text = (string)s["tickets"][i]["no5"];
                                titem.transform.GetChild(7).GetComponent<Text>().text = (string)s["tickets"][i]["no6"];
                                titem.transform.GetChild(8).GetComponent<Text>().text = (string)s["tickets"][i]["no7"];
                                titem.transform.GetChild(9).GetComponent<Text>().text = (string)s["tickets"][i]["no8"];
                                titem.transform.GetChild(10).GetComponent<Text>().text = (string)s["tickets"][i]["no9"];
                                titem.transform.GetChild(11).GetComponent<Text>().text = (string)s["tickets"][i]["no10"];
                                titem.transform.GetChild(12).GetComponent<Text>().text = (string)s["tickets"][i]["no11"];
                                titem.transform.GetChild(13).GetComponent<Text>().text = (string)s["tickets"][i]["no12"];
                                titem.transform.GetChild(14).GetComponent<Text>().text = (string)s["tickets"][i]["no13"];
                                titem.transform.GetChild(15).GetComponent<Text>().text = (string)s["tickets"][i]["no14"];

                                titem.transform.GetChild(16).GetComponent<Text>().text = (string)s["tickets"][i]["no15"];
                                titem.transform.GetChild(17).GetComponent<Text>().text = (string)s["tickets"][i]["no16"];
                                // result goes through getCard, so a ticket whose result code is
                                // outside 1–16 shows an empty card.
                                titem.transform.GetChild(18).GetComponent<Text>().text = getCard((int)s["tickets"][i]["result"]);
                                titem.transform.GetChild(19).GetComponent<Text>().text = "TOTAL: " + (string)s["tickets"][i]["total"];
                                titem.transform.GetChild(20).GetComponent<Text>().text = "WON: " + (string)s["tickets"][i]["win_amount"];
                                // Same rule as for results: an xratio above 1 shows "n X",
                                // otherwise "N".
                                if ((int)s["tickets"][i]["xratio"] > 1)
                                {
                                titem.transform.GetChild(24).GetComponent<Text>().text = (string)s["tickets"][i]["xratio"] + " X";
                                }
                                else
                                {
                                titem.transform.GetChild(24).GetComponent<Text>().text = "N";
                                }

                                // Here game_id is parsed with int.Parse, which throws on text that
                                // is not an integer or exceeds int range; that stops this
                                // coroutine midway, with only some rows built.
                                titem.transform.GetChild(21).GetComponent<Text>().text = (UnixTimeStampToDateTime(int.Parse((string)s["tickets"][i]["game_id"]))).ToLocalTime().ToString("dd/MM/yy hh:mm:tt");

                                // titem is declared inside the loop, so each lambda captures its
                                // own row. The handler reads the ticket id from child 1 and the
                                // total from child 19 with its "TOTAL: " prefix stripped; for
                                // example "TOTAL: 40" sends price "40".
                                titem.transform.GetChild(22).GetComponent<Button>().onClick.AddListener(() =>
                                {
                                    // Turning off the Button component stops further clicks on
                                    // this row from sending a second cancel. The row is replaced
                                    // when GetTickets reloads after a successful cancel.
                                    titem.transform.GetChild(22).GetComponent<Button>().enabled = false;
                                    Cancle(titem.transform.GetChild(1).GetComponent<Text>().text
                                    , titem.transform.GetChild(19).GetComponent<Text>().text.Replace("TOTAL: ", ""));
                                });
                            }
                        }
                    }
                }

                /// <summary>
                /// Logs the id and starts CancleTickets, returning before the server replies.
                /// </summary>
                public void Cancle(string id, string price)
                {

                    Debug.Log("Cancle Button Pressed ticket id" + id);

                    StartCoroutine(CancleTickets(id, price));
                }

                /// <summary>
                /// Starts getReport only when both picker dates convert to non-empty strings, so a
                /// range with either end unset does nothing.
                /// </summary>
                public void ShowReport()
                {
                    Debug.Log(DatePickerUtilities.ToDateString(dateRange.FromDate) + "StartDate");
                    if (DatePickerUtilities.ToDateString(dateRange.FromDate) != "" && DatePickerUtilities.ToDateString(dateRange.ToDate) != "")
                    {
                        StartCoroutine(getReport());




                    }
                }
                /// <summary>
                /// Requests the report for the picked range and fills the report labels.
                /// </summary>
                public IEnumerator getReport()
                {

                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    string url = StaticStrings.baseURL + "16cardapi.php?method=getreport&player=" + PlayerPrefs.GetString("uname") + "&startdate=" + DatePickerUtilities.ToDateString(dateRange.FromDate) + "&endate=" + DatePickerUtilities.ToDateString(dateRange.ToDate);

                    // formdate and todate are stored before the request is sent, so they change
                    // even when the request fails.
                    formdate = DatePickerUtilities.ToDateString(dateRange.FromDate);
                    todate  = DatePickerUtilities.ToDateString(dateRange.ToDate);

                    using (UnityEngine.Networking.UnityWebRequest handshake = UnityEngine.Networking.UnityWebRequest.Get(url))
                    {

                        yield return handshake.SendWebRequest();

                        Debug.Log(handshake.downloadHandler.text);


                        if (handshake.isHttpError || handshake.isNetworkError || handshake.isNetworkError)
                        {
                            Debug.Log(handshake.error.ToString());
                        }

                        else
                        {


                            JSONNode s = JSON.Parse(handshake.downloadHandler.text);

                            Debug.Log("-->" + s["tsales"].Count);

                            // The agent label shows the stored user name, not a value from the
                            // reply.
                            name.text = PlayerPrefs.GetString("uname");
                            sales.text = (string)s["tsales"];
                            win.text = (string)s["twins"];
                            claim.text = (string)s["twins"];
                            end.text = (string)s["end"];
                            comm.text = (string)s["tcomission"];
                            ntp.text = (string)s["ntp"];




                        }
                    }
                }
                /// <summary>
                /// Same report as getReport, but for the current local day. For local date D, the
                /// query sends startdate D and endate D+1, both as yyyy-MM-dd. formdate and todate
                /// are left untouched.
                /// </summary>
                public IEnumerator getTodayReport()
                {

                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    string url = StaticStrings.baseURL + "16cardapi.php?method=getreport&player=" + PlayerPrefs.GetString("uname") + "&startdate=" + DateTime.Now.ToLocalTime().ToString("yyyy-MM-dd") + "&endate=" + DateTime.Now.ToLocalTime().AddDays(1).ToString("yyyy-MM-dd");

                    using (UnityEngine.Networking.UnityWebRequest handshake = UnityEngine.Networking.UnityWebRequest.Get(url))
                    {

                        yield return handshake.SendWebRequest();

                        Debug.Log(handshake.downloadHandler.text);


                        if (handshake.isHttpError || handshake.isNetworkError || handshake.isNetworkError)
                        {
                            Debug.Log(handshake.error.ToString());
                        }

                        else
                        {


                            JSONNode s = JSON.Parse(handshake.downloadHandler.text);

                            Debug.Log("-->" + s["tsales"].Count);

                            name.text = PlayerPrefs.GetString("uname");
                            sales.text = (string)s["tsales"];
                            win.text = (string)s["twins"];
                            claim.text = (string)s["twins"];
                            end.text = (string)s["end"];
                            comm.text = (string)s["tcomission"];
                            ntp.text = (string)s["ntp"];
                        }
                    }
                }
                /// <summary>
                /// Writes the current report to path as an A8 PDF with zero margins, then prints
                /// it. The steps must stay in this order: remove the old file, open the document
                /// before adding content, close the document and writer so the file is complete,
                /// and only then call PrintFiles.
                /// </summary>
                public void PrintReport()
                {
                    // FileMode.OpenOrCreate does not truncate, so deleting first keeps leftover
                    // bytes from a longer earlier file out of the new one.
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }

                    using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write))
                    {
                        // Create your Document object

                        Document document = new Document(PageSize.A8, 0, 0, 0, 0);

                        // Creates a writer that listens to the document and directs a PDF stream to the file

                        PdfWriter writer = PdfWriter.GetInstance(document, fs);

                        //Open the document for writing

                        document.Open();

                        // Add content (Paragraphs, Objects) to the Document

                        document.NewPage();

                        BaseFont baseFont = BaseFont.CreateFont("Helvetica-Bold", BaseFont.CP1252, false);
                        iTextSharp.text.Font listfont = FontFactory.GetFont("Arial", 7);
                        iTextSharp.text.Font itemfont = FontFactory.GetFont("Sans-serif", 8, iTextSharp.text.Font.BOLD);

                        iTextSharp.text.Font titlefont = FontFactory.GetFont("Arial", 13, iTextSharp.text.Font.UNDERLINE);

                        Paragraph titlepara = new Paragraph("For Amusement Only", listfont);
                        titlepara.Alignment = Element.ALIGN_CENTER;
                        document.Add(titlepara);

                        titlepara = new Paragraph("777 BIG WIN CASINO", titlefont);
                        titlepara.Alignment = Element.ALIGN_CENTER;
                        document.Add(titlepara);



                        // The "Today Report" line always shows the current local date, whatever
                        // range was queried.
                        Paragraph gameid = new Paragraph("Today Report: " + String.Format("{0}", DateTime.Now.ToLocalTime().ToString("dd/MM/yy")), itemfont);
                        gameid.Alignment = Element.ALIGN_LEFT;
                        document.Add(gameid);

                    // When both stored dates equal the fixed literal, today's date is printed for
                    // both ends. Otherwise formdate and todate are printed as stored, in whatever
                    // format the initializer or the picker gave them.
                    if (formdate == "21-11-22" && todate == "21-11-22")
                    {
                        gameid = new Paragraph(                                   String.Format(
                                    "Date From: {0}" +
                                    "  Date To: {1}", DateTime.Now.ToLocalTime().ToString("dd/MM/yy"), DateTime.Now.ToLocalTime().ToString("dd/MM/yy")), itemfont);

                    }
                    else
                    {
                        gameid = new Paragraph(
                              String.Format(
                                    "Date From: {0}" +
                                    "  Date To: {1}", formdate, todate), itemfont);

                    }
                        gameid.Alignment = Element.ALIGN_LEFT;
                        document.Add(gameid);


                        // The local variable name shadows the name field, hence this.name for the
                        // label text.
                        Paragraph name = new Paragraph("Agent Name: " + String.Format("{0}", this.name.text), itemfont);
                        name.Alignment = Element.ALIGN_LEFT;
                        document.Add(name);



                        // Each line pairs two report labels with fixed spacing, using the Text
                        // values as currently shown.
                        Paragraph lid = new Paragraph("Sales: " + String.Format("{0}         Win: {1}", this.sales.text, this.win.text), itemfont);
                        lid.Alignment = Element.ALIGN_LEFT;
                        document.Add(lid);

                        lid = new Paragraph("Claim: " + String.Format("{0}         End: {1}", this.claim.text, this.end.text), itemfont);
                        lid.Alignment = Element.ALIGN_LEFT;
                        document.Add(lid);

                        lid = new Paragraph("Comm: " + String.Format("{0}          Ntp: {1}", this.comm.text, this.ntp.text), itemfont);
                        lid.Alignment = Element.ALIGN_LEFT;
                        document.Add(lid);


                        document.Close();
                        writer.Close();


                        // Called inside the using block after the document is closed, so the PDF
                        // content is complete even though the stream has not yet been disposed.
                        PrintFiles();
                    }
                }
                /// <summary>
                /// Hands the PDF to the operating system shell with the "print" verb, so printing
                /// depends on a program registered to print PDFs on the machine. A missing file is
                /// only logged, and nothing is started.
                /// </summary>
                private void PrintFiles()
                {
                    Debug.Log(path);
                    if (path != null)
                    {
                        if (File.Exists(path))
                        {
                            Debug.Log("file found");
                        }
                        else
                        {
                            Debug.Log("file not found");
                            return;
                        }
                        var info = new System.Diagnostics.ProcessStartInfo(path)
                        {
                            CreateNoWindow = true,
                            WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden,
                            UseShellExecute = true,
                            FileName = path,
                            Verb = "print"
                        };
                        var p = new System.Diagnostics.Process { StartInfo = info };
                        p.Start();
                        // Dispose releases only the Process object; it neither waits for nor stops
                        // the print job.
                        p.Dispose();


                    }
                }
                /// <summary>
                /// Asks the server to cancel one ticket for the stored user name, sending the
                /// ticket's id, its price and the game id currently shown in gameidText.
                /// </summary>
                public IEnumerator CancleTickets(string Ticketid, string Price)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    string url = StaticStrings.baseURL + "16cardapi.php?method=cancleticket&dealer=" + PlayerPrefs.GetString("uname") + "&ticketid=" + Ticketid + "&price=" + Price + "&gameid=" + gameidText.text;
                    using (UnityEngine.Networking.UnityWebRequest handshake = UnityEngine.Networking.UnityWebRequest.Get(url))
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
                            JSONNode s = JSON.Parse(handshake.downloadHandler.text);

                            // Only a message of exactly "success" counts; any other reply is just
                            // logged.
                            if (s["message"] == "success")

                            {
                                // On success the ticket list is reloaded, which replaces the row
                                // whose button was disabled. UpdateBalance is then called on the
                                // first init16card found in the scene.
                                StartCoroutine(GetTickets());
                                FindObjectOfType<init16card>().UpdateBalance();

                            }
                            else
                            {
                                Debug.Log("Test id" + s["message"]);
                            }

                        }
                    }
                }
            }
