/*
 * Shows a player's 52-card game history in three switchable panels and prints a summary slip.
 * Start fills all three by launching coroutines. They fetch past results, the user's tickets and
 * today's report from the card API under StaticStrings.baseURL, then parse the JSON with
 * SimpleJSON into list rows or report Text fields. Both getTodayReport and getReport write the
 * report Text fields, and PrintReport reads them back with formdate and todate to build a small
 * PDF for the operating system's print verb. Each ticket row's button starts a cancel request; on
 * success the tickets are reloaded and the balance is refreshed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UI.Dates;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using SimpleJSON;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Diagnostics;

using Document = iTextSharp.text.Document;
using Font = iTextSharp.text.Font;
using Debug = UnityEngine.Debug;

/// <summary>
/// Every public view, Text and prefab field is wired in the Inspector. The list prefabs are read
/// purely by child index, so their child order must match what GetResults and GetTickets write.
/// </summary>
public class Card52HistoryController : MonoBehaviour
{

    /// <summary>
    /// Gets every ticket id returned by GetTickets appended to it on each load; this class never
    /// clears it.
    /// </summary>
    private List<string> TicketidList = new List<string>();


    /// <summary>
    /// Full path of the printed PDF, set in Start; PrintReport and PrintFiles both use it, so Start
    /// must run before printing.
    /// </summary>
    private string path;
    /// <summary>
    /// Dates printed on the report slip. Both start as today in dd/MM/yy, and getReport overwrites
    /// them with the date picker's strings, so the printout shows the last range requested.
    /// </summary>
    public string formdate = DateTime.Now.ToLocalTime().ToString("dd/MM/yy");
    public string todate = DateTime.Now.ToLocalTime().ToString("dd/MM/yy");

    public GameObject HistoryWindow;
    public GameObject TicketView;
    public GameObject ResultView;
    public GameObject ReportView;

    public GameObject Wheel;

    /// <summary>
    /// Report fields written by both getTodayReport and getReport and read back by PrintReport as
    /// the slip's figures.
    /// </summary>
    public Text name;
    public Text sales;
    public Text win;
    public Text claim;
    public Text end;
    public Text comm;
    public Text ntp;
    /// <summary>
    /// Read only when a cancel is sent; its current text becomes the gameid of the cancel request.
    /// </summary>
    public Text gameidText;
    public Text lastresult;
    /// <summary>
    /// Source of the ranged report's dates, read by ShowReport and getReport.
    /// </summary>
    public DatePicker_DateRange dateRange;

    /// <summary>
    /// Holds only the most recent result row built by GetResults; each loop step replaces it.
    /// </summary>
    GameObject ritem;
    public GameObject resultlistitemprefab;
    public GameObject ticketlistitemprefab;

    public Transform resultlistitemHolder;
    public Transform ticketlistitemHolder;
    // Start is called before the first frame update
    void Start()
    {
        // Set before the coroutines start so PrintReport can use it later; the same file is
        // rewritten on every print.
        path = Application.dataPath + "/Ticket.pdf";
        // The three requests run at the same time and each fills its own list or fields, so the
        // order they finish in doesn't matter.
        StartCoroutine(GetResults());
        StartCoroutine(GetTickets());
        StartCoroutine(getTodayReport());
    }
    private void Update()
    {

    }
    public void CloseHistory()
    {
        HistoryWindow.SetActive(false);

    }
    /// <summary>
    /// Each Open method leaves exactly one of the three panels active and refetches that panel's
    /// data every time, rather than reusing earlier results.
    /// </summary>
    public void OpenReportView()
    {
        ReportView.SetActive(true);
        TicketView.SetActive(false);
        ResultView.SetActive(false);
        StartCoroutine(getTodayReport());

    }
    public void OpenTicketView()
    {
        // The coroutine runs without waiting until its first yield, so the old rows are cleared at
        // once and new rows appear when the response arrives.
        StartCoroutine(GetTickets());
        TicketView.SetActive(true);
        ResultView.SetActive(false);
        ReportView.SetActive(false);

    }

    /// <summary>
    /// Treats the value as whole seconds since the Unix epoch and returns a UTC-kind DateTime; for
    /// example 86400 gives midnight UTC one day after the epoch. Callers convert with ToLocalTime
    /// before display.
    /// </summary>
    public static DateTime UnixTimeStampToDateTime(long unixTimeStamp)
    {
        // Unix timestamp is seconds past epoch
        DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
        dateTime = dateTime.AddSeconds(unixTimeStamp);
        return dateTime;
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
        Debug.Log("Get Result Called");
        // Rows are cleared before the request, so a failed request leaves the list empty instead
        // of showing old entries.
        resultlistitemHolder.ClearChildren();
        string url = StaticStrings.baseURL + "52cardapi.php?method=getallresult";

        using (UnityWebRequest handshake = UnityWebRequest.Get(url))
        {
            yield return handshake.SendWebRequest();
            Debug.Log(handshake.downloadHandler.text);
            // HTTP and network errors are only logged; the user sees nothing and no rows are
            // built.
            if (handshake.isHttpError || handshake.isNetworkError || handshake.isNetworkError)
            {
                Debug.Log(handshake.error.ToString());
            }
            else
            {
                // Expects an object with a results array whose entries carry game_id as a Unix
                // timestamp, ratio as a multiplier and result as a card number from 1 to 52.
                JSONNode S2DRecord = JSON.Parse(handshake.downloadHandler.text);
                Debug.Log("-->" + S2DRecord["results"].Count.ToString());
                for (int i = 01; i < S2DRecord["results"].Count; i++)
                {

                    ritem = Instantiate(resultlistitemprefab, resultlistitemHolder);
                    Text idt = ritem.transform.GetChild(0).GetComponent<Text>();
                    // The game_id is also the draw time, so the row's date column is derived from
                    // it.
                    var datee = UnixTimeStampToDateTime((long)S2DRecord["results"][i]["game_id"]);
                    datee = datee.ToLocalTime();
                    // hh with tt gives a 12-hour clock with an AM/PM marker; for example 14:05
                    // local time shows as 02:05:PM.
                    idt.text = datee.ToString("dd/MM/yy || hh:mm:tt");
                    // A ratio above 1 is shown as a multiplier such as "3 X"; a ratio of 1 or less
                    // shows "N".
                    if ((int)S2DRecord["results"][i]["ratio"] > 1)
                    {
                        ritem.transform.GetChild(2).GetComponent<Text>().text = (string)S2DRecord["results"][i]["ratio"] + " X";
                    }
                    else
                    {
                        ritem.transform.GetChild(2).GetComponent<Text>().text = "N";
                    }


                    // Child 1 shows the card code that getCard builds from the result number.
                    ritem.transform.GetChild(1).GetComponent<Text>().text = getCard((int)S2DRecord["results"][i]["result"]);







                }
            }
        }
    }
    /// <summary>
    /// Maps a card number to a rank-plus-suit code: 1–13 spades, 14–26 diamonds, 27–39 clubs, 40–52
    /// hearts, each run ordered A, 2–10, J, Q, K. For example 15 is "2D" and 40 is "AH". Every test
    /// runs, but at most one can match, so the result is that single match; any number outside 1–52
    /// returns an empty string.
    /// </summary>
    public string getCard(int result)
    {

        string r = "";
        if (result == 1)
        {
            r = "AS";
        } if (result == 2)
        {
            r = "2S";
        } if (result == 3)
        {
            r = "3S";
        } if (result == 4)
        {
            r = "4S";
        } if (result == 5)
        {
            r = "5S";
        } if (result == 6)
        {
            r = "6S";
        } if (result == 7)
        {
            r = "7S";
        } if (result == 8)
        {
            r = "8S";
        } if (result == 9)
        {
            r = "9S";
        } if (result == 10)
        {
            r = "10S";
        } if (result == 11)
        {
            r = "JS";
        }
        if (result == 12)
        {
            r = "QS";
        } if (result == 13)
        {
            r = "KS";
        }
        if (result == 14)
        {
            r = "AD";
        } if (result == 15)
        {
            r = "2D";
        } if (result == 16)
        {
            r = "3D";
        } if (result == 17)
        {
            r = "4D";
        } if (result == 18)
        {
            r = "5D";
        } if (result == 19)
        {
            r = "6D";
        } if (result == 20)
        {
            r = "7D";
        } if (result == 21)
        {
            r = "8D";
        } if (result == 22)
        {
            r = "9D";
        } if (result == 23)
        {
            r = "10D";
        } if (result == 24)
        {
            r = "JD";
        }
        if (result == 25)
        {
            r = "QD";
        }
        if (result == 26)
        {
            r = "KD";
        }
        if (result == 27)
        {
            r = "AC";
        } if (result == 28)
        {
            r = "2C";
        } if (result == 29)
        {
            r = "3C";
        } if (result == 30)
        {
            r = "4C";
        } if (result == 31)
        {
            r = "5C";
        } if (result == 32)
        {
            r = "6C";
        } if (result == 33)
        {
            r = "7C";
        } if (result == 34)
        {
            r = "8C";
        } if (result == 35)
        {
            r = "9C";
        } if (result == 36)
        {
            r = "10C";
        } if (result == 37)
        {
            r = "JC";
        }
        if (result == 38)
        {
            r = "QC";
        }
        if (result == 39)
        {
            r = "KC";
        }
        if (result == 40)
        {
            r = "AH";
        } if (result == 41)
        {
            r = "2H";
        } if (result == 42)
        {
            r = "3H";
        } if (result == 43)
        {
            r = "4H";
        } if (result == 44)
        {
            r = "5H";
        } if (result == 45)
        {
            r = "6H";
        } if (result == 46)
        {
            r = "7H";
        } if (result == 47)
        {
            r = "8H";
        } if (result == 48)
        {
            r = "9H";
        } if (result == 49)
        {
            r = "10H";
        } if (result == 50)
        {
            r = "JH";
        }
        if (result == 51)
        {
            r = "QH";
        }
        if (result == 52)
        {
            r = "KH";
        }
        return r;
    }
    public IEnumerator GetTickets()
    {
        ticketlistitemHolder.ClearChildren();
        // Tickets are requested for the user name stored in PlayerPrefs under "uname", the same
        // key the report and cancel requests use.
        string url = StaticStrings.baseURL + "52cardapi.php?method=getusertickets&dealer=" + PlayerPrefs.GetString("uname");

        using (UnityWebRequest handshake = UnityWebRequest.Get(url))
        {
            yield return handshake.SendWebRequest();
            Debug.Log(handshake.downloadHandler.text);
            if (handshake.isHttpError || handshake.isNetworkError || handshake.isNetworkError)
            {
                Debug.Log(handshake.error.ToString());
            }
            else
            {
                JSONNode S2DRecord = JSON.Parse(handshake.downloadHandler.text);
                Debug.Log("-->" + S2DRecord["tickets"].Count.ToString());
                for (int i = 0; i < S2DRecord["tickets"].Count; i++)
                {

                    // titem is declared inside the loop, so each click handler captures its own
                    // row and not the last one built.
                    GameObject titem = Instantiate(ticketlistitemprefab, ticketlistitemHolder);
                    TicketidList.Add((string)S2DRecord["tickets"][i]["id"]);
                    // A click disables the button at once, which blocks further clicks on that row
                    // until the list is rebuilt.
                    titem.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(() =>
                    {
                        titem.transform.GetChild(0).GetComponent<Button>().enabled = false;
                        // The id and amount are read back from the row's own labels by stripping
                        // the "id: " and "Total: " prefixes set below. Changing those label
                        // formats changes what Cancle sends.
                        Cancle(titem.transform.GetChild(1).GetComponent<Text>().text.Replace("id: ", ""), titem.transform.GetChild(4).GetComponent<Text>().text.Replace("Total: ", ""));
                    });

                    titem.transform.GetChild(1).GetComponent<Text>().text = "id: " + (string)S2DRecord["tickets"][i]["id"];
                    Text idt = titem.transform.GetChild(2).GetComponent<Text>();
                    // Unlike GetResults, game_id is read here as a string and parsed with
                    // int.Parse, which throws on non-numeric text and ends the coroutine.
                    var datee = UnixTimeStampToDateTime(int.Parse((string)S2DRecord["tickets"][i]["game_id"]));
                    datee = datee.ToLocalTime();
                    idt.text = datee.ToString("dd/MM/yy hh:mm:tt");
                    // With xratio above 1 the result label gets the multiplier appended, for
                    // example "Result: 2D 3X".
                    if ((int)S2DRecord["tickets"][i]["xratio"] > 1)
                    {
                        titem.transform.GetChild(3).GetComponent<Text>().text = "Result: " + getCard((int)S2DRecord["tickets"][i]["result"]) + " " + (string)S2DRecord["tickets"][i]["xratio"] + "X";
                    }
                    else
                    {
                        titem.transform.GetChild(3).GetComponent<Text>().text = "Result: " + getCard((int)S2DRecord["tickets"][i]["result"]);

                    }
                    titem.transform.GetChild(4).GetComponent<Text>().text = "Total: " + (string)S2DRecord["tickets"][i]["total"];
                    titem.transform.GetChild(5).GetComponent<Text>().text = "Won: " + (string)S2DRecord["tickets"][i]["win_amount"];



                    // Children 6 to 57 hold the stake on each card: child 5 + k shows field no{k}
                    // under the code getCard(k) returns. For example child 19 shows no14 labelled
                    // "AD".
                    titem.transform.GetChild(6).GetComponent<Text>().text = "AS: " + (string)S2DRecord["tickets"][i]["no1"];
                    titem.transform.GetChild(7).GetComponent<Text>().text = "2S: " + (string)S2DRecord["tickets"][i]["no2"];
                    titem.transform.GetChild(8).GetComponent<Text>().text = "3S: " + (string)S2DRecord["tickets"][i]["no3"];
                    titem.transform.GetChild(9).GetComponent<Text>().text = "4S: " + (string)S2DRecord["tickets"][i]["no4"];
                    titem.transform.GetChild(10).GetComponent<Text>().text = "5S: " + (string)S2DRecord["tickets"][i]["no5"];
                    titem.transform.GetChild(11).GetComponent<Text>().text = "6S: " + (string)S2DRecord["tickets"][i]["no6"];
                    titem.transform.GetChild(12).GetComponent<Text>().text = "7S: " + (string)S2DRecord["tickets"][i]["no7"];
                    titem.transform.GetChild(13).GetComponent<Text>().text = "8S: " + (string)S2DRecord["tickets"][i]["no8"];
                    titem.transform.GetChild(14).GetComponent<Text>().text = "9S: " + (string)S2DRecord["tickets"][i]["no9"];
                    titem.transform.GetChild(15).GetComponent<Text>().text = "10S: " + (string)S2DRecord["tickets"][i]["no10"];
                    titem.transform.GetChild(16).GetComponent<Text>().text = "JS: " + (string)S2DRecord["tickets"][i]["no11"];
                    titem.transform.GetChild(17).GetComponent<Text>().text = "QS: " + (string)S2DRecord["tickets"][i]["no12"];
                    titem.transform.GetChild(18).GetComponent<Text>().text = "KS: " + (string)S2DRecord["tickets"][i]["no13"];
                    titem.transform.GetChild(19).GetComponent<Text>().text = "AD: " + (string)S2DRecord["tickets"][i]["no14"];
                    titem.transform.GetChild(20).GetComponent<Text>().text = "2D: " + (string)S2DRecord["tickets"][i]["no15"];
                    titem.transform.GetChild(21).GetComponent<Text>().text = "3D: " + (string)S2DRecord["tickets"][i]["no16"];
                    titem.transform.GetChild(22).GetComponent<Text>().text = "4D: " + (string)S2DRecord["tickets"][i]["no17"];
                    titem.transform.GetChild(23).GetComponent<Text>().text = "5D: " + (string)S2DRecord["tickets"][i]["no18"];
                    titem.transform.GetChild(24).GetComponent<Text>().text = "6D: " + (string)S2DRecord["tickets"][i]["no19"];
                    titem.transform.GetChild(25).GetComponent<Text>().text = "7D: " + (string)S2DRecord["tickets"][i]["no20"];
                    titem.transform.GetChild(26).GetComponent<Text>().text = "8D: " + (string)S2DRecord["tickets"][i]["no21"];
                    titem.transform.GetChild(27).GetComponent<Text>().text = "9D: " + (string)S2DRecord["tickets"][i]["no22"];
                    titem.transform.GetChild(28).GetComponent<Text>().text = "10D: " + (string)S2DRecord["tickets"][i]["no23"];
                    titem.transform.GetChild(29).GetComponent<Text>().text = "JD: " + (string)S2DRecord["tickets"][i]["no24"];
                    titem.transform.GetChild(30).GetComponent<Text>().text = "QD: " + (string)S2DRecord["tickets"][i]["no25"];
                    titem.transform.GetChild(31).GetComponent<Text>().text = "KD: " + (string)S2DRecord["tickets"][i]["no26"];
                    titem.transform.GetChild(32).GetComponent<Text>().text = "AC: " + (string)S2DRecord["tickets"][i]["no27"];
                    titem.transform.GetChild(33).GetComponent<Text>().text = "2C: " + (string)S2DRecord["tickets"][i]["no28"];
                    titem.transform.GetChild(34).GetComponent<Text>().text = "3C: " + (string)S2DRecord["tickets"][i]["no29"];
                    titem.transform.GetChild(35).GetComponent<Text>().text = "4C: " + (string)S2DRecord["tickets"][i]["no30"];
                    titem.transform.GetChild(36).GetComponent<Text>().text = "5C: " + (string)S2DRecord["tickets"][i]["no31"];
                    titem.transform.GetChild(37).GetComponent<Text>().text = "6C: " + (string)S2DRecord["tickets"][i]["no32"];
                    titem.transform.GetChild(38).GetComponent<Text>().text = "7C: " + (string)S2DRecord["tickets"][i]["no33"];
                    titem.transform.GetChild(39).GetComponent<Text>().text = "8C: " + (string)S2DRecord["tickets"][i]["no34"];
                    titem.transform.GetChild(40).GetComponent<Text>().text = "9C: " + (string)S2DRecord["tickets"][i]["no35"];
                    titem.transform.GetChild(41).GetComponent<Text>().text = "10C: " + (string)S2DRecord["tickets"][i]["no36"];
                    titem.transform.GetChild(42).GetComponent<Text>().text = "JC: " + (string)S2DRecord["tickets"][i]["no37"];
                    titem.transform.GetChild(43).GetComponent<Text>().text = "QC: " + (string)S2DRecord["tickets"][i]["no38"];
                    titem.transform.GetChild(44).GetComponent<Text>().text = "KC: " + (string)S2DRecord["tickets"][i]["no39"];
                    titem.transform.GetChild(45).GetComponent<Text>().text = "AH: " + (string)S2DRecord["tickets"][i]["no40"];
                    titem.transform.GetChild(46).GetComponent<Text>().text = "2H: " + (string)S2DRecord["tickets"][i]["no41"];
                    titem.transform.GetChild(47).GetComponent<Text>().text = "3H: " + (string)S2DRecord["tickets"][i]["no42"];
                    titem.transform.GetChild(48).GetComponent<Text>().text = "4H: " + (string)S2DRecord["tickets"][i]["no43"];
                    titem.transform.GetChild(49).GetComponent<Text>().text = "5H: " + (string)S2DRecord["tickets"][i]["no44"];
                    titem.transform.GetChild(50).GetComponent<Text>().text = "6H: " + (string)S2DRecord["tickets"][i]["no45"];
                    titem.transform.GetChild(51).GetComponent<Text>().text = "7H: " + (string)S2DRecord["tickets"][i]["no46"];
                    titem.transform.GetChild(52).GetComponent<Text>().text = "8H: " + (string)S2DRecord["tickets"][i]["no47"];
                    titem.transform.GetChild(53).GetComponent<Text>().text = "9H: " + (string)S2DRecord["tickets"][i]["no48"];
                    titem.transform.GetChild(54).GetComponent<Text>().text = "10H: " + (string)S2DRecord["tickets"][i]["no49"];
                    titem.transform.GetChild(55).GetComponent<Text>().text = "JH: " + (string)S2DRecord["tickets"][i]["no50"];
                    titem.transform.GetChild(56).GetComponent<Text>().text = "QH: " + (string)S2DRecord["tickets"][i]["no51"];
                    titem.transform.GetChild(57).GetComponent<Text>().text = "KH: " + (string)S2DRecord["tickets"][i]["no52"];


                }
            }
        }


    }
    /// <summary>
    /// Called from a row's click handler with the id and amount taken from that row's labels; the
    /// request itself runs in CancleTickets.
    /// </summary>
    public void Cancle(string tid, string price)
    {
        Debug.Log("Cancle Button Pressed ticket id" + tid);
        StartCoroutine(CancleTickets(tid, price));

    }
    /// <summary>
    /// Starts the ranged report only when both ends of the date picker give a non-empty string;
    /// otherwise nothing happens.
    /// </summary>
    public void ShowReport()
    {
        Debug.Log(DatePickerUtilities.ToDateString(dateRange.FromDate) + "StartDate");
        if (DatePickerUtilities.ToDateString(dateRange.FromDate) != "" && DatePickerUtilities.ToDateString(dateRange.ToDate) != "")
            StartCoroutine(getReport());
    }
    public IEnumerator getReport()
    {
        Debug.Log("Get Report Called");

        // Both dates go into the query in the format DatePickerUtilities.ToDateString produces.
        string url = StaticStrings.baseURL + "52cardapi.php?method=getreport&player=" + PlayerPrefs.GetString("uname") + "&startdate=" + DatePickerUtilities.ToDateString(dateRange.FromDate) + "&endate=" + DatePickerUtilities.ToDateString(dateRange.ToDate);
        // Stored before the request finishes, so the printout shows the requested range even if
        // the request fails and the fields still hold earlier figures.
        formdate = DatePickerUtilities.ToDateString(dateRange.FromDate);
        todate = DatePickerUtilities.ToDateString(dateRange.ToDate);
        using (UnityWebRequest handshake = UnityWebRequest.Get(url))
        {
            yield return handshake.SendWebRequest();
            Debug.Log(handshake.downloadHandler.text);
            if (handshake.isHttpError || handshake.isNetworkError || handshake.isNetworkError)
            {
                Debug.Log(handshake.error.ToString());
            }
            else
            {
                JSONNode S2DRecord = JSON.Parse(handshake.downloadHandler.text);
                Debug.Log("-->" + S2DRecord["tsales"].Count.ToString());
                // The name field shows the locally stored user name, not a value from the
                // response.
                name.text = PlayerPrefs.GetString("uname");

                // Values are copied as strings into the shared report fields that PrintReport
                // later reads.
                sales.text = (string)S2DRecord["tsales"];
                win.text = (string)S2DRecord["twins"];
                claim.text = (string)S2DRecord["twins"];
                end.text = (string)S2DRecord["end"];
                comm.text = (string)S2DRecord["tcomission"];
                ntp.text = (string)S2DRecord["ntp"];
            }
        }

    }
    public IEnumerator getTodayReport()
    {



        // Requests the range from today's local date to the next day's, both as yyyy-MM-dd; unlike
        // getReport it leaves formdate and todate unchanged.
        string url = StaticStrings.baseURL + "52cardapi.php?method=getreport&player=" + PlayerPrefs.GetString("uname") + "&startdate=" + DateTime.Now.ToLocalTime().ToString("yyyy-MM-dd") + "&endate=" + DateTime.Now.ToLocalTime().AddDays(1).ToString("yyyy-MM-dd");

        using (UnityWebRequest handshake = UnityWebRequest.Get(url))
        {
            yield return handshake.SendWebRequest();
            Debug.Log(handshake.downloadHandler.text);
            if (handshake.isHttpError || handshake.isNetworkError || handshake.isNetworkError)
            {
                Debug.Log(handshake.error.ToString());
            }
            else
            {
                JSONNode reportData = JSON.Parse(handshake.downloadHandler.text);
                Debug.Log("-->" + reportData["tsales"].Count.ToString());
                name.text = PlayerPrefs.GetString("uname");

                sales.text = (string)reportData["tsales"];
                win.text = (string)reportData["twins"];
                claim.text = (string)reportData["twins"];
                end.text = (string)reportData["end"];
                comm.text = (string)reportData["tcomission"];
                ntp.text = (string)reportData["ntp"];
            }
        }




    }
    /// <summary>
    /// Builds a one-page A8 PDF from the current report Text fields, then sends it to the printer.
    /// The slip shows whatever those fields hold, so a report should have loaded first.
    /// </summary>
    public void PrintReport()
    {

        // The old slip is deleted first because FileMode.OpenOrCreate doesn't truncate. A shorter
        // new PDF would otherwise keep trailing bytes from a longer earlier file.
        if (File.Exists(path))
        {
            File.Delete(path);
        }
        using (FileStream stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write))
        {
            // A8 page with all margins zero, so the text runs to the page edges.
            Document doc = new Document(PageSize.A8, 0, 0, 0, 0);

            PdfWriter writer = PdfWriter.GetInstance(doc, stream);
            doc.Open();

            // Add a new page to the pdf file
            doc.NewPage();
            BaseFont baseFont = BaseFont.CreateFont(BaseFont.HELVETICA_BOLD, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
            Font fntColumnHeader = FontFactory.GetFont("Arial", 7);
            Font fntColumnHeader1 = FontFactory.GetFont("Sans-serif", 8, Font.BOLD);
            Font fntHead = FontFactory.GetFont("Arial", 13, Font.UNDERLINE);

            Paragraph prgHeading1 = new Paragraph("For Amusement Only", fntColumnHeader);
            prgHeading1.Alignment = Element.ALIGN_CENTER;
            doc.Add(prgHeading1);

            prgHeading1 = new Paragraph("Jackpot", fntHead);
            prgHeading1.Alignment = Element.ALIGN_CENTER;
            doc.Add(prgHeading1);
            // The "Today Report" line always shows the current local date, whatever range is
            // printed below it.
            prgHeading1 = new Paragraph(string.Format("Today Report: {0}", DateTime.Now.ToLocalTime().ToString("dd/MM/yy")), fntColumnHeader1);
            prgHeading1.Alignment = Element.ALIGN_LEFT;
            doc.Add(prgHeading1);
            // When both stored dates equal the literal in this test, today's date is printed for
            // both ends; otherwise formdate and todate are printed as stored.
            if (formdate == "21-11-22" && todate == "21-11-22")
                prgHeading1 = new Paragraph(string.Format("Date From: {0}  Date To: {1}", DateTime.Now.ToLocalTime().ToString("dd/MM/yy"), DateTime.Now.ToLocalTime().ToString("dd/MM/yy")), fntColumnHeader1);
            else
                prgHeading1 = new Paragraph(string.Format("Date From: {0}  Date To: {1}", formdate, todate), fntColumnHeader1);
            prgHeading1.Alignment = Element.ALIGN_LEFT;
            doc.Add(prgHeading1);
            prgHeading1 = new Paragraph(string.Format("Agent Name: {0}", name.text), fntColumnHeader1);
            prgHeading1.Alignment = Element.ALIGN_LEFT;
            doc.Add(prgHeading1);
            // The runs of spaces align the second column by hand; the slip has no table.
            prgHeading1 = new Paragraph(string.Format("Sales: {0}         Win: {1}", sales.text, win.text), fntColumnHeader1);
            prgHeading1.Alignment = Element.ALIGN_LEFT;
            doc.Add(prgHeading1);
            prgHeading1 = new Paragraph(string.Format("Claim: {0}         End: {1}", claim.text, end.text), fntColumnHeader1);
            prgHeading1.Alignment = Element.ALIGN_LEFT;
            doc.Add(prgHeading1);
            prgHeading1 = new Paragraph(string.Format("Comm: {0}          Ntp: {1}", comm.text, ntp.text), fntColumnHeader1);
            prgHeading1.Alignment = Element.ALIGN_LEFT;
            doc.Add(prgHeading1);

            // Save the PDF document
            doc.Close();
            // Close the writer instance
            writer.Close();

            // Printing runs only after the document is closed, so the file is fully written when
            // it is handed to the print verb.
            PrintFiles();

        }

    }
    /// <summary>
    /// Hands the PDF to whichever application the operating system registers for the print verb on
    /// that file type. It returns quietly when the path is unset or the file is missing.
    /// </summary>
    private void PrintFiles()
    {
        Debug.Log(path);
        if (path == null)
            return;
        if (File.Exists(path))
        {
            Debug.Log("file found");
        }
        else
        {
            Debug.Log("file not found");
            return;
        }
        ProcessStartInfo info = new ProcessStartInfo();
        info.Verb = "print";
        info.FileName = path;
        info.CreateNoWindow = true;
        info.WindowStyle = ProcessWindowStyle.Hidden;
        // UseShellExecute must be true for Verb to take effect, since verbs are resolved by the
        // shell.
        info.UseShellExecute = true;

        Process p = new Process();
        p.StartInfo = info;
        p.Start();

        // Disposing releases only this Process object's handle; the started print job keeps
        // running.
        p.Dispose();

    }
    public IEnumerator CancleTickets(string tid, string price)
    {

        // Sends the dealer name, ticket id, amount and the game id currently shown in gameidText.
        string url = StaticStrings.baseURL + "52cardapi.php?method=cancleticket&dealer=" + PlayerPrefs.GetString("uname") + "&ticketid=" + tid + "&price=" + price + "&gameid=" + gameidText.text;

        using (UnityWebRequest handshake = UnityWebRequest.Get(url))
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
                JSONNode cancleCallack = JSON.Parse(handshake.downloadHandler.text);
                // Only a message exactly equal to "success" counts. The ticket list is then
                // reloaded, which also rebuilds the row buttons, and init52Card is asked to
                // refresh the balance.
                if (cancleCallack["message"] == "success")
                {
                    StartCoroutine(GetTickets());
                    // Requires an active init52Card in the scene, since FindObjectOfType returns
                    // null when there is none.
                    FindObjectOfType<init52Card>().UpdateBalance();
                }
                else
                {
                    // Any other message is only logged, and the clicked row's button stays
                    // disabled until the list is next rebuilt.
                    Debug.Log("Test id" + (string)cancleCallack["message"]);
                }
            }
        }




    }

}
