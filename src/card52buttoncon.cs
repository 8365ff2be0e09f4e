/*
 * Runs a betting board of 52 cards in four suits, where each card has a marker object, an integer
 * stake field and a Text that shows the stake, and chip buttons set the amount that a click adds
 * or a right-click removes. Every stake change ends in updateTicketPrice, which sums all 52 texts
 * into total and shows it. BET checks total against the balance saved in PlayerPrefs and starts
 * the Buy coroutine. Buy sends every stake as query fields to 52cardapi.php and saves the stakes
 * with StorePoints; on a success reply it stores the new balance, writes and prints an A8 PDF
 * ticket on Windows, then clears the board. Repeate reloads the saved stakes, Double doubles them,
 * and the ALL methods stake a whole suit or rank at once, so each method that changes a stake
 * writes both the field and the text.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Diagnostics;
using System.Collections;
using SimpleJSON;
using UnityEngine.Networking;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;
using Font = iTextSharp.text.Font;



/// <summary>
/// Every public UI reference must be assigned before Start runs, because Start calls Clear, which
/// reads or writes all 52 texts and markers and throws on the first one left unassigned.
/// </summary>
public class card52buttoncon : MonoBehaviour
{


    // Start is called before the first frame update
    public Button BuyBtn;
    /// <summary>
    /// The amount one click adds and one right-click removes. It starts at 5 so clicks work before
    /// any chip is chosen. setchipvalue stores any int, but only 5, 10, 50, 100 and 500 change
    /// which chip highlight is shown.
    /// </summary>
    public int chipvalue = 5;
    /// <summary>
    /// The sum of all 52 stake texts, written by updateTicketPrice and compared with the balance in
    /// BET. Buy declares a local of the same name, so the total it sends and prints is computed
    /// again there and is not read from this field.
    /// </summary>
    public int total;

    /// <summary>
    /// Buy writes and prints the PDF ticket only when this is true and the app runs as a Windows
    /// player or in the Windows editor. Without it, a successful buy still updates the balance and
    /// clears the board.
    /// </summary>
    public bool PrinterOn = true;

    /// <summary>
    /// Highlight objects for the five chip buttons. setchipvalue shows the one that matches
    /// chipvalue and hides the other four.
    /// </summary>
    public GameObject chip5;
    public GameObject chip10;
    public GameObject chip50;
    public GameObject chip100;
    public GameObject chip500;
    /// <summary>
    /// Buy shows this for one second after a success reply and hides it again on a failed reply.
    /// </summary>
    public GameObject betsuccesstext;

    /// <summary>
    /// Normally shows "$ " plus total. BET and Buy overwrite it with "Low balance", "Invalid" or
    /// "Failed", and the message stays until the next updateTicketPrice call.
    /// </summary>
    public Text ticketpriceText;
    /// <summary>
    /// BET sets this to "Win 0" on every press, before any of its checks.
    /// </summary>
    public Text WinamountText;
    /// <summary>
    /// Set from the balance string in the server's success reply, after the one-second success
    /// display.
    /// </summary>
    public Text balanceText;
    /// <summary>
    /// Set to "Ticket ID:" plus the id from the success reply. A failed buy leaves the previous id
    /// showing.
    /// </summary>
    public Text TicketIDText;
    /// <summary>
    /// Buy reads this text once as the game id. It is sent as gameid, printed as the Game ID, and
    /// parsed as Unix seconds for the printed draw time.
    /// </summary>
    public Text gameidText;
    /// <summary>
    /// Spade markers for indexes 1 to 13. The printed labels map 1 to A, 11 to J, 12 to Q and 13 to
    /// K. A marker is shown once its card holds a stake.
    /// </summary>
    public GameObject s1chip;
    public GameObject s2chip;
    public GameObject s3chip;
    public GameObject s4chip;
    public GameObject s5chip;
    public GameObject s6chip;

    public GameObject s7chip;

    public GameObject s8chip;

    public GameObject s9chip;

    public GameObject s10chip;

    public GameObject s11chip;

    public GameObject s12chip;

    public GameObject s13chip;



    /// <summary>
    /// Spade stakes as ints. They decide which cards appear on the printed ticket and what the next
    /// click adds to. The matching texts carry the same numbers and are what is summed, sent and
    /// saved.
    /// </summary>
    public int s1chip_point = 0;

    public int s2chip_point = 0;

    public int s3chip_point = 0;

    public int s4chip_point = 0;

    public int s5chip_point = 0;

    public int s6chip_point = 0;

    public int s7chip_point = 0;

    public int s8chip_point = 0;

    public int s9chip_point = 0;

    public int s10chip_point = 0;

    public int s11chip_point = 0;

    public int s12chip_point = 0;
    public int s13chip_point = 0;



    /// <summary>
    /// Spade stake texts. updateTicketPrice, StorePoints, Double and the marker checks in Repeate
    /// call int.Parse on them, so each must hold a plain integer. Clear sets each one to "0".
    /// </summary>
    public Text s1chip_text;

    public Text s2chip_text;

    public Text s3chip_text;

    public Text s4chip_text;

    public Text s5chip_text;

    public Text s6chip_text;

    public Text s7chip_text;

    public Text s8chip_text;

    public Text s9chip_text;

    public Text s10chip_text;

    public Text s11chip_text;

    public Text s12chip_text;
    public Text s13chip_text;



    /// <summary>
    /// Heart markers, indexed 1 to 13 in the same way as the spades.
    /// </summary>
    public GameObject h1chip;
    public GameObject h2chip;
    public GameObject h3chip;
    public GameObject h4chip;
    public GameObject h5chip;
    public GameObject h6chip;

    public GameObject h7chip;

    public GameObject h8chip;

    public GameObject h9chip;

    public GameObject h10chip;

    public GameObject h11chip;

    public GameObject h12chip;

    public GameObject h13chip;



    /// <summary>
    /// Heart stakes. Buy sends them last in the query, as no40 to no52, but prints them second on
    /// the ticket.
    /// </summary>
    public int h1chip_point = 0;

    public int h2chip_point = 0;

    public int h3chip_point = 0;

    public int h4chip_point = 0;

    public int h5chip_point = 0;

    public int h6chip_point = 0;

    public int h7chip_point = 0;

    public int h8chip_point = 0;

    public int h9chip_point = 0;

    public int h10chip_point = 0;

    public int h11chip_point = 0;

    public int h12chip_point = 0;
    public int h13chip_point = 0;



    /// <summary>
    /// Heart stake texts, parsed as integers in the same way as the spade texts.
    /// </summary>
    public Text h1chip_text;

    public Text h2chip_text;

    public Text h3chip_text;

    public Text h4chip_text;

    public Text h5chip_text;

    public Text h6chip_text;

    public Text h7chip_text;

    public Text h8chip_text;

    public Text h9chip_text;

    public Text h10chip_text;

    public Text h11chip_text;

    public Text h12chip_text;
    public Text h13chip_text;


    /// <summary>
    /// Club markers, indexed 1 to 13. The club right-click handlers also show the marker again when
    /// a stake is left.
    /// </summary>
    public GameObject c1chip;
    public GameObject c2chip;
    public GameObject c3chip;
    public GameObject c4chip;
    public GameObject c5chip;
    public GameObject c6chip;

    public GameObject c7chip;

    public GameObject c8chip;

    public GameObject c9chip;

    public GameObject c10chip;

    public GameObject c11chip;

    public GameObject c12chip;

    public GameObject c13chip;



    /// <summary>
    /// Club stakes, sent as no27 to no39 and printed third on the ticket.
    /// </summary>
    public int c1chip_point = 0;

    public int c2chip_point = 0;

    public int c3chip_point = 0;

    public int c4chip_point = 0;

    public int c5chip_point = 0;

    public int c6chip_point = 0;

    public int c7chip_point = 0;

    public int c8chip_point = 0;

    public int c9chip_point = 0;

    public int c10chip_point = 0;

    public int c11chip_point = 0;

    public int c12chip_point = 0;
    public int c13chip_point = 0;



    /// <summary>
    /// Club stake texts, which StorePoints saves under keys c1_point to c13_point.
    /// </summary>
    public Text c1chip_text;

    public Text c2chip_text;

    public Text c3chip_text;

    public Text c4chip_text;

    public Text c5chip_text;

    public Text c6chip_text;

    public Text c7chip_text;

    public Text c8chip_text;

    public Text c9chip_text;

    public Text c10chip_text;

    public Text c11chip_text;

    public Text c12chip_text;
    public Text c13chip_text;


    /// <summary>
    /// Diamond markers, indexed 1 to 13.
    /// </summary>
    public GameObject d1chip;
    public GameObject d2chip;
    public GameObject d3chip;
    public GameObject d4chip;
    public GameObject d5chip;
    public GameObject d6chip;

    public GameObject d7chip;

    public GameObject d8chip;

    public GameObject d9chip;

    public GameObject d10chip;

    public GameObject d11chip;

    public GameObject d12chip;

    public GameObject d13chip;



    /// <summary>
    /// Diamond stakes, sent second in the query as no14 to no26 but printed last on the ticket.
    /// </summary>
    public int d1chip_point = 0;

    public int d2chip_point = 0;

    public int d3chip_point = 0;

    public int d4chip_point = 0;

    public int d5chip_point = 0;

    public int d6chip_point = 0;

    public int d7chip_point = 0;

    public int d8chip_point = 0;

    public int d9chip_point = 0;

    public int d10chip_point = 0;

    public int d11chip_point = 0;

    public int d12chip_point = 0;
    public int d13chip_point = 0;



    /// <summary>
    /// Diamond stake texts, which StorePoints saves under keys d1_point to d13_point.
    /// </summary>
    public Text d1chip_text;

    public Text d2chip_text;

    public Text d3chip_text;

    public Text d4chip_text;

    public Text d5chip_text;

    public Text d6chip_text;

    public Text d7chip_text;

    public Text d8chip_text;

    public Text d9chip_text;

    public Text d10chip_text;

    public Text d11chip_text;

    public Text d12chip_text;
    public Text d13chip_text;

    /// <summary>
    /// Number of stake entries appended to the ticket text. It drives the three-per-line breaks and
    /// is reset where Buy starts each ticket's list.
    /// </summary>
    public int count;
    /// <summary>
    /// Played once after the success text hides, one second after a success reply.
    /// </summary>
    public AudioSource betsuccess;

    public string LogoPath = null;

    /// <summary>
    /// A copy of gameidText.text taken when Buy starts. Buy uses it for the gameid query field and
    /// for the Game ID and Draw Time lines of the ticket.
    /// </summary>
    public string drawtime;
    public string ticket_id_new;
    /// <summary>
    /// Sets the PDF path before any buy can print, then calls Clear so every stake, text and marker
    /// starts at zero and the price shows "$ 0".
    /// </summary>
    void Start()
    {



        BuyBtn.enabled = true;
        // Application.dataPath differs by platform. Every buy writes the ticket to this one file,
        // deleting the old file first, so each ticket replaces the one before it.
        path = Application.dataPath + "/Ticket.pdf";
        // If any stake Text or marker is unassigned, this call throws inside Start.
        Clear();


    }

    // Update is called once per frame
    void Update()
    {

    }

    // CHIPS CLICKED/////////////////////////////////////////////////
    public void setchipvalue(int p_chipvalue)
    {
        // Stored without a check. A value other than the five chip sizes still becomes the click
        // step, but the highlights stay as they were.
        chipvalue = p_chipvalue;

        // Each block shows one highlight and hides the other four, so after a listed value exactly
        // one highlight is visible.
        if (chipvalue == 5)
        {
            chip5.SetActive(true);
            chip10.SetActive(false);
            chip50.SetActive(false);
            chip100.SetActive(false);
            chip500.SetActive(false);



        }
        if (chipvalue == 10)
        {
            chip5.SetActive(false);
            chip10.SetActive(true);
            chip50.SetActive(false);
            chip100.SetActive(false);
            chip500.SetActive(false);


        }
        if (chipvalue == 50)
        {
            chip5.SetActive(false);
            chip10.SetActive(false);
            chip50.SetActive(true);
            chip100.SetActive(false);
            chip500.SetActive(false);


        }
        if (chipvalue == 100)
        {
            chip5.SetActive(false);
            chip10.SetActive(false);
            chip50.SetActive(false);
            chip100.SetActive(true);
            chip500.SetActive(false);


        }
        if (chipvalue == 500)
        {
            chip5.SetActive(false);
            chip10.SetActive(false);
            chip50.SetActive(false);
            chip100.SetActive(false);
            chip500.SetActive(true);


        }
        // No stake changes here, so total stays the same. The call rewrites the price text, which
        // clears any "Low balance", "Invalid" or "Failed" message.
        updateTicketPrice();
    }
    ////////////////////////////////////////////////////




    public void BET()
    {

        // Finds the init52Card in the scene and calls its UpdateBalance before the saved balance
        // is read below. FindObjectOfType returns null when no such object exists, and the call
        // then throws.
        init52Card kkk = GameObject.FindObjectOfType<init52Card>();
        kkk.UpdateBalance();
        // Set before the checks, so even a rejected bet resets the win display.
        WinamountText.text = "Win 0";

        Debug.Log("bet button clicked");
        // The balance is stored as a string in PlayerPrefs. A missing key gives an empty string,
        // which int.Parse rejects with an exception.
        int balanceamount = int.Parse(PlayerPrefs.GetString("balance"));
        // A zero total means no text holds a stake. The price text becomes "Invalid" and no
        // request is made.
        if (total != 0)
        {
            // For example, with a balance of 100, a total of 100 passes and a total of 105 shows
            // "Low balance".
            if (balanceamount >= total)
            {
                // Disabling the Button component blocks a second press while the request is in
                // flight. Buy enables it again once the response has been handled.
                BuyBtn.enabled = false;
                Debug.Log("Bet Button Disable");
                // StartCoroutine runs Buy up to its first yield before it returns. By the time the
                // next line runs, Buy has already built the query and called StorePoints.
                StartCoroutine(Buy());
            }

            else
            {
                // No request is made and the stakes stay on the board, so the player can lower
                // them and press again.
                ticketpriceText.text = "Low balance";
            }

        }
        else
        {
            // Shown when every text sums to 0. ClearSavedData below still runs.
            ticketpriceText.text = "Invalid";
        }
        // Runs on every press, after StorePoints inside Buy. The saved stakes are therefore zero
        // until a success reply makes Buy call StorePoints again. A rejected, failed or
        // never-started buy leaves Repeate nothing but zeros to restore.
        ClearSavedData();
    }
    /// <summary>
    /// Converts whole seconds since the Unix epoch into a UTC DateTime. Buy converts the result to
    /// local time before printing it.
    /// </summary>
    public static DateTime UnixTimeStampToDateTime(long unixTimeStamp)
    {

        System.DateTime dtDateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
        // For example, 3600 gives one hour past the epoch, and a negative value gives a time
        // before it.
        dtDateTime = dtDateTime.AddSeconds(unixTimeStamp);
        return dtDateTime;
    }

    /// <summary>
    /// Saves each stake text under a key made of the suit letter, the card index and "_point", plus
    /// the current total, so Repeate can restore the board. int.Parse throws on a non-integer text,
    /// and the keys after that text are then not written.
    /// </summary>
    public void StorePoints()
    {
        // Key examples: s1_point holds AS, s11_point holds JS and s13_point holds KS.
        PlayerPrefs.SetInt("s1_point", int.Parse(s1chip_text.text));
        PlayerPrefs.SetInt("s2_point", int.Parse(s2chip_text.text));
        PlayerPrefs.SetInt("s3_point", int.Parse(s3chip_text.text));
        PlayerPrefs.SetInt("s4_point", int.Parse(s4chip_text.text));
        PlayerPrefs.SetInt("s5_point", int.Parse(s5chip_text.text));
        PlayerPrefs.SetInt("s6_point", int.Parse(s6chip_text.text));
        PlayerPrefs.SetInt("s7_point", int.Parse(s7chip_text.text));
        PlayerPrefs.SetInt("s8_point", int.Parse(s8chip_text.text));
        PlayerPrefs.SetInt("s9_point", int.Parse(s9chip_text.text));
        PlayerPrefs.SetInt("s10_point", int.Parse(s10chip_text.text));
        PlayerPrefs.SetInt("s11_point", int.Parse(s11chip_text.text));
        PlayerPrefs.SetInt("s12_point", int.Parse(s12chip_text.text));
        PlayerPrefs.SetInt("s13_point", int.Parse(s13chip_text.text));


        // The keys are saved in suit order S, D, H, C. Each key names its card, so the order does
        // not matter to Repeate.
        PlayerPrefs.SetInt("d1_point", int.Parse(d1chip_text.text));
        PlayerPrefs.SetInt("d2_point", int.Parse(d2chip_text.text));
        PlayerPrefs.SetInt("d3_point", int.Parse(d3chip_text.text));
        PlayerPrefs.SetInt("d4_point", int.Parse(d4chip_text.text));
        PlayerPrefs.SetInt("d5_point", int.Parse(d5chip_text.text));
        PlayerPrefs.SetInt("d6_point", int.Parse(d6chip_text.text));
        PlayerPrefs.SetInt("d7_point", int.Parse(d7chip_text.text));
        PlayerPrefs.SetInt("d8_point", int.Parse(d8chip_text.text));
        PlayerPrefs.SetInt("d9_point", int.Parse(d9chip_text.text));
        PlayerPrefs.SetInt("d10_point", int.Parse(d10chip_text.text));
        PlayerPrefs.SetInt("d11_point", int.Parse(d11chip_text.text));
        PlayerPrefs.SetInt("d12_point", int.Parse(d12chip_text.text));
        PlayerPrefs.SetInt("d13_point", int.Parse(d13chip_text.text));


        PlayerPrefs.SetInt("h1_point", int.Parse(h1chip_text.text));
        PlayerPrefs.SetInt("h2_point", int.Parse(h2chip_text.text));
        PlayerPrefs.SetInt("h3_point", int.Parse(h3chip_text.text));
        PlayerPrefs.SetInt("h4_point", int.Parse(h4chip_text.text));
        PlayerPrefs.SetInt("h5_point", int.Parse(h5chip_text.text));
        PlayerPrefs.SetInt("h6_point", int.Parse(h6chip_text.text));
        PlayerPrefs.SetInt("h7_point", int.Parse(h7chip_text.text));
        PlayerPrefs.SetInt("h8_point", int.Parse(h8chip_text.text));
        PlayerPrefs.SetInt("h9_point", int.Parse(h9chip_text.text));
        PlayerPrefs.SetInt("h10_point", int.Parse(h10chip_text.text));
        PlayerPrefs.SetInt("h11_point", int.Parse(h11chip_text.text));
        PlayerPrefs.SetInt("h12_point", int.Parse(h12chip_text.text));
        PlayerPrefs.SetInt("h13_point", int.Parse(h13chip_text.text));

        PlayerPrefs.SetInt("c1_point", int.Parse(c1chip_text.text));
        PlayerPrefs.SetInt("c2_point", int.Parse(c2chip_text.text));
        PlayerPrefs.SetInt("c3_point", int.Parse(c3chip_text.text));
        PlayerPrefs.SetInt("c4_point", int.Parse(c4chip_text.text));
        PlayerPrefs.SetInt("c5_point", int.Parse(c5chip_text.text));
        PlayerPrefs.SetInt("c6_point", int.Parse(c6chip_text.text));
        PlayerPrefs.SetInt("c7_point", int.Parse(c7chip_text.text));
        PlayerPrefs.SetInt("c8_point", int.Parse(c8chip_text.text));
        PlayerPrefs.SetInt("c9_point", int.Parse(c9chip_text.text));
        PlayerPrefs.SetInt("c10_point", int.Parse(c10chip_text.text));
        PlayerPrefs.SetInt("c11_point", int.Parse(c11chip_text.text));
        PlayerPrefs.SetInt("c12_point", int.Parse(c12chip_text.text));
        PlayerPrefs.SetInt("c13_point", int.Parse(c13chip_text.text));
        // This is the field set by updateTicketPrice. Repeate does not read the key back and
        // recomputes total itself.
        PlayerPrefs.SetInt("total", total);
    }

    /// <summary>
    /// The coroutine that BET starts. It captures the game id, sums and sends all 52 stakes, and on
    /// a success reply updates the balance, prints a ticket when enabled and clears the board. The
    /// buy button comes back on at the end of the using block after any response or network error.
    /// </summary>
    IEnumerator Buy()

    {
        // Sets the process-wide security protocol for System.Net connections to TLS 1.2 on every
        // buy.
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

        Debug.Log("Corutine Started ");



        // The game id is read once here, so a change to gameidText during the request does not
        // alter what is sent or printed.
        drawtime = gameidText.text;
        string url = StaticStrings.baseURL;
        string method = "buyticket";
        // The player name saved under uname. The ticket prints the same PlayerPrefs value as the
        // Agent.
        string player = PlayerPrefs.GetString("uname");
        string gameid = drawtime;
        // This local hides the total field. Everything below in Buy, including the printed Total
        // line, uses the sum computed here.
        int total = 0;

        // The list order fixes the query field numbers: spades are no1 to no13, diamonds no14 to
        // no26, clubs no27 to no39 and hearts no40 to no52, each suit running from index 1 to 13.
        List<string> chipvalues = new List<string>()
     {

        s1chip_text.text,
        s2chip_text.text,
        s3chip_text.text,
        s4chip_text.text,
        s5chip_text.text,
        s6chip_text.text,
        s7chip_text.text,
        s8chip_text.text,
        s9chip_text.text,
        s10chip_text.text,
        s11chip_text.text,
        s12chip_text.text,
        s13chip_text.text,

        d1chip_text.text,
        d2chip_text.text,
        d3chip_text.text,
        d4chip_text.text,
        d5chip_text.text,
        d6chip_text.text,
        d7chip_text.text,
        d8chip_text.text,
        d9chip_text.text,
        d10chip_text.text,
        d11chip_text.text,
        d12chip_text.text,
        d13chip_text.text,

        c1chip_text.text,
        c2chip_text.text,
        c3chip_text.text,
        c4chip_text.text,
        c5chip_text.text,
        c6chip_text.text,
        c7chip_text.text,
        c8chip_text.text,
        c9chip_text.text,
        c10chip_text.text,
        c11chip_text.text,
        c12chip_text.text,
        c13chip_text.text,


        h1chip_text.text,
        h2chip_text.text,
        h3chip_text.text,
        h4chip_text.text,
        h5chip_text.text,
        h6chip_text.text,
        h7chip_text.text,
        h8chip_text.text,
        h9chip_text.text,
        h10chip_text.text,
        h11chip_text.text,
        h12chip_text.text,
        h13chip_text.text,



    };
        // Sums with TryParse, so a text that is not an integer is skipped and this sum never
        // throws, unlike updateTicketPrice.
        foreach (string s in chipvalues)
        {
            int num;
            // For example, 10 on AS and 5 on KH add up to a total of 15.
            if (int.TryParse(s, out num))
            {
                total += num;
            }
        }
        // For that example the query begins method=buyticket&player=<uname>&gameid=<id>&total=15.
        string getdata = "method=" + method + "&player=" + player + "&gameid=" + gameid + "&total=" + total;
        for (int i = 0; i < chipvalues.Count; i++)
        {
            // Each text is appended as it is, zeros included, so every request carries all 52
            // fields from no1 to no52.
            getdata += "&no" + (i + 1) + "=" + chipvalues[i];
        }

        // The endpoint is 52cardapi.php under StaticStrings.baseURL, called with GET and logged in
        // full.
        string str = (url + "52cardapi.php?" + getdata);
        UnityEngine.Debug.Log(str);

        // This runs before the first yield, so BET's ClearSavedData runs after it and zeroes what
        // is saved here.
        StorePoints();
        // The using statement disposes the request after both branches, including after the
        // one-second wait in the success branch.
        using (UnityWebRequest www = UnityWebRequest.Get(str))
        {
            // Request and wait for the desired page.
            yield return www.Send();
            // On a network or HTTP error only the error is logged. Stakes, balance and the price
            // text stay as they were, and the button is enabled again below.
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                Debug.Log(www.downloadHandler.text);

                byte[] result = www.downloadHandler.data;
                // The reply is read as JSON and expected to carry message, ticketid and balance.
                var N = JSON.Parse(www.downloadHandler.text);


                // Only a message of exactly "success" counts. Any other value shows "Failed" and
                // clears the board.
                if (N["message"] == "success")
                {
                    betsuccesstext.SetActive(true);
                    // Kept in a local because the ticket header, the barcode and PlayerPrefs all
                    // use it after the yield below.
                    string ticketid = (string)N["ticketid"];
                    // The new balance string is saved for the next BET check and shown in
                    // balanceText after the wait.
                    PlayerPrefs.SetString("balance", (string)N["balance"]);

                    TicketIDText.text = "Ticket ID:" + (string)N["ticketid"];

                    // The success text stays up for one second, and the button stays disabled
                    // during that wait.
                    yield return new WaitForSeconds(1f);
                    betsuccesstext.SetActive(false);
                    // The sound plays only after the success text has been hidden.
                    betsuccess.Play();
                    // Enabled again as soon as the wait ends. The PDF work that follows runs in
                    // the same frame.
                    BuyBtn.enabled = true;
                    balanceText.text = (string)N["balance"];
                    // Saves the stakes again after the server has accepted the ticket. This undoes
                    // BET's ClearSavedData, so Repeate restores the stakes of the last accepted
                    // ticket.
                    StorePoints();
                    // A ticket is written only on a Windows player or the Windows editor, and only
                    // while PrinterOn is set.
                    if ((Application.platform == RuntimePlatform.WindowsPlayer ||
                          Application.platform == RuntimePlatform.WindowsEditor) && PrinterOn == true)
                    {

                        // The old ticket file is removed first, so the new ticket never shares
                        // bytes with an earlier one.
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }
                        // The PDF is written to path inside this block. PrintFiles runs only after
                        // the stream has closed, so the print handler opens a complete file.
                        using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write))
                        {
                            // An A8 page with no margins keeps the ticket narrow. Every paragraph
                            // and the barcode below are centered.
                            Document doc = new Document(PageSize.A8, 0, 0, 0, 0);
                            PdfWriter writer = PdfWriter.GetInstance(doc, fs);
                            // The document has to be open before anything is added to it.
                            doc.Open();
                            doc.NewPage();
                            BaseFont bfTimes = BaseFont.CreateFont(BaseFont.HELVETICA_BOLD, BaseFont.CP1252, false);
                            // Three bold Arial sizes are used: 8 for most lines, 9 for the ids and
                            // the total, and 13 for the title.
                            Font font1 = FontFactory.GetFont("Arial", 8, Font.BOLD);
                            Font Lot = FontFactory.GetFont("Arial", 9, Font.BOLD);
                            Font fonttitle = FontFactory.GetFont("Arial", 13, Font.BOLD);

                            // A new Paragraph is built for each line and added in turn, so the
                            // lines print top to bottom in the order written here.
                            Paragraph Amusement = new Paragraph("For Amusement Only", font1);
                            Amusement.Alignment = Element.ALIGN_CENTER;
                            doc.Add(Amusement);

                            Amusement = new Paragraph("Jackpot", fonttitle);
                            Amusement.Alignment = Element.ALIGN_CENTER;
                            doc.Add(Amusement);

                            Amusement = new Paragraph("Game : 52CARD", font1);
                            Amusement.Alignment = Element.ALIGN_CENTER;
                            doc.Add(Amusement);

                            // TID is the server's ticket id. Agent is the same uname value that
                            // was sent as player.
                            Amusement = new Paragraph(string.Format("TID : {0}    Agent:{1}", ticketid, PlayerPrefs.GetString("uname")), Lot);
                            Amusement.Alignment = Element.ALIGN_CENTER;
                            doc.Add(Amusement);
                            // The ticket id is saved under ticket_id only here, so it is stored
                            // only when a PDF is made.
                            PlayerPrefs.SetString("ticket_id", ticketid);

                            // Prints the raw game id captured at the start of Buy.
                            Amusement = new Paragraph(string.Format("Game ID : {0}", drawtime), Lot);
                            Amusement.Alignment = Element.ALIGN_CENTER;
                            doc.Add(Amusement);

                            string drawTime = "Draw Time : {0}";
                            // The game id is treated as Unix seconds. int.Parse throws for an id
                            // that is not numeric.
                            DateTime DrawDateTime = UnixTimeStampToDateTime(int.Parse(drawtime));
                            // Converts the draw time from UTC to the machine's local zone before
                            // it is printed.
                            DrawDateTime = DrawDateTime.ToLocalTime();
                            Amusement = new Paragraph(string.Format(drawTime, DrawDateTime.ToString("dd/MM/yy || hh:mm:tt")), font1);
                            Amusement.Alignment = Element.ALIGN_CENTER;
                            doc.Add(Amusement);

                            string ticketTime = "Ticket Time : {0}";
                            // The ticket time is the local clock when the PDF is built, one second
                            // after the success reply.
                            DateTime TicketDateTime = DateTime.Now;
                            TicketDateTime = TicketDateTime.ToLocalTime();
                            Amusement = new Paragraph(string.Format(ticketTime, TicketDateTime.ToString("dd/MM/yy || hh:mm:tt")), font1);
                            Amusement.Alignment = Element.ALIGN_CENTER;
                            doc.Add(Amusement);

                            // Prints the local sum that was sent with the request, not the total
                            // field.
                            Amusement = new Paragraph(string.Format("Total : {0}", total), Lot);
                            Amusement.Alignment = Element.ALIGN_CENTER;
                            doc.Add(Amusement);
                            // All stake entries go into one string and print as one centered
                            // paragraph. Each "\n" starts a new line.
                            string numbers = "";
                            count = 0;
                            // Whether a card is listed depends on its _point field, while the
                            // value printed is its text. Click handlers, Repeate and Double keep
                            // the two equal.
                            if (s1chip_point != 0)
                            {

                                // The ace of spades comes first, so it never starts a new line. It
                                // is appended with one leading space and then counted.
                                numbers += string.Format(" {0}  Pt : {1}", "AS", s1chip_text.text);
                                count++;
                            }
                            if (s2chip_point != 0)
                            {
                                // count % 3 == 0 starts a new line, so after the first entry a
                                // line break comes before the 4th, 7th, 10th entry and so on. For
                                // example, with count starting at 0, stakes on 2S, 3S, 4S and 5S
                                // print "2S, 3S, 4S" on one line and 5S on the next. count is
                                // reset to 0 where each ticket's list starts.
                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "2S", s2chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "2S", s2chip_text.text);
                                }

                                count++;


                            }
                            // If AS is staked, 3S is the third entry and stays on the first line.
                            // If AS is not staked, 2S opens the list with a newline and 3S follows
                            // on that line.
                            if (s3chip_point != 0)
                            {
                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "3S", s3chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "3S", s3chip_text.text);
                                }


                                count++;


                            }
                            // With AS, 2S, 3S and 4S staked, count is 3 here, so 4S starts the
                            // second line.
                            if (s4chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "4S", s4chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "4S", s4chip_text.text);
                                }


                                count++;
                            }
                            if (s5chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "5S", s5chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "5S", s5chip_text.text);
                                }


                                count++;


                            }
                            if (s6chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "6S", s6chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "6S", s6chip_text.text);
                                }


                                count++;

                            }
                            if (s7chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "7S", s7chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "7S", s7chip_text.text);
                                }


                                count++;

                            }
                            if (s8chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "8S", s8chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "8S", s8chip_text.text);
                                }


                                count++;

                            }
                            if (s9chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "9S", s9chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "9S", s9chip_text.text);
                                }


                                count++;
                            }
                            // The 10S label has three characters, so lines that hold tens print
                            // slightly wider.
                            if (s10chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "10S", s10chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "10S", s10chip_text.text);
                                }


                                count++;

                            }
                            // Index 11 prints as JS.
                            if (s11chip_point != 0)
                            {


                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "JS", s11chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "JS", s11chip_text.text);
                                }


                                count++;

                            }
                            // Index 12 prints as QS.
                            if (s12chip_point != 0)
                            {


                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "QS", s12chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "QS", s12chip_text.text);
                                }


                                count++;

                            }
                            // Index 13 prints as KS, the last spade. Hearts continue from the same
                            // count, so a suit does not start a new line by itself.
                            if (s13chip_point != 0)
                            {


                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "KS", s13chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "KS", s13chip_text.text);
                                }


                                count++;

                            }
                            //HEARTS
                            if (h1chip_point != 0)
                            {

                                // Unlike AS, the other aces follow the three-per-line rule,
                                // written as one conditional. When AH is the first staked card,
                                // count is 0 and its entry starts with a newline.
                                numbers += string.Format(count % 3 == 0 ? "\n {0}  Pt : {1}" : "  {0}  Pt : {1}", "AH", h1chip_text.text);
                                count++;
                            }
                            // For example, with stakes on AS, KS, AH and 2H, the first line holds
                            // AS, KS and AH, and 2H starts the second line at count 3.
                            if (h2chip_point != 0)
                            {
                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "2H", h2chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "2H", h2chip_text.text);
                                }

                                count++;


                            }
                            // Each heart entry shows its label and its text, the same value that
                            // Buy sent as no42 for 3H.
                            if (h3chip_point != 0)
                            {
                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "3H", h3chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "3H", h3chip_text.text);
                                }


                                count++;


                            }
                            if (h4chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "4H", h4chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "4H", h4chip_text.text);
                                }


                                count++;
                            }
                            if (h5chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "5H", h5chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "5H", h5chip_text.text);
                                }


                                count++;


                            }
                            if (h6chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "6H", h6chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "6H", h6chip_text.text);
                                }


                                count++;

                            }
                            if (h7chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "7H", h7chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "7H", h7chip_text.text);
                                }


                                count++;

                            }
                            if (h8chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "8H", h8chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "8H", h8chip_text.text);
                                }


                                count++;

                            }
                            if (h9chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "9H", h9chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "9H", h9chip_text.text);
                                }


                                count++;
                            }
                            // The 10H label has three characters, like 10S.
                            if (h10chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "10H", h10chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "10H", h10chip_text.text);
                                }


                                count++;

                            }
                            // Index 11 prints as JH, 12 as QH and 13 as KH.
                            if (h11chip_point != 0)
                            {


                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "JH", h11chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "JH", h11chip_text.text);
                                }


                                count++;

                            }
                            if (h12chip_point != 0)
                            {


                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "QH", h12chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "QH", h12chip_text.text);
                                }


                                count++;

                            }
                            // After KH, count carries into the clubs. With 6 entries so far, AC
                            // starts a new line.
                            if (h13chip_point != 0)
                            {


                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "KH", h13chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "KH", h13chip_text.text);
                                }


                                count++;

                            }
                            //CLUBS

                            if (c1chip_point != 0)
                            {

                                // Clubs print third on the ticket, after all hearts, although the
                                // query sends them as no27 to no39.
                                numbers += string.Format(count % 3 == 0 ? "\n {0}  Pt : {1}" : "  {0}  Pt : {1}", "AC", c1chip_text.text);
                                count++;
                            }
                            // For example, with only AC and 2C staked, AC opens the list with a
                            // newline at count 0 and 2C follows on the same line.
                            if (c2chip_point != 0)
                            {
                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "2C", c2chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "2C", c2chip_text.text);
                                }

                                count++;


                            }
                            if (c3chip_point != 0)
                            {
                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "3C", c3chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "3C", c3chip_text.text);
                                }


                                count++;


                            }
                            if (c4chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "4C", c4chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "4C", c4chip_text.text);
                                }


                                count++;
                            }
                            if (c5chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "5C", c5chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "5C", c5chip_text.text);
                                }


                                count++;


                            }
                            if (c6chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "6C", c6chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "6C", c6chip_text.text);
                                }


                                count++;

                            }
                            if (c7chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "7C", c7chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "7C", c7chip_text.text);
                                }


                                count++;

                            }
                            if (c8chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "8C", c8chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "8C", c8chip_text.text);
                                }


                                count++;

                            }
                            if (c9chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "9C", c9chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "9C", c9chip_text.text);
                                }


                                count++;
                            }
                            // The 10C label has three characters.
                            if (c10chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "10C", c10chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "10C", c10chip_text.text);
                                }


                                count++;

                            }
                            // Index 11 prints as JC, 12 as QC and 13 as KC.
                            if (c11chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "JC", c11chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "JC", c11chip_text.text);
                                }


                                count++;

                            }
                            if (c12chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "QC", c12chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "QC", c12chip_text.text);
                                }


                                count++;

                            }
                            // KC is the last club. Diamonds continue from the same count.
                            if (c13chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "KC", c13chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "KC", c13chip_text.text);
                                }


                                count++;

                            }
                            //DAMONDS

                            if (d1chip_point != 0)
                            {

                                // Diamonds print last, although the query sends them second, as
                                // no14 to no26.
                                numbers += string.Format(count % 3 == 0 ? "\n {0}  Pt : {1}" : "  {0}  Pt : {1}", "AD", d1chip_text.text);
                                count++;
                            }
                            // Each diamond entry prints its text, which is the same value sent in
                            // the diamond query fields.
                            if (d2chip_point != 0)
                            {
                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "2D", d2chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "2D", d2chip_text.text);
                                }

                                count++;


                            }
                            if (d3chip_point != 0)
                            {
                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "3D", d3chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "3D", d3chip_text.text);
                                }


                                count++;


                            }
                            if (d4chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "4D", d4chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "4D", d4chip_text.text);
                                }


                                count++;
                            }
                            if (d5chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "5D", d5chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "5D", d5chip_text.text);
                                }


                                count++;


                            }
                            if (d6chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "6D", d6chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "6D", d6chip_text.text);
                                }


                                count++;

                            }
                            if (d7chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "7D", d7chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "7D", d7chip_text.text);
                                }


                                count++;

                            }
                            if (d8chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "8D", d8chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "8D", d8chip_text.text);
                                }


                                count++;

                            }
                            if (d9chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "9D", d9chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "9D", d9chip_text.text);
                                }


                                count++;
                            }
                            // The 10D label has three characters.
                            if (d10chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "10D", d10chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "10D", d10chip_text.text);
                                }


                                count++;

                            }
                            // Index 11 prints as JD, 12 as QD and 13 as KD.
                            if (d11chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "JD", d11chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "JD", d11chip_text.text);
                                }


                                count++;

                            }
                            if (d12chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "QD", d12chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "QD", d12chip_text.text);
                                }


                                count++;

                            }
                            // KD is the final possible entry. With all 52 cards staked the list
                            // has 17 line breaks, one before each count of 3, 6 and so on up to
                            // 51, giving 18 lines.
                            if (d13chip_point != 0)
                            {



                                if (count % 3 == 0)
                                {
                                    numbers += string.Format("\n {0}  Pt : {1}", "KD", d13chip_text.text);
                                }
                                else
                                {
                                    numbers += string.Format("  {0}  Pt : {1}", "KD", d13chip_text.text);
                                }


                                count++;

                            }
                            // The whole list is added as one paragraph in the 8-point font, below
                            // the Total line.
                            Amusement = new Paragraph(numbers, font1);
                            Amusement.Alignment = Element.ALIGN_CENTER;
                            doc.Add(Amusement);

                            // The barcode is drawn through the writer's direct content rather than
                            // as text.
                            PdfContentByte cb = writer.DirectContent;

                            // Builds a barcode of the ticket id from the server, with black bars
                            // and black text, and centers it below the stake list.
                            Barcode128 Ticket = new Barcode128();
                            Ticket.TextAlignment = Element.ALIGN_CENTER;
                            Ticket.Code = ticketid;
                            Ticket.StartStopText = false;
                            Ticket.CodeType = Barcode128.EAN13;
                            Ticket.Extended = true;
                            // The barcode becomes an image element so it can be added and centered
                            // like the paragraphs.
                            iTextSharp.text.Image img = Ticket.CreateImageWithBarcode(cb, iTextSharp.text.BaseColor.BLACK, iTextSharp.text.BaseColor.BLACK);
                            img.Alignment = Element.ALIGN_CENTER;
                            doc.Add(img);



                            // This footer line prints last, under the barcode.
                            Amusement = new Paragraph("**Ticket Not for Sale**", font1);
                            Amusement.Alignment = Element.ALIGN_CENTER;
                            PlayerPrefs.SetString("re_ticket", Amusement.ToString());
                            doc.Add(Amusement);

                            // Closing the document finishes the PDF in the stream. This has to
                            // happen before PrintFiles opens the file.
                            doc.Close();
                            writer.Close();



                        }
                        // Called after the using block has closed the file stream.
                        PrintFiles();

                    }
                    // The board is cleared after every success, printed or not. The stakes saved
                    // just above remain for Repeate.
                    Clear();






                }
                else
                {
                    // Logs the server's message and shows "Failed" in the price text.
                    Debug.Log("failed" + (string)N["message"]);
                    ticketpriceText.text = "Failed";
                    betsuccesstext.SetActive(false);
                    // The board is cleared on a rejected ticket as well. Because BET already
                    // zeroed the saved stakes, Repeate then restores an empty board.
                    Clear();

                }
            }

            // Reached after success, rejection and network error, so the button always comes back
            // once the request has finished. After a success it is already enabled.
            if (BuyBtn.enabled == false)
            {
                BuyBtn.enabled = true;
            }

        }
    }
    /// <summary>
    /// Set once in Start. Buy writes the ticket PDF to this path and PrintFiles opens it.
    /// </summary>
    string path;
    /// <summary>
    /// Hands the ticket PDF to the shell's print verb in a hidden window. It returns early when the
    /// file is missing and does nothing while path is null.
    /// </summary>
    void PrintFiles()
    {
        Debug.Log(path);
        // path is null only before Start has run.
        if (path != null)
        {
            // Only logs the check. A missing file ends the call before a process is started.
            if (File.Exists(path))
            {
                Debug.Log("file found");
            }
            else
            {
                Debug.Log("file not found");
                return;
            }

            // UseShellExecute must be true for the Verb to be used. Windows then runs the print
            // command registered for .pdf files.
            Process printJob = new Process();
            printJob.StartInfo = new ProcessStartInfo()
            {
                Verb = "print",
                FileName = path,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                UseShellExecute = true,
            };

            // If no program is registered to print PDF files, Start throws a Win32Exception.
            printJob.Start();
            // The print handler runs on its own; the game does not wait for it.
            printJob.Dispose();
        }
    }
    ////////////////////////////////////////////////







    public void updateTicketPrice()
    {
        // Sums the 52 stake texts with int.Parse, so an empty or non-numeric text throws and
        // leaves total and the price text unchanged. For example, 10 on 2S and 5 on KD give 15.
        total = int.Parse(s1chip_text.text) + int.Parse(s2chip_text.text) + int.Parse(s3chip_text.text) + int.Parse(s4chip_text.text) + int.Parse(s5chip_text.text) + int.Parse(s6chip_text.text) +
            int.Parse(s7chip_text.text) + int.Parse(s8chip_text.text) + int.Parse(s9chip_text.text) + int.Parse(s10chip_text.text) + int.Parse(s11chip_text.text) + int.Parse(s12chip_text.text) + int.Parse(s13chip_text.text) +

            int.Parse(d1chip_text.text) + int.Parse(d2chip_text.text) + int.Parse(d3chip_text.text) + int.Parse(d4chip_text.text) +
            int.Parse(d5chip_text.text) + int.Parse(d6chip_text.text) + int.Parse(d7chip_text.text) + int.Parse(d8chip_text.text) + int.Parse(d9chip_text.text) + int.Parse(d10chip_text.text) + int.Parse(d11chip_text.text) + int.Parse(d12chip_text.text) + int.Parse(d13chip_text.text) +

            int.Parse(h1chip_text.text) + int.Parse(h2chip_text.text) + int.Parse(h3chip_text.text) +
            int.Parse(h4chip_text.text) + int.Parse(h5chip_text.text) + int.Parse(h6chip_text.text) + int.Parse(h7chip_text.text) + int.Parse(h8chip_text.text) + int.Parse(h9chip_text.text) + int.Parse(h10chip_text.text) + int.Parse(h11chip_text.text) + int.Parse(h12chip_text.text) + int.Parse(h13chip_text.text) +

            int.Parse(c1chip_text.text) + int.Parse(c2chip_text.text) + int.Parse(c3chip_text.text) +
            int.Parse(c4chip_text.text) + int.Parse(c5chip_text.text) + int.Parse(c6chip_text.text) + int.Parse(c7chip_text.text) + int.Parse(c8chip_text.text) + int.Parse(c9chip_text.text) + int.Parse(c10chip_text.text) + int.Parse(c11chip_text.text) + int.Parse(c12chip_text.text) + int.Parse(c13chip_text.text);

        // The example above shows "$ 15". Any earlier status message is replaced here.
        ticketpriceText.text = "$ " + total;


    }
    /////////////s////
    /// SPADES
    ///
    public void S1CardClick()
    {

        // Adds the current chip to the stake. With the 10 chip, three clicks take 0 to 30.
        s1chip_point += chipvalue;
        // The text is rewritten from _point, which Double and Repeate keep equal to the text.
        s1chip_text.text = s1chip_point.ToString();

        // The marker is shown on every click, whether or not it was already visible.
        s1chip.SetActive(true);
        // The whole total is recomputed from all 52 texts rather than increased by chipvalue.
        updateTicketPrice();
    }


    public void S2CardClick()
    {

        // Stakes 2S, sent as no2. With the 5 chip, two clicks give 10 and raise total by 10.
        s2chip_point += chipvalue;
        s2chip_text.text = s2chip_point.ToString();

        s2chip.SetActive(true);
        updateTicketPrice();
    }


    public void S3CardClick()
    {

        // Stakes 3S, sent as no3. Changing chips between clicks mixes the amounts: 10 and then 50
        // gives 60.
        s3chip_point += chipvalue;
        s3chip_text.text = s3chip_point.ToString();

        s3chip.SetActive(true);
        updateTicketPrice();
    }

    public void S4CardClick()
    {

        // Stakes 4S, sent as no4. Nothing here caps the stake. Only BET's balance check limits
        // what can be bought.
        s4chip_point += chipvalue;
        s4chip_text.text = s4chip_point.ToString();

        s4chip.SetActive(true);
        updateTicketPrice();
    }


    public void S5CardClick()
    {

        // Stakes 5S, sent as no5. After Clear the field is 0, so the first click sets the stake to
        // exactly chipvalue.
        s5chip_point += chipvalue;
        s5chip_text.text = s5chip_point.ToString();

        s5chip.SetActive(true);
        updateTicketPrice();

    }


    public void S6CardClick()
    {
        // Stakes 6S, sent as no6. The field and the text are written together, so the printed
        // list, which checks the field, and the sum, which reads the text, agree.
        s6chip_point += chipvalue;
        s6chip_text.text = s6chip_point.ToString();

        s6chip.SetActive(true);
        updateTicketPrice();
    }

    public void S7CardClick()
    {
        // Stakes 7S, sent as no7. With the 500 chip on an empty board, one click shows "$ 500".
        s7chip_point += chipvalue;
        s7chip_text.text = s7chip_point.ToString();

        s7chip.SetActive(true);
        updateTicketPrice();
    }

    public void S8CardClick()
    {

        // Stakes 8S, sent as no8. A right-click with the same chip undoes one click exactly, and a
        // larger chip drops the stake to 0.
        s8chip_point += chipvalue;
        s8chip_text.text = s8chip_point.ToString();

        s8chip.SetActive(true);
        updateTicketPrice();
    }

    public void S9CardClick()
    {

        // Stakes 9S, sent as no9. ALL_9 adds to this same field, so a click here after ALL_9
        // stacks both amounts.
        s9chip_point += chipvalue;
        s9chip_text.text = s9chip_point.ToString();

        s9chip.SetActive(true);
        updateTicketPrice();
    }

    public void S10CardClick()
    {

        // Stakes 10S, sent as no10 and printed with its three-character label.
        s10chip_point += chipvalue;
        s10chip_text.text = s10chip_point.ToString();

        s10chip.SetActive(true);
        updateTicketPrice();
    }

    public void S11CardClick()
    {

        // Stakes JS, sent as no11.
        s11chip_point += chipvalue;
        s11chip_text.text = s11chip_point.ToString();

        s11chip.SetActive(true);
        updateTicketPrice();
    }

    public void S12CardClick()
    {

        // Stakes QS, sent as no12. CallRandomFunctions can call this handler as one of its random
        // picks.
        s12chip_point += chipvalue;
        s12chip_text.text = s12chip_point.ToString();

        s12chip.SetActive(true);
        updateTicketPrice();
    }
    public void S13CardClick()
    {

        // Stakes KS, sent as no13. It is the last spade in both the query and the printed list.
        s13chip_point += chipvalue;
        s13chip_text.text = s13chip_point.ToString();

        s13chip.SetActive(true);
        updateTicketPrice();
    }
    //////////////////
    ///
    public void d1CardClick()
    {

        // Stakes AD, sent as no14, the first diamond in the query, but printed after all clubs.
        d1chip_point += chipvalue;
        d1chip_text.text = d1chip_point.ToString();

        d1chip.SetActive(true);
        updateTicketPrice();
    }


    public void d2CardClick()
    {

        // Stakes 2D, sent as no15. With the 10 chip on an empty board, one click here shows "$
        // 10".
        d2chip_point += chipvalue;
        d2chip_text.text = d2chip_point.ToString();

        d2chip.SetActive(true);
        updateTicketPrice();
    }


    public void d3CardClick()
    {

        // Stakes 3D, sent as no16. Repeate restores this stake from the d3_point key.
        d3chip_point += chipvalue;
        d3chip_text.text = d3chip_point.ToString();

        d3chip.SetActive(true);
        updateTicketPrice();
    }

    public void d4CardClick()
    {

        // Stakes 4D, sent as no17. After Double a stake of 5 here becomes 10, and the next click
        // with the 5 chip gives 15.
        d4chip_point += chipvalue;
        d4chip_text.text = d4chip_point.ToString();

        d4chip.SetActive(true);
        updateTicketPrice();
    }


    public void d5CardClick()
    {

        // Stakes 5D, sent as no18. StorePoints saves this text as d5_point.
        d5chip_point += chipvalue;
        d5chip_text.text = d5chip_point.ToString();

        d5chip.SetActive(true);
        updateTicketPrice();

    }


    public void d6CardClick()
    {
        // Stakes 6D, sent as no19. With the 100 chip, two clicks give 200.
        d6chip_point += chipvalue;
        d6chip_text.text = d6chip_point.ToString();

        d6chip.SetActive(true);
        updateTicketPrice();
    }

    public void d7CardClick()
    {
        // Stakes 7D, sent as no20. ALL_7 adds to this same field.
        d7chip_point += chipvalue;
        d7chip_text.text = d7chip_point.ToString();

        d7chip.SetActive(true);
        updateTicketPrice();
    }

    public void d8CardClick()
    {

        // Stakes 8D, sent as no21.
        d8chip_point += chipvalue;
        d8chip_text.text = d8chip_point.ToString();

        d8chip.SetActive(true);
        updateTicketPrice();
    }

    public void d9CardClick()
    {

        // Stakes 9D, sent as no22. The marker stays visible until a right-click or a group
        // right-click brings the stake to 0.
        d9chip_point += chipvalue;
        d9chip_text.text = d9chip_point.ToString();

        d9chip.SetActive(true);
        updateTicketPrice();
    }

    public void d10CardClick()
    {

        // Stakes 10D, sent as no23.
        d10chip_point += chipvalue;
        d10chip_text.text = d10chip_point.ToString();

        d10chip.SetActive(true);
        updateTicketPrice();
    }

    public void d11CardClick()
    {

        // Stakes JD, sent as no24.
        d11chip_point += chipvalue;
        d11chip_text.text = d11chip_point.ToString();

        d11chip.SetActive(true);
        updateTicketPrice();
    }

    public void d12CardClick()
    {

        // Stakes QD, sent as no25.
        d12chip_point += chipvalue;
        d12chip_text.text = d12chip_point.ToString();

        d12chip.SetActive(true);
        updateTicketPrice();
    }
    public void d13CardClick()
    {

        // Stakes KD, sent as no26, the last diamond and the last entry on the printed ticket.
        d13chip_point += chipvalue;
        d13chip_text.text = d13chip_point.ToString();

        d13chip.SetActive(true);
        updateTicketPrice();
    }
    //////////////////
    ///
    public void c1CardClick()
    {

        // Stakes AC, sent as no27. ALL_C_R checks this field before it reduces any club.
        c1chip_point += chipvalue;
        c1chip_text.text = c1chip_point.ToString();

        c1chip.SetActive(true);
        updateTicketPrice();
    }


    public void c2CardClick()
    {

        // Stakes 2C, sent as no28. With the 50 chip, one click raises total by 50.
        c2chip_point += chipvalue;
        c2chip_text.text = c2chip_point.ToString();

        c2chip.SetActive(true);
        updateTicketPrice();
    }


    public void c3CardClick()
    {

        // Stakes 3C, sent as no29.
        c3chip_point += chipvalue;
        c3chip_text.text = c3chip_point.ToString();

        c3chip.SetActive(true);
        updateTicketPrice();
    }

    public void c4CardClick()
    {

        // Stakes 4C, sent as no30. Three clicks with the 5 chip give 15.
        c4chip_point += chipvalue;
        c4chip_text.text = c4chip_point.ToString();

        c4chip.SetActive(true);
        updateTicketPrice();
    }


    public void c5CardClick()
    {

        // Stakes 5C, sent as no31.
        c5chip_point += chipvalue;
        c5chip_text.text = c5chip_point.ToString();

        c5chip.SetActive(true);
        updateTicketPrice();

    }


    public void c6CardClick()
    {
        // Stakes 6C, sent as no32. ALLClubs adds the same amount here as one click does.
        c6chip_point += chipvalue;
        c6chip_text.text = c6chip_point.ToString();

        c6chip.SetActive(true);
        updateTicketPrice();
    }

    public void c7CardClick()
    {
        // Stakes 7C, sent as no33.
        c7chip_point += chipvalue;
        c7chip_text.text = c7chip_point.ToString();

        c7chip.SetActive(true);
        updateTicketPrice();
    }

    public void c8CardClick()
    {

        // Stakes 8C, sent as no34.
        c8chip_point += chipvalue;
        c8chip_text.text = c8chip_point.ToString();

        c8chip.SetActive(true);
        updateTicketPrice();
    }

    public void c9CardClick()
    {

        // Stakes 9C, sent as no35. StorePoints saves this text as c9_point.
        c9chip_point += chipvalue;
        c9chip_text.text = c9chip_point.ToString();

        c9chip.SetActive(true);
        updateTicketPrice();
    }

    public void c10CardClick()
    {

        // Stakes 10C, sent as no36.
        c10chip_point += chipvalue;
        c10chip_text.text = c10chip_point.ToString();

        c10chip.SetActive(true);
        updateTicketPrice();
    }

    public void c11CardClick()
    {

        // Stakes JC, sent as no37.
        c11chip_point += chipvalue;
        c11chip_text.text = c11chip_point.ToString();

        c11chip.SetActive(true);
        updateTicketPrice();
    }

    public void c12CardClick()
    {

        // Stakes QC, sent as no38.
        c12chip_point += chipvalue;
        c12chip_text.text = c12chip_point.ToString();

        c12chip.SetActive(true);
        updateTicketPrice();
    }
    public void c13CardClick()
    {

        // Stakes KC, sent as no39, the last club in the query.
        c13chip_point += chipvalue;
        c13chip_text.text = c13chip_point.ToString();

        c13chip.SetActive(true);
        updateTicketPrice();
    }
    //////////////////
    ///
    /// 
    public void h1CardClick()
    {

        // Stakes AH, sent as no40. ALL_H_R checks this field before it reduces any heart.
        h1chip_point += chipvalue;
        h1chip_text.text = h1chip_point.ToString();

        h1chip.SetActive(true);
        updateTicketPrice();
    }


    public void h2CardClick()
    {

        // Stakes 2H, sent as no41. With the 10 chip, a click after Double turns 20 into 30.
        h2chip_point += chipvalue;
        h2chip_text.text = h2chip_point.ToString();

        h2chip.SetActive(true);
        updateTicketPrice();
    }


    public void h3CardClick()
    {

        // Stakes 3H, sent as no42.
        h3chip_point += chipvalue;
        h3chip_text.text = h3chip_point.ToString();

        h3chip.SetActive(true);
        updateTicketPrice();
    }

    public void h4CardClick()
    {

        // Stakes 4H, sent as no43.
        h4chip_point += chipvalue;
        h4chip_text.text = h4chip_point.ToString();

        h4chip.SetActive(true);
        updateTicketPrice();
    }


    public void h5CardClick()
    {

        // Stakes 5H, sent as no44. ALL_5 adds to this same field.
        h5chip_point += chipvalue;
        h5chip_text.text = h5chip_point.ToString();

        h5chip.SetActive(true);
        updateTicketPrice();

    }


    public void h6CardClick()
    {
        // Stakes 6H, sent as no45.
        h6chip_point += chipvalue;
        h6chip_text.text = h6chip_point.ToString();

        h6chip.SetActive(true);
        updateTicketPrice();
    }

    public void h7CardClick()
    {
        // Stakes 7H, sent as no46. With the 500 chip, two clicks give 1000.
        h7chip_point += chipvalue;
        h7chip_text.text = h7chip_point.ToString();

        h7chip.SetActive(true);
        updateTicketPrice();
    }

    public void h8CardClick()
    {

        // Stakes 8H, sent as no47.
        h8chip_point += chipvalue;
        h8chip_text.text = h8chip_point.ToString();

        h8chip.SetActive(true);
        updateTicketPrice();
    }

    public void h9CardClick()
    {

        // Stakes 9H, sent as no48.
        h9chip_point += chipvalue;
        h9chip_text.text = h9chip_point.ToString();

        h9chip.SetActive(true);
        updateTicketPrice();
    }

    public void h10CardClick()
    {

        // Stakes 10H, sent as no49.
        h10chip_point += chipvalue;
        h10chip_text.text = h10chip_point.ToString();

        h10chip.SetActive(true);
        updateTicketPrice();
    }

    public void h11CardClick()
    {

        // Stakes JH, sent as no50.
        h11chip_point += chipvalue;
        h11chip_text.text = h11chip_point.ToString();

        h11chip.SetActive(true);
        updateTicketPrice();
    }

    public void h12CardClick()
    {

        // Stakes QH, sent as no51.
        h12chip_point += chipvalue;
        h12chip_text.text = h12chip_point.ToString();

        h12chip.SetActive(true);
        updateTicketPrice();
    }
    public void h13CardClick()
    {

        // Stakes KH, sent as no52, the last field in the query.
        h13chip_point += chipvalue;
        h13chip_text.text = h13chip_point.ToString();

        h13chip.SetActive(true);
        updateTicketPrice();
    }
    ////////////////////
    ////right 

    public void s1cardRightClick()
    {
        // Input.GetMouseButtonDown(1) is true only in the frame the right button was pressed. The
        // handler does nothing when invoked in any other frame or by a left click, and also when
        // the stake is already 0.
        if (Input.GetMouseButtonDown(1) && s1chip_point != 0)
        {
            // Subtracts the currently selected chip, not the chip that was added, and stops at 0.
            // For example, 5 staked and then a right-click with the 10 chip gives 0.
            s1chip_point = Math.Max(0, s1chip_point - chipvalue);
            s1chip_text.text = s1chip_point.ToString();
            if (s1chip_point == 0)
            {
                // The marker is hidden when the stake reaches 0. In the spade and heart handlers a
                // non-zero result leaves the marker as it was.
                s1chip.SetActive(false);
            }


            updateTicketPrice();
        }


    }
    public void s2cardRightClick()
    {
        // 2S: with 15 staked and the 10 chip, the stake becomes 5 and the marker keeps its current
        // state.
        if (Input.GetMouseButtonDown(1) && s2chip_point != 0)
        {
            s2chip_point = Math.Max(0, s2chip_point - chipvalue);
            s2chip_text.text = s2chip_point.ToString();
            if (s2chip_point == 0)
            {
                s2chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }
    public void s3cardRightClick()
    {
        // 3S: with 10 staked and the 5 chip, two right-clicks bring it to 0 and hide the marker.
        if (Input.GetMouseButtonDown(1) && s3chip_point != 0)
        {
            s3chip_point = Math.Max(0, s3chip_point - chipvalue);
            s3chip_text.text = s3chip_point.ToString();
            if (s3chip_point == 0)
            {
                s3chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }
    public void s4cardRightClick()
    {
        // 4S: any stake below chipvalue drops straight to 0. For example, 40 with the 50 chip
        // gives 0.
        if (Input.GetMouseButtonDown(1) && s4chip_point != 0)
        {
            s4chip_point = Math.Max(0, s4chip_point - chipvalue);
            s4chip_text.text = s4chip_point.ToString();
            if (s4chip_point == 0)
            {
                s4chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }
    public void s5cardRightClick()
    {
        // 5S: the price is recomputed only when the stake actually changed, since a 0 stake fails
        // the check above.
        if (Input.GetMouseButtonDown(1) && s5chip_point != 0)
        {
            s5chip_point = Math.Max(0, s5chip_point - chipvalue);
            s5chip_text.text = s5chip_point.ToString();
            if (s5chip_point == 0)
            {
                s5chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }


    public void s6cardRightClick()
    {
        // 6S: with 100 staked and the 5 chip, the stake becomes 95.
        if (Input.GetMouseButtonDown(1) && s6chip_point != 0)
        {
            s6chip_point = Math.Max(0, s6chip_point - chipvalue);
            s6chip_text.text = s6chip_point.ToString();
            if (s6chip_point == 0)
            {
                s6chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }

    public void s7cardRightClick()
    {
        // 7S: Math.Max keeps the stake at 0 or above, so the text never shows a negative number.
        if (Input.GetMouseButtonDown(1) && s7chip_point != 0)
        {
            s7chip_point = Math.Max(0, s7chip_point - chipvalue);
            s7chip_text.text = s7chip_point.ToString();
            if (s7chip_point == 0)
            {
                s7chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }
    public void s8cardRightClick()
    {
        // 8S: with 500 staked and the 500 chip, the stake returns to 0 and the marker hides.
        if (Input.GetMouseButtonDown(1) && s8chip_point != 0)
        {
            s8chip_point = Math.Max(0, s8chip_point - chipvalue);
            s8chip_text.text = s8chip_point.ToString();
            if (s8chip_point == 0)
            {
                s8chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }
    public void s9cardRightClick()
    {
        // 9S: removing a stake here also removes it from the next ticket, because the printed list
        // checks this field.
        if (Input.GetMouseButtonDown(1) && s9chip_point != 0)
        {
            s9chip_point = Math.Max(0, s9chip_point - chipvalue);
            s9chip_text.text = s9chip_point.ToString();
            if (s9chip_point == 0)
            {
                s9chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }
    public void s10cardRightClick()
    {
        // 10S: with 60 staked and the 50 chip, 10 is left and the marker stays as it was.
        if (Input.GetMouseButtonDown(1) && s10chip_point != 0)
        {
            s10chip_point = Math.Max(0, s10chip_point - chipvalue);
            s10chip_text.text = s10chip_point.ToString();
            if (s10chip_point == 0)
            {
                s10chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }
    public void s11cardRightClick()
    {
        // JS: index 11 is reduced by the current chip only.
        if (Input.GetMouseButtonDown(1) && s11chip_point != 0)
        {
            s11chip_point = Math.Max(0, s11chip_point - chipvalue);
            s11chip_text.text = s11chip_point.ToString();
            if (s11chip_point == 0)
            {
                s11chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }
    public void s12cardRightClick()
    {
        // QS: with 20 staked and the 10 chip, the stake becomes 10.
        if (Input.GetMouseButtonDown(1) && s12chip_point != 0)
        {
            s12chip_point = Math.Max(0, s12chip_point - chipvalue);
            s12chip_text.text = s12chip_point.ToString();
            if (s12chip_point == 0)
            {
                s12chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }
    public void s13cardRightClick()
    {
        // KS: the last spade. ALL_S_R reduces this card too, but only when AS holds a stake.
        if (Input.GetMouseButtonDown(1) && s13chip_point != 0)
        {
            s13chip_point = Math.Max(0, s13chip_point - chipvalue);
            s13chip_text.text = s13chip_point.ToString();
            if (s13chip_point == 0)
            {
                s13chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }
    ///////////HEARTS

    public void h1cardRightClick()
    {
        // AH: with 50 staked and the 100 chip, the stake drops to 0 and the marker hides.
        if (Input.GetMouseButtonDown(1) && h1chip_point != 0)
        {
            h1chip_point = Math.Max(0, h1chip_point - chipvalue);
            h1chip_text.text = h1chip_point.ToString();
            if (h1chip_point == 0)
            {
                h1chip.SetActive(false);
            }


            updateTicketPrice();
        }


    }
    public void h2cardRightClick()
    {
        // 2H: the heart handlers leave the marker as it was for a non-zero result, as the spade
        // handlers do.
        if (Input.GetMouseButtonDown(1) && h2chip_point != 0)
        {
            h2chip_point = Math.Max(0, h2chip_point - chipvalue);
            h2chip_text.text = h2chip_point.ToString();
            if (h2chip_point == 0)
            {
                h2chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }
    public void h3cardRightClick()
    {
        // 3H: with 25 staked and the 10 chip, 15 remains.
        if (Input.GetMouseButtonDown(1) && h3chip_point != 0)
        {
            h3chip_point = Math.Max(0, h3chip_point - chipvalue);
            h3chip_text.text = h3chip_point.ToString();
            if (h3chip_point == 0)
            {
                h3chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }
    public void h4cardRightClick()
    {
        // 4H: the total falls by the amount actually removed. For example, 5 staked with the 10
        // chip lowers it by 5, not 10.
        if (Input.GetMouseButtonDown(1) && h4chip_point != 0)
        {
            h4chip_point = Math.Max(0, h4chip_point - chipvalue);
            h4chip_text.text = h4chip_point.ToString();
            if (h4chip_point == 0)
            {
                h4chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }
    public void h5cardRightClick()
    {
        // 5H: with 10 staked and the 5 chip, the stake becomes 5.
        if (Input.GetMouseButtonDown(1) && h5chip_point != 0)
        {
            h5chip_point = Math.Max(0, h5chip_point - chipvalue);
            h5chip_text.text = h5chip_point.ToString();
            if (h5chip_point == 0)
            {
                h5chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }
    public void h6cardRightClick()
    {
        // 6H: the handler acts only in the frame of a right-button press.
        if (Input.GetMouseButtonDown(1) && h6chip_point != 0)
        {
            h6chip_point = Math.Max(0, h6chip_point - chipvalue);
            h6chip_text.text = h6chip_point.ToString();
            if (h6chip_point == 0)
            {
                h6chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }

    public void h7cardRightClick()
    {
        // 7H: with 1000 staked and the 500 chip, two right-clicks bring it to 0.
        if (Input.GetMouseButtonDown(1) && h7chip_point != 0)
        {
            h7chip_point = Math.Max(0, h7chip_point - chipvalue);
            h7chip_text.text = h7chip_point.ToString();
            if (h7chip_point == 0)
            {
                h7chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }
    public void h8cardRightClick()
    {
        // 8H: a 0 stake is skipped, so the marker is not touched.
        if (Input.GetMouseButtonDown(1) && h8chip_point != 0)
        {
            h8chip_point = Math.Max(0, h8chip_point - chipvalue);
            h8chip_text.text = h8chip_point.ToString();
            if (h8chip_point == 0)
            {
                h8chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }
    public void h9cardRightClick()
    {
        // 9H: with 30 staked and the 50 chip, the stake becomes 0.
        if (Input.GetMouseButtonDown(1) && h9chip_point != 0)
        {
            h9chip_point = Math.Max(0, h9chip_point - chipvalue);
            h9chip_text.text = h9chip_point.ToString();
            if (h9chip_point == 0)
            {
                h9chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }
    public void h10cardRightClick()
    {
        // 10H: with 110 staked and the 100 chip, 10 remains.
        if (Input.GetMouseButtonDown(1) && h10chip_point != 0)
        {
            h10chip_point = Math.Max(0, h10chip_point - chipvalue);
            h10chip_text.text = h10chip_point.ToString();
            if (h10chip_point == 0)
            {
                h10chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }
    public void h11cardRightClick()
    {
        // JH: index 11 is reduced by the current chip.
        if (Input.GetMouseButtonDown(1) && h11chip_point != 0)
        {
            h11chip_point = Math.Max(0, h11chip_point - chipvalue);
            h11chip_text.text = h11chip_point.ToString();
            if (h11chip_point == 0)
            {
                h11chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }
    public void h12cardRightClick()
    {
        // QH: with 15 staked and the 5 chip, 10 remains.
        if (Input.GetMouseButtonDown(1) && h12chip_point != 0)
        {
            h12chip_point = Math.Max(0, h12chip_point - chipvalue);
            h12chip_text.text = h12chip_point.ToString();
            if (h12chip_point == 0)
            {
                h12chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }
    public void h13cardRightClick()
    {
        // KH: the last heart, sent as no52.
        if (Input.GetMouseButtonDown(1) && h13chip_point != 0)
        {
            h13chip_point = Math.Max(0, h13chip_point - chipvalue);
            h13chip_text.text = h13chip_point.ToString();
            if (h13chip_point == 0)
            {
                h13chip.SetActive(false);
            }


            updateTicketPrice();
        }
    }

    //////clubs
    ////right 

    public void c1cardRigctClick()
    {
        // AC: ALL_C_R uses this same field as its gate for all clubs.
        if (Input.GetMouseButtonDown(1) && c1chip_point != 0)
        {
            c1chip_point = Math.Max(0, c1chip_point - chipvalue);
            c1chip_text.text = c1chip_point.ToString();
            if (c1chip_point == 0)
            {
                c1chip.SetActive(false);
            }
            else
            {
                // The club and diamond handlers also force the marker back on for any non-zero
                // result.
                c1chip.SetActive(true);
            }


            updateTicketPrice();
        }


    }
    public void c2cardRigctClick()
    {
        // 2C: with 20 staked and the 10 chip, 10 remains and the marker is set visible.
        if (Input.GetMouseButtonDown(1) && c2chip_point != 0)
        {
            c2chip_point = Math.Max(0, c2chip_point - chipvalue);
            c2chip_text.text = c2chip_point.ToString();
            if (c2chip_point == 0)
            {
                c2chip.SetActive(false);
            }
            else
            {
                c2chip.SetActive(true);
            }

            updateTicketPrice();
        }
    }
    public void c3cardRigctClick()
    {
        // 3C: with 5 staked and any chip of 5 or more, the stake becomes 0 and the marker hides.
        if (Input.GetMouseButtonDown(1) && c3chip_point != 0)
        {
            c3chip_point = Math.Max(0, c3chip_point - chipvalue);
            c3chip_text.text = c3chip_point.ToString();
            if (c3chip_point == 0)
            {
                c3chip.SetActive(false);
            }
            else
            {
                c3chip.SetActive(true);
            }


            updateTicketPrice();
        }
    }
    public void c4cardRigctClick()
    {
        // 4C: with 150 staked and the 100 chip, 50 remains.
        if (Input.GetMouseButtonDown(1) && c4chip_point != 0)
        {
            c4chip_point = Math.Max(0, c4chip_point - chipvalue);
            c4chip_text.text = c4chip_point.ToString();
            if (c4chip_point == 0)
            {
                c4chip.SetActive(false);
            }
            else
            {
                c4chip.SetActive(true);
            }


            updateTicketPrice();
        }
    }
    public void c5cardRigctClick()
    {
        // 5C: the price is recomputed once after the change.
        if (Input.GetMouseButtonDown(1) && c5chip_point != 0)
        {
            c5chip_point = Math.Max(0, c5chip_point - chipvalue);
            c5chip_text.text = c5chip_point.ToString();
            if (c5chip_point == 0)
            {
                c5chip.SetActive(false);
            }
            else
            {
                c5chip.SetActive(true);
            }


            updateTicketPrice();
        }
    }


    public void c6cardRigctClick()
    {
        // 6C: with 35 staked and the 10 chip, 25 remains.
        if (Input.GetMouseButtonDown(1) && c6chip_point != 0)
        {
            c6chip_point = Math.Max(0, c6chip_point - chipvalue);
            c6chip_text.text = c6chip_point.ToString();
            if (c6chip_point == 0)
            {
                c6chip.SetActive(false);
            }
            else
            {
                c6chip.SetActive(true);
            }


            updateTicketPrice();
        }
    }

    public void c7cardRigctClick()
    {
        // 7C: does nothing unless the right button went down in this frame.
        if (Input.GetMouseButtonDown(1) && c7chip_point != 0)
        {
            c7chip_point = Math.Max(0, c7chip_point - chipvalue);
            c7chip_text.text = c7chip_point.ToString();
            if (c7chip_point == 0)
            {
                c7chip.SetActive(false);
            }
            else
            {
                c7chip.SetActive(true);
            }


            updateTicketPrice();
        }
    }
    public void c8cardRigctClick()
    {
        // 8C: with 500 staked and the 50 chip, 450 remains.
        if (Input.GetMouseButtonDown(1) && c8chip_point != 0)
        {
            c8chip_point = Math.Max(0, c8chip_point - chipvalue);
            c8chip_text.text = c8chip_point.ToString();
            if (c8chip_point == 0)
            {
                c8chip.SetActive(false);
            }
            else
            {
                c8chip.SetActive(true);
            }


            updateTicketPrice();
        }
    }
    public void c9cardRigctClick()
    {
        // 9C: with 10 staked and the 10 chip, the stake becomes 0.
        if (Input.GetMouseButtonDown(1) && c9chip_point != 0)
        {
            c9chip_point = Math.Max(0, c9chip_point - chipvalue);
            c9chip_text.text = c9chip_point.ToString();
            if (c9chip_point == 0)
            {
                c9chip.SetActive(false);
            }
            else
            {
                c9chip.SetActive(true);
            }


            updateTicketPrice();
        }
    }
    public void c10cardRigctClick()
    {
        // 10C: with 55 staked and the 5 chip, 50 remains.
        if (Input.GetMouseButtonDown(1) && c10chip_point != 0)
        {
            c10chip_point = Math.Max(0, c10chip_point - chipvalue);
            c10chip_text.text = c10chip_point.ToString();
            if (c10chip_point == 0)
            {
                c10chip.SetActive(false);
            }
            else
            {
                c10chip.SetActive(true);
            }


            updateTicketPrice();
        }
    }
    public void c11cardRigctClick()
    {
        // JC: index 11 is reduced by the current chip.
        if (Input.GetMouseButtonDown(1) && c11chip_point != 0)
        {
            c11chip_point = Math.Max(0, c11chip_point - chipvalue);
            c11chip_text.text = c11chip_point.ToString();
            if (c11chip_point == 0)
            {
                c11chip.SetActive(false);
            }
            else
            {
                c11chip.SetActive(true);
            }


            updateTicketPrice();
        }
    }
    public void c12cardRigctClick()
    {
        // QC: with 45 staked and the 50 chip, the stake becomes 0 and the marker hides.
        if (Input.GetMouseButtonDown(1) && c12chip_point != 0)
        {
            c12chip_point = Math.Max(0, c12chip_point - chipvalue);
            c12chip_text.text = c12chip_point.ToString();
            if (c12chip_point == 0)
            {
                c12chip.SetActive(false);
            }
            else
            {
                c12chip.SetActive(true);
            }


            updateTicketPrice();
        }
    }
    public void c13cardRigctClick()
    {
        // KC: the last club, sent as no39.
        if (Input.GetMouseButtonDown(1) && c13chip_point != 0)
        {
            c13chip_point = Math.Max(0, c13chip_point - chipvalue);
            c13chip_text.text = c13chip_point.ToString();
            if (c13chip_point == 0)
            {
                c13chip.SetActive(false);
            }
            else
            {
                c13chip.SetActive(true);
            }


            updateTicketPrice();
        }
    }

    //////// DIAMONDS
    ////right 

    public void d1cardRightclick()
    {
        // AD: ALL_D_R uses this same field as its gate for all diamonds.
        if (Input.GetMouseButtonDown(1) && d1chip_point != 0)
        {
            d1chip_point = Math.Max(0, d1chip_point - chipvalue);
            d1chip_text.text = d1chip_point.ToString();
            if (d1chip_point == 0)
            {
                d1chip.SetActive(false);
            }
            else
            {
                d1chip.SetActive(true);
            }


            updateTicketPrice();
        }


    }
    public void d2cardRightclick()
    {
        // 2D: with 30 staked and the 10 chip, 20 remains and the marker is set visible.
        if (Input.GetMouseButtonDown(1) && d2chip_point != 0)
        {
            d2chip_point = Math.Max(0, d2chip_point - chipvalue);
            d2chip_text.text = d2chip_point.ToString();
            if (d2chip_point == 0)
            {
                d2chip.SetActive(false);
            }
            else
            {
                d2chip.SetActive(true);
            }

            updateTicketPrice();
        }
    }
    public void d3cardRightclick()
    {
        // 3D: with 5 staked and the 500 chip, the stake becomes 0.
        if (Input.GetMouseButtonDown(1) && d3chip_point != 0)
        {
            d3chip_point = Math.Max(0, d3chip_point - chipvalue);
            d3chip_text.text = d3chip_point.ToString();
            if (d3chip_point == 0)
            {
                d3chip.SetActive(false);
            }
            else
            {
                d3chip.SetActive(true);
            }


            updateTicketPrice();
        }
    }
    public void d4cardRightclick()
    {
        // 4D: with 200 staked and the 100 chip, 100 remains.
        if (Input.GetMouseButtonDown(1) && d4chip_point != 0)
        {
            d4chip_point = Math.Max(0, d4chip_point - chipvalue);
            d4chip_text.text = d4chip_point.ToString();
            if (d4chip_point == 0)
            {
                d4chip.SetActive(false);
            }
            else
            {
                d4chip.SetActive(true);
            }


            updateTicketPrice();
        }
    }
    public void d5cardRightclick()
    {
        // 5D: a 0 stake fails the check, so nothing changes.
        if (Input.GetMouseButtonDown(1) && d5chip_point != 0)
        {
            d5chip_point = Math.Max(0, d5chip_point - chipvalue);
            d5chip_text.text = d5chip_point.ToString();
            if (d5chip_point == 0)
            {
                d5chip.SetActive(false);
            }
            else
            {
                d5chip.SetActive(true);
            }


            updateTicketPrice();
        }
    }


    public void d6cardRightclick()
    {
        // 6D: with 15 staked and the 10 chip, 5 remains.
        if (Input.GetMouseButtonDown(1) && d6chip_point != 0)
        {
            d6chip_point = Math.Max(0, d6chip_point - chipvalue);
            d6chip_text.text = d6chip_point.ToString();
            if (d6chip_point == 0)
            {
                d6chip.SetActive(false);
            }
            else
            {
                d6chip.SetActive(true);
            }


            updateTicketPrice();
        }
    }

    public void d7cardRightclick()
    {
        // 7D: acts only in the frame of a right-button press.
        if (Input.GetMouseButtonDown(1) && d7chip_point != 0)
        {
            d7chip_point = Math.Max(0, d7chip_point - chipvalue);
            d7chip_text.text = d7chip_point.ToString();
            if (d7chip_point == 0)
            {
                d7chip.SetActive(false);
            }
            else
            {
                d7chip.SetActive(true);
            }


            updateTicketPrice();
        }
    }
    public void d8cardRightclick()
    {
        // 8D: with 1000 staked and the 500 chip, 500 remains.
        if (Input.GetMouseButtonDown(1) && d8chip_point != 0)
        {
            d8chip_point = Math.Max(0, d8chip_point - chipvalue);
            d8chip_text.text = d8chip_point.ToString();
            if (d8chip_point == 0)
            {
                d8chip.SetActive(false);
            }
            else
            {
                d8chip.SetActive(true);
            }


            updateTicketPrice();
        }
    }
    public void d9cardRightclick()
    {
        // 9D: with 50 staked and the 50 chip, the stake becomes 0.
        if (Input.GetMouseButtonDown(1) && d9chip_point != 0)
        {
            d9chip_point = Math.Max(0, d9chip_point - chipvalue);
            d9chip_text.text = d9chip_point.ToString();
            if (d9chip_point == 0)
            {
                d9chip.SetActive(false);
            }
            else
            {
                d9chip.SetActive(true);
            }


            updateTicketPrice();
        }
    }
    public void d10cardRightclick()
    {
        // 10D: with 12 staked and the 5 chip, 7 remains.
        if (Input.GetMouseButtonDown(1) && d10chip_point != 0)
        {
            d10chip_point = Math.Max(0, d10chip_point - chipvalue);
            d10chip_text.text = d10chip_point.ToString();
            if (d10chip_point == 0)
            {
                d10chip.SetActive(false);
            }
            else
            {
                d10chip.SetActive(true);
            }


            updateTicketPrice();
        }
    }
    public void d11cardRightclick()
    {
        // JD: index 11 is reduced by the current chip.
        if (Input.GetMouseButtonDown(1) && d11chip_point != 0)
        {
            d11chip_point = Math.Max(0, d11chip_point - chipvalue);
            d11chip_text.text = d11chip_point.ToString();
            if (d11chip_point == 0)
            {
                d11chip.SetActive(false);
            }
            else
            {
                d11chip.SetActive(true);
            }


            updateTicketPrice();
        }
    }
    public void d12cardRightclick()
    {
        // QD: with 100 staked and the 10 chip, 90 remains.
        if (Input.GetMouseButtonDown(1) && d12chip_point != 0)
        {
            d12chip_point = Math.Max(0, d12chip_point - chipvalue);
            d12chip_text.text = d12chip_point.ToString();
            if (d12chip_point == 0)
            {
                d12chip.SetActive(false);
            }
            else
            {
                d12chip.SetActive(true);
            }


            updateTicketPrice();
        }
    }
    public void d13cardRightclick()
    {
        // KD: the last diamond, sent as no26.
        if (Input.GetMouseButtonDown(1) && d13chip_point != 0)
        {
            d13chip_point = Math.Max(0, d13chip_point - chipvalue);
            d13chip_text.text = d13chip_point.ToString();
            if (d13chip_point == 0)
            {
                d13chip.SetActive(false);
            }
            else
            {
                d13chip.SetActive(true);
            }


            updateTicketPrice();
        }
    }
    ////////////////////////////////////////////////////

    public void Double()
    {
        // Doubles each text and sets its _point field to the same value, so a later click adds to
        // the doubled stake. Every text must parse as an int.
        s1chip_text.text = (s1chip_point = int.Parse(s1chip_text.text) * 2).ToString();
        s2chip_text.text = (s2chip_point = int.Parse(s2chip_text.text) * 2).ToString();
        s3chip_text.text = (s3chip_point = int.Parse(s3chip_text.text) * 2).ToString();
        s4chip_text.text = (s4chip_point = int.Parse(s4chip_text.text) * 2).ToString();
        s5chip_text.text = (s5chip_point = int.Parse(s5chip_text.text) * 2).ToString();
        s6chip_text.text = (s6chip_point = int.Parse(s6chip_text.text) * 2).ToString();
        s7chip_text.text = (s7chip_point = int.Parse(s7chip_text.text) * 2).ToString();
        s8chip_text.text = (s8chip_point = int.Parse(s8chip_text.text) * 2).ToString();
        s9chip_text.text = (s9chip_point = int.Parse(s9chip_text.text) * 2).ToString();
        s10chip_text.text = (s10chip_point = int.Parse(s10chip_text.text) * 2).ToString();
        s11chip_text.text = (s11chip_point = int.Parse(s11chip_text.text) * 2).ToString();
        s12chip_text.text = (s12chip_point = int.Parse(s12chip_text.text) * 2).ToString();
        s13chip_text.text = (s13chip_point = int.Parse(s13chip_text.text) * 2).ToString();

        // A text that is already 0 stays 0, so cards without a stake are unaffected and their
        // markers stay hidden.
        d1chip_text.text = (d1chip_point = int.Parse(d1chip_text.text) * 2).ToString();
        d2chip_text.text = (d2chip_point = int.Parse(d2chip_text.text) * 2).ToString();
        d3chip_text.text = (d3chip_point = int.Parse(d3chip_text.text) * 2).ToString();
        d4chip_text.text = (d4chip_point = int.Parse(d4chip_text.text) * 2).ToString();
        d5chip_text.text = (d5chip_point = int.Parse(d5chip_text.text) * 2).ToString();
        d6chip_text.text = (d6chip_point = int.Parse(d6chip_text.text) * 2).ToString();
        d7chip_text.text = (d7chip_point = int.Parse(d7chip_text.text) * 2).ToString();
        d8chip_text.text = (d8chip_point = int.Parse(d8chip_text.text) * 2).ToString();
        d9chip_text.text = (d9chip_point = int.Parse(d9chip_text.text) * 2).ToString();
        d10chip_text.text = (d10chip_point = int.Parse(d10chip_text.text) * 2).ToString();
        d11chip_text.text = (d11chip_point = int.Parse(d11chip_text.text) * 2).ToString();
        d12chip_text.text = (d12chip_point = int.Parse(d12chip_text.text) * 2).ToString();
        d13chip_text.text = (d13chip_point = int.Parse(d13chip_text.text) * 2).ToString();

        h1chip_text.text = (h1chip_point = int.Parse(h1chip_text.text) * 2).ToString();
        h2chip_text.text = (h2chip_point = int.Parse(h2chip_text.text) * 2).ToString();
        h3chip_text.text = (h3chip_point = int.Parse(h3chip_text.text) * 2).ToString();
        h4chip_text.text = (h4chip_point = int.Parse(h4chip_text.text) * 2).ToString();
        h5chip_text.text = (h5chip_point = int.Parse(h5chip_text.text) * 2).ToString();
        h6chip_text.text = (h6chip_point = int.Parse(h6chip_text.text) * 2).ToString();
        h7chip_text.text = (h7chip_point = int.Parse(h7chip_text.text) * 2).ToString();
        h8chip_text.text = (h8chip_point = int.Parse(h8chip_text.text) * 2).ToString();
        h9chip_text.text = (h9chip_point = int.Parse(h9chip_text.text) * 2).ToString();
        h10chip_text.text = (h10chip_point = int.Parse(h10chip_text.text) * 2).ToString();
        h11chip_text.text = (h11chip_point = int.Parse(h11chip_text.text) * 2).ToString();
        h12chip_text.text = (h12chip_point = int.Parse(h12chip_text.text) * 2).ToString();
        h13chip_text.text = (h13chip_point = int.Parse(h13chip_text.text) * 2).ToString();

        c1chip_text.text = (c1chip_point = int.Parse(c1chip_text.text) * 2).ToString();
        c2chip_text.text = (c2chip_point = int.Parse(c2chip_text.text) * 2).ToString();
        c3chip_text.text = (c3chip_point = int.Parse(c3chip_text.text) * 2).ToString();
        c4chip_text.text = (c4chip_point = int.Parse(c4chip_text.text) * 2).ToString();
        c5chip_text.text = (c5chip_point = int.Parse(c5chip_text.text) * 2).ToString();
        c6chip_text.text = (c6chip_point = int.Parse(c6chip_text.text) * 2).ToString();
        c7chip_text.text = (c7chip_point = int.Parse(c7chip_text.text) * 2).ToString();
        c8chip_text.text = (c8chip_point = int.Parse(c8chip_text.text) * 2).ToString();
        c9chip_text.text = (c9chip_point = int.Parse(c9chip_text.text) * 2).ToString();
        c10chip_text.text = (c10chip_point = int.Parse(c10chip_text.text) * 2).ToString();
        c11chip_text.text = (c11chip_point = int.Parse(c11chip_text.text) * 2).ToString();
        c12chip_text.text = (c12chip_point = int.Parse(c12chip_text.text) * 2).ToString();
        c13chip_text.text = (c13chip_point = int.Parse(c13chip_text.text) * 2).ToString();

        // For example, 5 on AS and 10 on KH become 10 and 20, so total goes from 15 to 30. Markers
        // are not changed here.
        updateTicketPrice();

    }

    /// <summary>
    /// Resets the texts, then the stake fields, then the markers, and finally recomputes the price
    /// so it shows "$ 0". Saved PlayerPrefs stakes are left alone.
    /// </summary>
    public void Clear()
    {


        // Setting the texts to "0" keeps every later int.Parse call in updateTicketPrice valid.
        s1chip_text.text = "0";
        s2chip_text.text = "0";
        s3chip_text.text = "0";
        s4chip_text.text = "0";
        s5chip_text.text = "0";
        s6chip_text.text = "0";
        s7chip_text.text = "0";
        s8chip_text.text = "0";
        s9chip_text.text = "0";
        s10chip_text.text = "0";
        s11chip_text.text = "0";
        s12chip_text.text = "0";
        s13chip_text.text = "0";


        d1chip_text.text = "0";
        d2chip_text.text = "0";
        d3chip_text.text = "0";
        d4chip_text.text = "0";
        d5chip_text.text = "0";
        d6chip_text.text = "0";
        d7chip_text.text = "0";
        d8chip_text.text = "0";
        d9chip_text.text = "0";
        d10chip_text.text = "0";
        d11chip_text.text = "0";
        d12chip_text.text = "0";
        d13chip_text.text = "0";

        h1chip_text.text = "0";
        h2chip_text.text = "0";
        h3chip_text.text = "0";
        h4chip_text.text = "0";
        h5chip_text.text = "0";
        h6chip_text.text = "0";
        h7chip_text.text = "0";
        h8chip_text.text = "0";
        h9chip_text.text = "0";
        h10chip_text.text = "0";
        h11chip_text.text = "0";
        h12chip_text.text = "0";
        h13chip_text.text = "0";

        c1chip_text.text = "0";
        c2chip_text.text = "0";
        c3chip_text.text = "0";
        c4chip_text.text = "0";
        c5chip_text.text = "0";
        c6chip_text.text = "0";
        c7chip_text.text = "0";
        c8chip_text.text = "0";
        c9chip_text.text = "0";
        c10chip_text.text = "0";
        c11chip_text.text = "0";
        c12chip_text.text = "0";
        c13chip_text.text = "0";


        // The fields are zeroed as well so the next click starts from 0, and the printed list
        // skips every card.
        s1chip_point = 0;
        s2chip_point = 0;
        s3chip_point = 0;
        s4chip_point = 0;
        s5chip_point = 0;
        s6chip_point = 0;
        s7chip_point = 0;
        s8chip_point = 0;
        s9chip_point = 0;
        s10chip_point = 0;
        s11chip_point = 0;
        s12chip_point = 0;
        s13chip_point = 0;



        h1chip_point = 0;
        h2chip_point = 0;
        h3chip_point = 0;
        h4chip_point = 0;
        h5chip_point = 0;
        h6chip_point = 0;
        h7chip_point = 0;
        h8chip_point = 0;
        h9chip_point = 0;
        h10chip_point = 0;
        h11chip_point = 0;
        h12chip_point = 0;
        h13chip_point = 0;

        c1chip_point = 0;
        c2chip_point = 0;
        c3chip_point = 0;
        c4chip_point = 0;
        c5chip_point = 0;
        c6chip_point = 0;
        c7chip_point = 0;
        c8chip_point = 0;
        c9chip_point = 0;
        c10chip_point = 0;
        c11chip_point = 0;
        c12chip_point = 0;
        c13chip_point = 0;

        d1chip_point = 0;
        d2chip_point = 0;
        d3chip_point = 0;
        d4chip_point = 0;
        d5chip_point = 0;
        d6chip_point = 0;
        d7chip_point = 0;
        d8chip_point = 0;
        d9chip_point = 0;
        d10chip_point = 0;
        d11chip_point = 0;
        d12chip_point = 0;
        d13chip_point = 0;



        // All 52 markers are hidden, whatever their earlier state.
        s1chip.SetActive(false);
        s2chip.SetActive(false);
        s3chip.SetActive(false);
        s4chip.SetActive(false);
        s5chip.SetActive(false);
        s6chip.SetActive(false);
        s7chip.SetActive(false);
        s8chip.SetActive(false);
        s9chip.SetActive(false);
        s10chip.SetActive(false);
        s11chip.SetActive(false);
        s12chip.SetActive(false);
        s13chip.SetActive(false);


        d1chip.SetActive(false);
        d2chip.SetActive(false);
        d3chip.SetActive(false);
        d4chip.SetActive(false);
        d5chip.SetActive(false);
        d6chip.SetActive(false);
        d7chip.SetActive(false);
        d8chip.SetActive(false);
        d9chip.SetActive(false);
        d10chip.SetActive(false);
        d11chip.SetActive(false);
        d12chip.SetActive(false);
        d13chip.SetActive(false);

        c1chip.SetActive(false);
        c2chip.SetActive(false);
        c3chip.SetActive(false);
        c4chip.SetActive(false);
        c5chip.SetActive(false);
        c6chip.SetActive(false);
        c7chip.SetActive(false);
        c8chip.SetActive(false);
        c9chip.SetActive(false);
        c10chip.SetActive(false);
        c11chip.SetActive(false);
        c12chip.SetActive(false);
        c13chip.SetActive(false);

        h1chip.SetActive(false);
        h2chip.SetActive(false);
        h3chip.SetActive(false);
        h4chip.SetActive(false);
        h5chip.SetActive(false);
        h6chip.SetActive(false);
        h7chip.SetActive(false);
        h8chip.SetActive(false);
        h9chip.SetActive(false);
        h10chip.SetActive(false);
        h11chip.SetActive(false);
        h12chip.SetActive(false);
        h13chip.SetActive(false);
        // Recomputes from the texts just set to "0", so total becomes 0.
        updateTicketPrice();

    }

    /// <summary>
    /// Restores stakes saved by StorePoints into the texts and the _point fields. GetInt returns 0
    /// for keys that were never saved, so a first run restores an empty board.
    /// </summary>
    public void Repeate()
    {
        // Each stored int goes into the field and then into the text as a string, which keeps the
        // two equal.
        s1chip_text.text = (s1chip_point = PlayerPrefs.GetInt("s1_point")).ToString();
        s2chip_text.text = (s2chip_point = PlayerPrefs.GetInt("s2_point")).ToString();
        s3chip_text.text = (s3chip_point = PlayerPrefs.GetInt("s3_point")).ToString();
        s4chip_text.text = (s4chip_point = PlayerPrefs.GetInt("s4_point")).ToString();
        s5chip_text.text = (s5chip_point = PlayerPrefs.GetInt("s5_point")).ToString();
        s6chip_text.text = (s6chip_point = PlayerPrefs.GetInt("s6_point")).ToString();
        s7chip_text.text = (s7chip_point = PlayerPrefs.GetInt("s7_point")).ToString();
        s8chip_text.text = (s8chip_point = PlayerPrefs.GetInt("s8_point")).ToString();
        s9chip_text.text = (s9chip_point = PlayerPrefs.GetInt("s9_point")).ToString();
        s10chip_text.text = (s10chip_point = PlayerPrefs.GetInt("s10_point")).ToString();
        s11chip_text.text = (s11chip_point = PlayerPrefs.GetInt("s11_point")).ToString();
        s12chip_text.text = (s12chip_point = PlayerPrefs.GetInt("s12_point")).ToString();
        s13chip_text.text = (s13chip_point = PlayerPrefs.GetInt("s13_point")).ToString();

        d1chip_text.text = (d1chip_point = PlayerPrefs.GetInt("d1_point")).ToString();
        d2chip_text.text = (d2chip_point = PlayerPrefs.GetInt("d2_point")).ToString();
        d3chip_text.text = (d3chip_point = PlayerPrefs.GetInt("d3_point")).ToString();
        d4chip_text.text = (d4chip_point = PlayerPrefs.GetInt("d4_point")).ToString();
        d5chip_text.text = (d5chip_point = PlayerPrefs.GetInt("d5_point")).ToString();
        d6chip_text.text = (d6chip_point = PlayerPrefs.GetInt("d6_point")).ToString();
        d7chip_text.text = (d7chip_point = PlayerPrefs.GetInt("d7_point")).ToString();
        d8chip_text.text = (d8chip_point = PlayerPrefs.GetInt("d8_point")).ToString();
        d9chip_text.text = (d9chip_point = PlayerPrefs.GetInt("d9_point")).ToString();
        d10chip_text.text = (d10chip_point = PlayerPrefs.GetInt("d10_point")).ToString();
        d11chip_text.text = (d11chip_point = PlayerPrefs.GetInt("d11_point")).ToString();
        d12chip_text.text = (d12chip_point = PlayerPrefs.GetInt("d12_point")).ToString();
        d13chip_text.text = (d13chip_point = PlayerPrefs.GetInt("d13_point")).ToString();

        h1chip_text.text = (h1chip_point = PlayerPrefs.GetInt("h1_point")).ToString();
        h2chip_text.text = (h2chip_point = PlayerPrefs.GetInt("h2_point")).ToString();
        h3chip_text.text = (h3chip_point = PlayerPrefs.GetInt("h3_point")).ToString();
        h4chip_text.text = (h4chip_point = PlayerPrefs.GetInt("h4_point")).ToString();
        h5chip_text.text = (h5chip_point = PlayerPrefs.GetInt("h5_point")).ToString();
        h6chip_text.text = (h6chip_point = PlayerPrefs.GetInt("h6_point")).ToString();
        h7chip_text.text = (h7chip_point = PlayerPrefs.GetInt("h7_point")).ToString();
        h8chip_text.text = (h8chip_point = PlayerPrefs.GetInt("h8_point")).ToString();
        h9chip_text.text = (h9chip_point = PlayerPrefs.GetInt("h9_point")).ToString();
        h10chip_text.text = (h10chip_point = PlayerPrefs.GetInt("h10_point")).ToString();
        h11chip_text.text = (h11chip_point = PlayerPrefs.GetInt("h11_point")).ToString();
        h12chip_text.text = (h12chip_point = PlayerPrefs.GetInt("h12_point")).ToString();
        h13chip_text.text = (h13chip_point = PlayerPrefs.GetInt("h13_point")).ToString();

        c1chip_text.text = (c1chip_point = PlayerPrefs.GetInt("c1_point")).ToString();
        c2chip_text.text = (c2chip_point = PlayerPrefs.GetInt("c2_point")).ToString();
        c3chip_text.text = (c3chip_point = PlayerPrefs.GetInt("c3_point")).ToString();
        c4chip_text.text = (c4chip_point = PlayerPrefs.GetInt("c4_point")).ToString();
        c5chip_text.text = (c5chip_point = PlayerPrefs.GetInt("c5_point")).ToString();
        c6chip_text.text = (c6chip_point = PlayerPrefs.GetInt("c6_point")).ToString();
        c7chip_text.text = (c7chip_point = PlayerPrefs.GetInt("c7_point")).ToString();
        c8chip_text.text = (c8chip_point = PlayerPrefs.GetInt("c8_point")).ToString();
        c9chip_text.text = (c9chip_point = PlayerPrefs.GetInt("c9_point")).ToString();
        c10chip_text.text = (c10chip_point = PlayerPrefs.GetInt("c10_point")).ToString();
        c11chip_text.text = (c11chip_point = PlayerPrefs.GetInt("c11_point")).ToString();
        c12chip_text.text = (c12chip_point = PlayerPrefs.GetInt("c12_point")).ToString();
        c13chip_text.text = (c13chip_point = PlayerPrefs.GetInt("c13_point")).ToString();
        // Markers are switched on only for positive stakes. None is switched off here, so markers
        // that were already visible stay visible.
        if (int.Parse(s1chip_text.text) > 0)
        {
            s1chip.SetActive(true);
        }
        if (int.Parse(s2chip_text.text) > 0)
        {
            s2chip.SetActive(true);
        }
        if (int.Parse(s3chip_text.text) > 0)
        {
            s3chip.SetActive(true);
        }
        if (int.Parse(s4chip_text.text) > 0)
        {
            s4chip.SetActive(true);
        }
        if (int.Parse(s5chip_text.text) > 0)
        {
            s5chip.SetActive(true);
        }
        if (int.Parse(s6chip_text.text) > 0)
        {
            s6chip.SetActive(true);
        }
        if (int.Parse(s7chip_text.text) > 0)
        {
            s7chip.SetActive(true);
        }
        if (int.Parse(s8chip_text.text) > 0)
        {
            s8chip.SetActive(true);
        }
        if (int.Parse(s9chip_text.text) > 0)
        {
            s9chip.SetActive(true);
        }
        if (int.Parse(s10chip_text.text) > 0)
        {
            s10chip.SetActive(true);
        }
        if (int.Parse(s11chip_text.text) > 0)
        {
            s11chip.SetActive(true);
        }
        if (int.Parse(s12chip_text.text) > 0)
        {
            s12chip.SetActive(true);
        }
        if (int.Parse(s13chip_text.text) > 0)
        {
            s13chip.SetActive(true);
        }
        if (int.Parse(d1chip_text.text) > 0)
        {
            d1chip.SetActive(true);
        }
        if (int.Parse(d2chip_text.text) > 0)
        {
            d2chip.SetActive(true);
        }
        if (int.Parse(d3chip_text.text) > 0)
        {
            d3chip.SetActive(true);
        }
        if (int.Parse(d4chip_text.text) > 0)
        {
            d4chip.SetActive(true);
        }
        if (int.Parse(d5chip_text.text) > 0)
        {
            d5chip.SetActive(true);
        }
        if (int.Parse(d6chip_text.text) > 0)
        {
            d6chip.SetActive(true);
        }
        if (int.Parse(d7chip_text.text) > 0)
        {
            d7chip.SetActive(true);
        }
        if (int.Parse(d8chip_text.text) > 0)
        {
            d8chip.SetActive(true);
        }
        if (int.Parse(d9chip_text.text) > 0)
        {
            d9chip.SetActive(true);
        }
        if (int.Parse(d10chip_text.text) > 0)
        {
            d10chip.SetActive(true);
        }
        if (int.Parse(d11chip_text.text) > 0)
        {
            d11chip.SetActive(true);
        }
        if (int.Parse(d12chip_text.text) > 0)
        {
            d12chip.SetActive(true);
        }
        if (int.Parse(d13chip_text.text) > 0)
        {
            d13chip.SetActive(true);
        }
        if (int.Parse(h1chip_text.text) > 0)
        {
            h1chip.SetActive(true);
        }
        if (int.Parse(h2chip_text.text) > 0)
        {
            h2chip.SetActive(true);
        }
        if (int.Parse(h3chip_text.text) > 0)
        {
            h3chip.SetActive(true);
        }
        if (int.Parse(h4chip_text.text) > 0)
        {
            h4chip.SetActive(true);
        }
        if (int.Parse(h5chip_text.text) > 0)
        {
            h5chip.SetActive(true);
        }
        if (int.Parse(h6chip_text.text) > 0)
        {
            h6chip.SetActive(true);
        }
        if (int.Parse(h7chip_text.text) > 0)
        {
            h7chip.SetActive(true);
        }
        if (int.Parse(h8chip_text.text) > 0)
        {
            h8chip.SetActive(true);
        }
        if (int.Parse(h9chip_text.text) > 0)
        {
            h9chip.SetActive(true);
        }
        if (int.Parse(h10chip_text.text) > 0)
        {
            h10chip.SetActive(true);
        }
        if (int.Parse(h11chip_text.text) > 0)
        {
            h11chip.SetActive(true);
        }
        if (int.Parse(h12chip_text.text) > 0)
        {
            h12chip.SetActive(true);
        }
        if (int.Parse(h13chip_text.text) > 0)
        {
            h13chip.SetActive(true);
        }
        if (int.Parse(c1chip_text.text) > 0)
        {
            c1chip.SetActive(true);
        }
        if (int.Parse(c2chip_text.text) > 0)
        {
            c2chip.SetActive(true);
        }
        if (int.Parse(c3chip_text.text) > 0)
        {
            c3chip.SetActive(true);
        }
        if (int.Parse(c4chip_text.text) > 0)
        {
            c4chip.SetActive(true);
        }
        if (int.Parse(c5chip_text.text) > 0)
        {
            c5chip.SetActive(true);
        }
        if (int.Parse(c6chip_text.text) > 0)
        {
            c6chip.SetActive(true);
        }
        if (int.Parse(c7chip_text.text) > 0)
        {
            c7chip.SetActive(true);
        }
        if (int.Parse(c8chip_text.text) > 0)
        {
            c8chip.SetActive(true);
        }
        if (int.Parse(c9chip_text.text) > 0)
        {
            c9chip.SetActive(true);
        }
        if (int.Parse(c10chip_text.text) > 0)
        {
            c10chip.SetActive(true);
        }
        if (int.Parse(c11chip_text.text) > 0)
        {
            c11chip.SetActive(true);
        }
        if (int.Parse(c12chip_text.text) > 0)
        {
            c12chip.SetActive(true);
        }
        if (int.Parse(c13chip_text.text) > 0)
        {
            c13chip.SetActive(true);
        }
        // Recomputes the total from the restored texts, so the price matches the restored board.
        updateTicketPrice();
    }

    /// <summary>
    /// Writes 0 under every x_point key that StorePoints uses and leaves the board as it is. The
    /// saved total key is not touched. Repeate then restores an empty board.
    /// </summary>
    public void ClearSavedData()
    {
        // BET calls this on every press, after Buy has already called StorePoints once.
        PlayerPrefs.SetInt("s1_point", 0);
        PlayerPrefs.SetInt("s2_point", 0);
        PlayerPrefs.SetInt("s3_point", 0);
        PlayerPrefs.SetInt("s4_point", 0);
        PlayerPrefs.SetInt("s5_point", 0);
        PlayerPrefs.SetInt("s6_point", 0);
        PlayerPrefs.SetInt("s7_point", 0);
        PlayerPrefs.SetInt("s8_point", 0);
        PlayerPrefs.SetInt("s9_point", 0);
        PlayerPrefs.SetInt("s10_point", 0);
        PlayerPrefs.SetInt("s11_point", 0);
        PlayerPrefs.SetInt("s12_point", 0);
        PlayerPrefs.SetInt("s13_point", 0);

        PlayerPrefs.SetInt("d1_point", 0);
        PlayerPrefs.SetInt("d2_point", 0);
        PlayerPrefs.SetInt("d3_point", 0);
        PlayerPrefs.SetInt("d4_point", 0);
        PlayerPrefs.SetInt("d5_point", 0);
        PlayerPrefs.SetInt("d6_point", 0);
        PlayerPrefs.SetInt("d7_point", 0);
        PlayerPrefs.SetInt("d8_point", 0);
        PlayerPrefs.SetInt("d9_point", 0);
        PlayerPrefs.SetInt("d10_point", 0);
        PlayerPrefs.SetInt("d11_point", 0);
        PlayerPrefs.SetInt("d12_point", 0);
        PlayerPrefs.SetInt("d13_point", 0);

        PlayerPrefs.SetInt("h1_point", 0);
        PlayerPrefs.SetInt("h2_point", 0);
        PlayerPrefs.SetInt("h3_point", 0);
        PlayerPrefs.SetInt("h4_point", 0);
        PlayerPrefs.SetInt("h5_point", 0);
        PlayerPrefs.SetInt("h6_point", 0);
        PlayerPrefs.SetInt("h7_point", 0);
        PlayerPrefs.SetInt("h8_point", 0);
        PlayerPrefs.SetInt("h9_point", 0);
        PlayerPrefs.SetInt("h10_point", 0);
        PlayerPrefs.SetInt("h11_point", 0);
        PlayerPrefs.SetInt("h12_point", 0);
        PlayerPrefs.SetInt("h13_point", 0);

        PlayerPrefs.SetInt("c1_point", 0);
        PlayerPrefs.SetInt("c2_point", 0);
        PlayerPrefs.SetInt("c3_point", 0);
        PlayerPrefs.SetInt("c4_point", 0);
        PlayerPrefs.SetInt("c5_point", 0);
        PlayerPrefs.SetInt("c6_point", 0);
        PlayerPrefs.SetInt("c7_point", 0);
        PlayerPrefs.SetInt("c8_point", 0);
        PlayerPrefs.SetInt("c9_point", 0);
        PlayerPrefs.SetInt("c10_point", 0);
        PlayerPrefs.SetInt("c11_point", 0);
        PlayerPrefs.SetInt("c12_point", 0);
        PlayerPrefs.SetInt("c13_point", 0);


    }



    /// <summary>
    /// Adds the current chip to all 13 spades, shows their markers and recomputes the price once.
    /// For example, with the 10 chip on an empty board, total becomes 130.
    /// </summary>
    public void ALLSpread()
    {
        s1chip_point += chipvalue;
        s1chip_text.text = s1chip_point.ToString();

        s1chip.SetActive(true);


        s2chip_point += chipvalue;
        s2chip_text.text = s2chip_point.ToString();

        s2chip.SetActive(true);

        s3chip_point += chipvalue;
        s3chip_text.text = s3chip_point.ToString();

        s3chip.SetActive(true);

        s4chip_point += chipvalue;
        s4chip_text.text = s4chip_point.ToString();

        s4chip.SetActive(true);
        s5chip_point += chipvalue;
        s5chip_text.text = s5chip_point.ToString();

        s5chip.SetActive(true);
        s6chip_point += chipvalue;
        s6chip_text.text = s6chip_point.ToString();

        s6chip.SetActive(true);

        s7chip_point += chipvalue;
        s7chip_text.text = s7chip_point.ToString();

        s7chip.SetActive(true);

        s8chip_point += chipvalue;
        s8chip_text.text = s8chip_point.ToString();

        s8chip.SetActive(true);

        s9chip_point += chipvalue;
        s9chip_text.text = s9chip_point.ToString();

        s9chip.SetActive(true);

        s10chip_point += chipvalue;
        s10chip_text.text = s10chip_point.ToString();

        s10chip.SetActive(true);
        s11chip_point += chipvalue;
        s11chip_text.text = s11chip_point.ToString();

        s11chip.SetActive(true);
        s12chip_point += chipvalue;
        s12chip_text.text = s12chip_point.ToString();

        s12chip.SetActive(true);
        s13chip_point += chipvalue;
        s13chip_text.text = s13chip_point.ToString();

        s13chip.SetActive(true);
        // A single recompute after all 13 changes.
        updateTicketPrice();
    }
    /// <summary>
    /// Adds the current chip to all 13 diamonds and shows their markers. With the 50 chip on an
    /// empty board, total becomes 650.
    /// </summary>
    public void ALLDiamonds()
    {
        d1chip_point += chipvalue;
        d1chip_text.text = d1chip_point.ToString();

        d1chip.SetActive(true);


        d2chip_point += chipvalue;
        d2chip_text.text = d2chip_point.ToString();

        d2chip.SetActive(true);

        d3chip_point += chipvalue;
        d3chip_text.text = d3chip_point.ToString();

        d3chip.SetActive(true);

        d4chip_point += chipvalue;
        d4chip_text.text = d4chip_point.ToString();

        d4chip.SetActive(true);
        d5chip_point += chipvalue;
        d5chip_text.text = d5chip_point.ToString();

        d5chip.SetActive(true);
        d6chip_point += chipvalue;
        d6chip_text.text = d6chip_point.ToString();

        d6chip.SetActive(true);

        d7chip_point += chipvalue;
        d7chip_text.text = d7chip_point.ToString();

        d7chip.SetActive(true);

        d8chip_point += chipvalue;
        d8chip_text.text = d8chip_point.ToString();

        d8chip.SetActive(true);

        d9chip_point += chipvalue;
        d9chip_text.text = d9chip_point.ToString();

        d9chip.SetActive(true);

        d10chip_point += chipvalue;
        d10chip_text.text = d10chip_point.ToString();

        d10chip.SetActive(true);
        d11chip_point += chipvalue;
        d11chip_text.text = d11chip_point.ToString();

        d11chip.SetActive(true);
        d12chip_point += chipvalue;
        d12chip_text.text = d12chip_point.ToString();

        d12chip.SetActive(true);
        d13chip_point += chipvalue;
        d13chip_text.text = d13chip_point.ToString();

        d13chip.SetActive(true);
        updateTicketPrice();
    }
    /// <summary>
    /// Adds the current chip to all 13 hearts and shows their markers. With the 100 chip on an
    /// empty board, total becomes 1300.
    /// </summary>
    public void ALLheart()
    {
        h1chip_point += chipvalue;
        h1chip_text.text = h1chip_point.ToString();

        h1chip.SetActive(true);


        h2chip_point += chipvalue;
        h2chip_text.text = h2chip_point.ToString();

        h2chip.SetActive(true);

        h3chip_point += chipvalue;
        h3chip_text.text = h3chip_point.ToString();

        h3chip.SetActive(true);

        h4chip_point += chipvalue;
        h4chip_text.text = h4chip_point.ToString();

        h4chip.SetActive(true);
        h5chip_point += chipvalue;
        h5chip_text.text = h5chip_point.ToString();

        h5chip.SetActive(true);
        h6chip_point += chipvalue;
        h6chip_text.text = h6chip_point.ToString();

        h6chip.SetActive(true);

        h7chip_point += chipvalue;
        h7chip_text.text = h7chip_point.ToString();

        h7chip.SetActive(true);

        h8chip_point += chipvalue;
        h8chip_text.text = h8chip_point.ToString();

        h8chip.SetActive(true);

        h9chip_point += chipvalue;
        h9chip_text.text = h9chip_point.ToString();

        h9chip.SetActive(true);

        h10chip_point += chipvalue;
        h10chip_text.text = h10chip_point.ToString();

        h10chip.SetActive(true);
        h11chip_point += chipvalue;
        h11chip_text.text = h11chip_point.ToString();

        h11chip.SetActive(true);
        h12chip_point += chipvalue;
        h12chip_text.text = h12chip_point.ToString();

        h12chip.SetActive(true);
        h13chip_point += chipvalue;
        h13chip_text.text = h13chip_point.ToString();

        h13chip.SetActive(true);
        updateTicketPrice();
    }
    /// <summary>
    /// Adds the current chip to all 13 clubs and shows their markers. With the 500 chip on an empty
    /// board, total becomes 6500.
    /// </summary>
    public void ALLClubs()
    {
        c1chip_point += chipvalue;
        c1chip_text.text = c1chip_point.ToString();

        c1chip.SetActive(true);


        c2chip_point += chipvalue;
        c2chip_text.text = c2chip_point.ToString();

        c2chip.SetActive(true);

        c3chip_point += chipvalue;
        c3chip_text.text = c3chip_point.ToString();

        c3chip.SetActive(true);

        c4chip_point += chipvalue;
        c4chip_text.text = c4chip_point.ToString();

        c4chip.SetActive(true);
        c5chip_point += chipvalue;
        c5chip_text.text = c5chip_point.ToString();

        c5chip.SetActive(true);
        c6chip_point += chipvalue;
        c6chip_text.text = c6chip_point.ToString();

        c6chip.SetActive(true);

        c7chip_point += chipvalue;
        c7chip_text.text = c7chip_point.ToString();

        c7chip.SetActive(true);

        c8chip_point += chipvalue;
        c8chip_text.text = c8chip_point.ToString();

        c8chip.SetActive(true);

        c9chip_point += chipvalue;
        c9chip_text.text = c9chip_point.ToString();

        c9chip.SetActive(true);

        c10chip_point += chipvalue;
        c10chip_text.text = c10chip_point.ToString();

        c10chip.SetActive(true);
        c11chip_point += chipvalue;
        c11chip_text.text = c11chip_point.ToString();

        c11chip.SetActive(true);
        c12chip_point += chipvalue;
        c12chip_text.text = c12chip_point.ToString();

        c12chip.SetActive(true);
        c13chip_point += chipvalue;
        c13chip_text.text = c13chip_point.ToString();

        c13chip.SetActive(true);
        updateTicketPrice();
    }
    /// <summary>
    /// Adds the current chip to the ace of each suit (AS, AD, AC and AH, sent as no1, no14, no27
    /// and no40). With the 5 chip, total rises by 20.
    /// </summary>
    public void ALL_1()
    {
        s1chip_point += chipvalue;
        s1chip_text.text = s1chip_point.ToString();

        s1chip.SetActive(true);


        d1chip_point += chipvalue;
        d1chip_text.text = d1chip_point.ToString();

        d1chip.SetActive(true);

        c1chip_point += chipvalue;
        c1chip_text.text = c1chip_point.ToString();

        c1chip.SetActive(true);

        h1chip_point += chipvalue;
        h1chip_text.text = h1chip_point.ToString();

        h1chip.SetActive(true);
        updateTicketPrice();
    }
    /// <summary>
    /// Adds the chip to every 2: 2S, 2D, 2C and 2H, sent as no2, no15, no28 and no41. With the 10
    /// chip, total rises by 40.
    /// </summary>
    public void ALL_2()
    {
        s2chip_point += chipvalue;
        s2chip_text.text = s2chip_point.ToString();

        s2chip.SetActive(true);


        d2chip_point += chipvalue;
        d2chip_text.text = d2chip_point.ToString();

        d2chip.SetActive(true);

        c2chip_point += chipvalue;
        c2chip_text.text = c2chip_point.ToString();

        c2chip.SetActive(true);

        h2chip_point += chipvalue;
        h2chip_text.text = h2chip_point.ToString();

        h2chip.SetActive(true);
        updateTicketPrice();
    }
    /// <summary>
    /// Adds the chip to every 3: 3S, 3D, 3C and 3H, sent as no3, no16, no29 and no42.
    /// </summary>
    public void ALL_3()
    {
        s3chip_point += chipvalue;
        s3chip_text.text = s3chip_point.ToString();

        s3chip.SetActive(true);


        d3chip_point += chipvalue;
        d3chip_text.text = d3chip_point.ToString();

        d3chip.SetActive(true);

        c3chip_point += chipvalue;
        c3chip_text.text = c3chip_point.ToString();

        c3chip.SetActive(true);

        h3chip_point += chipvalue;
        h3chip_text.text = h3chip_point.ToString();

        h3chip.SetActive(true);
        updateTicketPrice();
    }
    /// <summary>
    /// Adds the chip to every 4: 4S, 4D, 4C and 4H. With the 50 chip, total rises by 200.
    /// </summary>
    public void ALL_4()
    {
        s4chip_point += chipvalue;
        s4chip_text.text = s4chip_point.ToString();

        s4chip.SetActive(true);


        d4chip_point += chipvalue;
        d4chip_text.text = d4chip_point.ToString();

        d4chip.SetActive(true);

        c4chip_point += chipvalue;
        c4chip_text.text = c4chip_point.ToString();

        c4chip.SetActive(true);

        h4chip_point += chipvalue;
        h4chip_text.text = h4chip_point.ToString();

        h4chip.SetActive(true);
        updateTicketPrice();
    }
    /// <summary>
    /// Adds the chip to every 5: 5S, 5D, 5C and 5H, sent as no5, no18, no31 and no44.
    /// </summary>
    public void ALL_5()
    {
        s5chip_point += chipvalue;
        s5chip_text.text = s5chip_point.ToString();

        s5chip.SetActive(true);


        d5chip_point += chipvalue;
        d5chip_text.text = d5chip_point.ToString();

        d5chip.SetActive(true);

        c5chip_point += chipvalue;
        c5chip_text.text = c5chip_point.ToString();

        c5chip.SetActive(true);

        h5chip_point += chipvalue;
        h5chip_text.text = h5chip_point.ToString();

        h5chip.SetActive(true);
        updateTicketPrice();
    }
    /// <summary>
    /// Adds the chip to every 6: 6S, 6D, 6C and 6H. With the 100 chip, total rises by 400.
    /// </summary>
    public void ALL_6()
    {
        s6chip_point += chipvalue;
        s6chip_text.text = s6chip_point.ToString();

        s6chip.SetActive(true);


        d6chip_point += chipvalue;
        d6chip_text.text = d6chip_point.ToString();

        d6chip.SetActive(true);

        c6chip_point += chipvalue;
        c6chip_text.text = c6chip_point.ToString();

        c6chip.SetActive(true);

        h6chip_point += chipvalue;
        h6chip_text.text = h6chip_point.ToString();

        h6chip.SetActive(true);
        updateTicketPrice();
    }
    /// <summary>
    /// Adds the chip to every 7: 7S, 7D, 7C and 7H, sent as no7, no20, no33 and no46.
    /// </summary>
    public void ALL_7()
    {
        s7chip_point += chipvalue;
        s7chip_text.text = s7chip_point.ToString();

        s7chip.SetActive(true);


        d7chip_point += chipvalue;
        d7chip_text.text = d7chip_point.ToString();

        d7chip.SetActive(true);

        c7chip_point += chipvalue;
        c7chip_text.text = c7chip_point.ToString();

        c7chip.SetActive(true);

        h7chip_point += chipvalue;
        h7chip_text.text = h7chip_point.ToString();

        h7chip.SetActive(true);
        updateTicketPrice();
    }
    /// <summary>
    /// Adds the chip to every 8: 8S, 8D, 8C and 8H. With the 500 chip, total rises by 2000.
    /// </summary>
    public void ALL_8()
    {
        s8chip_point += chipvalue;
        s8chip_text.text = s8chip_point.ToString();

        s8chip.SetActive(true);


        d8chip_point += chipvalue;
        d8chip_text.text = d8chip_point.ToString();

        d8chip.SetActive(true);

        c8chip_point += chipvalue;
        c8chip_text.text = c8chip_point.ToString();

        c8chip.SetActive(true);

        h8chip_point += chipvalue;
        h8chip_text.text = h8chip_point.ToString();

        h8chip.SetActive(true);
        updateTicketPrice();
    }
    /// <summary>
    /// Adds the chip to every 9: 9S, 9D, 9C and 9H, sent as no9, no22, no35 and no48.
    /// </summary>
    public void ALL_9()
    {
        s9chip_point += chipvalue;
        s9chip_text.text = s9chip_point.ToString();

        s9chip.SetActive(true);


        d9chip_point += chipvalue;
        d9chip_text.text = d9chip_point.ToString();

        d9chip.SetActive(true);

        c9chip_point += chipvalue;
        c9chip_text.text = c9chip_point.ToString();

        c9chip.SetActive(true);

        h9chip_point += chipvalue;
        h9chip_text.text = h9chip_point.ToString();

        h9chip.SetActive(true);
        updateTicketPrice();
    }
    /// <summary>
    /// Adds the chip to every 10: 10S, 10D, 10C and 10H. Each marker is shown even if its card
    /// already had a stake.
    /// </summary>
    public void ALL_10()
    {
        s10chip_point += chipvalue;
        s10chip_text.text = s10chip_point.ToString();

        s10chip.SetActive(true);


        d10chip_point += chipvalue;
        d10chip_text.text = d10chip_point.ToString();

        d10chip.SetActive(true);

        c10chip_point += chipvalue;
        c10chip_text.text = c10chip_point.ToString();

        c10chip.SetActive(true);

        h10chip_point += chipvalue;
        h10chip_text.text = h10chip_point.ToString();

        h10chip.SetActive(true);
        updateTicketPrice();
    }
    /// <summary>
    /// Adds the chip to every card at index 11, printed as JS, JD, JC and JH.
    /// </summary>
    public void ALL_11()
    {
        s11chip_point += chipvalue;
        s11chip_text.text = s11chip_point.ToString();

        s11chip.SetActive(true);


        d11chip_point += chipvalue;
        d11chip_text.text = d11chip_point.ToString();

        d11chip.SetActive(true);

        c11chip_point += chipvalue;
        c11chip_text.text = c11chip_point.ToString();

        c11chip.SetActive(true);

        h11chip_point += chipvalue;
        h11chip_text.text = h11chip_point.ToString();

        h11chip.SetActive(true);
        updateTicketPrice();
    }
    /// <summary>
    /// Adds the chip to every card at index 12, printed as QS, QD, QC and QH.
    /// </summary>
    public void ALL_12()
    {
        s12chip_point += chipvalue;
        s12chip_text.text = s12chip_point.ToString();

        s12chip.SetActive(true);


        d12chip_point += chipvalue;
        d12chip_text.text = d12chip_point.ToString();

        d12chip.SetActive(true);

        c12chip_point += chipvalue;
        c12chip_text.text = c12chip_point.ToString();

        c12chip.SetActive(true);

        h12chip_point += chipvalue;
        h12chip_text.text = h12chip_point.ToString();

        h12chip.SetActive(true);
        updateTicketPrice();
    }
    /// <summary>
    /// Adds the chip to every card at index 13, printed as KS, KD, KC and KH and sent as no13,
    /// no26, no39 and no52.
    /// </summary>
    public void ALL_13()
    {
        s13chip_point += chipvalue;
        s13chip_text.text = s13chip_point.ToString();

        s13chip.SetActive(true);


        d13chip_point += chipvalue;
        d13chip_text.text = d13chip_point.ToString();

        d13chip.SetActive(true);

        c13chip_point += chipvalue;
        c13chip_text.text = c13chip_point.ToString();

        c13chip.SetActive(true);

        h13chip_point += chipvalue;
        h13chip_text.text = h13chip_point.ToString();

        h13chip.SetActive(true);
        updateTicketPrice();
    }

    /// <summary>
    /// The right-click and non-zero check is made on the ace of spades only. Once it passes, all 13
    /// spades are reduced by the current chip, none below 0, and only the markers of cards left
    /// with a stake stay visible. ALL_C_R, ALL_D_R and ALL_H_R follow the same rule for their suits.
    /// </summary>
    public void ALL_S_R()
    {
        // If AS holds no stake the call does nothing, even when other spades hold stakes.
        if (Input.GetMouseButtonDown(1) && s1chip_point != 0)
        {
            s1chip_point = Math.Max(0, s1chip_point - chipvalue);
            s1chip_text.text = s1chip_point.ToString();
            s1chip.SetActive(s1chip_point != 0);
            s2chip_point = Math.Max(0, s2chip_point - chipvalue);
            s2chip_text.text = s2chip_point.ToString();
            s2chip.SetActive(s2chip_point != 0);
            s3chip_point = Math.Max(0, s3chip_point - chipvalue);
            s3chip_text.text = s3chip_point.ToString();
            s3chip.SetActive(s3chip_point != 0);
            s4chip_point = Math.Max(0, s4chip_point - chipvalue);
            s4chip_text.text = s4chip_point.ToString();
            s4chip.SetActive(s4chip_point != 0);
            s5chip_point = Math.Max(0, s5chip_point - chipvalue);
            s5chip_text.text = s5chip_point.ToString();
            s5chip.SetActive(s5chip_point != 0);
            s6chip_point = Math.Max(0, s6chip_point - chipvalue);
            s6chip_text.text = s6chip_point.ToString();
            s6chip.SetActive(s6chip_point != 0);
            s7chip_point = Math.Max(0, s7chip_point - chipvalue);
            s7chip_text.text = s7chip_point.ToString();
            s7chip.SetActive(s7chip_point != 0);
            s8chip_point = Math.Max(0, s8chip_point - chipvalue);
            s8chip_text.text = s8chip_point.ToString();
            s8chip.SetActive(s8chip_point != 0);
            s9chip_point = Math.Max(0, s9chip_point - chipvalue);
            s9chip_text.text = s9chip_point.ToString();
            s9chip.SetActive(s9chip_point != 0);
            s10chip_point = Math.Max(0, s10chip_point - chipvalue);
            s10chip_text.text = s10chip_point.ToString();
            s10chip.SetActive(s10chip_point != 0);
            s11chip_point = Math.Max(0, s11chip_point - chipvalue);
            s11chip_text.text = s11chip_point.ToString();
            s11chip.SetActive(s11chip_point != 0);
            s12chip_point = Math.Max(0, s12chip_point - chipvalue);
            s12chip_text.text = s12chip_point.ToString();
            s12chip.SetActive(s12chip_point != 0);
            s13chip_point = Math.Max(0, s13chip_point - chipvalue);
            s13chip_text.text = s13chip_point.ToString();
            s13chip.SetActive(s13chip_point != 0);
            // A single recompute after all 13 changes. For example, with the 5 chip and every
            // spade staked, the total drops by 65.
            updateTicketPrice();
        }
    }

    /// <summary>
    /// Applies the rule of ALL_S_R to clubs. For example, with 5 on AC, 20 on 7C and the 10 chip,
    /// AC becomes 0 and its marker hides, while 7C becomes 10.
    /// </summary>
    public void ALL_C_R()
    {
        // Gated on AC only. The other clubs are reduced whether or not they hold a stake.
        if (Input.GetMouseButtonDown(1) && c1chip_point != 0)
        {
            c1chip_point = Math.Max(0, c1chip_point - chipvalue);
            c1chip_text.text = c1chip_point.ToString();
            c1chip.SetActive(c1chip_point != 0);
            c2chip_point = Math.Max(0, c2chip_point - chipvalue);
            c2chip_text.text = c2chip_point.ToString();
            c2chip.SetActive(c2chip_point != 0);
            c3chip_point = Math.Max(0, c3chip_point - chipvalue);
            c3chip_text.text = c3chip_point.ToString();
            c3chip.SetActive(c3chip_point != 0);
            c4chip_point = Math.Max(0, c4chip_point - chipvalue);
            c4chip_text.text = c4chip_point.ToString();
            c4chip.SetActive(c4chip_point != 0);
            c5chip_point = Math.Max(0, c5chip_point - chipvalue);
            c5chip_text.text = c5chip_point.ToString();
            c5chip.SetActive(c5chip_point != 0);
            c6chip_point = Math.Max(0, c6chip_point - chipvalue);
            c6chip_text.text = c6chip_point.ToString();
            c6chip.SetActive(c6chip_point != 0);
            c7chip_point = Math.Max(0, c7chip_point - chipvalue);
            c7chip_text.text = c7chip_point.ToString();
            c7chip.SetActive(c7chip_point != 0);
            c8chip_point = Math.Max(0, c8chip_point - chipvalue);
            c8chip_text.text = c8chip_point.ToString();
            c8chip.SetActive(c8chip_point != 0);
            c9chip_point = Math.Max(0, c9chip_point - chipvalue);
            c9chip_text.text = c9chip_point.ToString();
            c9chip.SetActive(c9chip_point != 0);
            c10chip_point = Math.Max(0, c10chip_point - chipvalue);
            c10chip_text.text = c10chip_point.ToString();
            c10chip.SetActive(c10chip_point != 0);
            c11chip_point = Math.Max(0, c11chip_point - chipvalue);
            c11chip_text.text = c11chip_point.ToString();
            c11chip.SetActive(c11chip_point != 0);
            c12chip_point = Math.Max(0, c12chip_point - chipvalue);
            c12chip_text.text = c12chip_point.ToString();
            c12chip.SetActive(c12chip_point != 0);
            c13chip_point = Math.Max(0, c13chip_point - chipvalue);
            c13chip_text.text = c13chip_point.ToString();
            c13chip.SetActive(c13chip_point != 0);
            updateTicketPrice();
        }
    }


    /// <summary>
    /// Applies the same rule to diamonds. Cards already at 0 stay at 0, and SetActive(false) is
    /// applied to their markers as well.
    /// </summary>
    public void ALL_D_R()
    {
        // Gated on AD only, and only in the frame of a right-button press.
        if (Input.GetMouseButtonDown(1) && d1chip_point != 0)
        {
            d1chip_point = Math.Max(0, d1chip_point - chipvalue);
            d1chip_text.text = d1chip_point.ToString();
            d1chip.SetActive(d1chip_point != 0);
            d2chip_point = Math.Max(0, d2chip_point - chipvalue);
            d2chip_text.text = d2chip_point.ToString();
            d2chip.SetActive(d2chip_point != 0);
            d3chip_point = Math.Max(0, d3chip_point - chipvalue);
            d3chip_text.text = d3chip_point.ToString();
            d3chip.SetActive(d3chip_point != 0);
            d4chip_point = Math.Max(0, d4chip_point - chipvalue);
            d4chip_text.text = d4chip_point.ToString();
            d4chip.SetActive(d4chip_point != 0);
            d5chip_point = Math.Max(0, d5chip_point - chipvalue);
            d5chip_text.text = d5chip_point.ToString();
            d5chip.SetActive(d5chip_point != 0);
            d6chip_point = Math.Max(0, d6chip_point - chipvalue);
            d6chip_text.text = d6chip_point.ToString();
            d6chip.SetActive(d6chip_point != 0);
            d7chip_point = Math.Max(0, d7chip_point - chipvalue);
            d7chip_text.text = d7chip_point.ToString();
            d7chip.SetActive(d7chip_point != 0);
            d8chip_point = Math.Max(0, d8chip_point - chipvalue);
            d8chip_text.text = d8chip_point.ToString();
            d8chip.SetActive(d8chip_point != 0);
            d9chip_point = Math.Max(0, d9chip_point - chipvalue);
            d9chip_text.text = d9chip_point.ToString();
            d9chip.SetActive(d9chip_point != 0);
            d10chip_point = Math.Max(0, d10chip_point - chipvalue);
            d10chip_text.text = d10chip_point.ToString();
            d10chip.SetActive(d10chip_point != 0);
            d11chip_point = Math.Max(0, d11chip_point - chipvalue);
            d11chip_text.text = d11chip_point.ToString();
            d11chip.SetActive(d11chip_point != 0);
            d12chip_point = Math.Max(0, d12chip_point - chipvalue);
            d12chip_text.text = d12chip_point.ToString();
            d12chip.SetActive(d12chip_point != 0);
            d13chip_point = Math.Max(0, d13chip_point - chipvalue);
            d13chip_text.text = d13chip_point.ToString();
            d13chip.SetActive(d13chip_point != 0);
            updateTicketPrice();
        }
    }


    /// <summary>
    /// Applies the same rule to hearts. For example, with 500 on AH, 100 on 9H and the 500 chip,
    /// both become 0 and both markers hide.
    /// </summary>
    public void ALL_H_R()
    {
        // Gated on AH only. One recompute follows all 13 changes.
        if (Input.GetMouseButtonDown(1) && h1chip_point != 0)
        {
            h1chip_point = Math.Max(0, h1chip_point - chipvalue);
            h1chip_text.text = h1chip_point.ToString();
            h1chip.SetActive(h1chip_point != 0);
            h2chip_point = Math.Max(0, h2chip_point - chipvalue);
            h2chip_text.text = h2chip_point.ToString();
            h2chip.SetActive(h2chip_point != 0);
            h3chip_point = Math.Max(0, h3chip_point - chipvalue);
            h3chip_text.text = h3chip_point.ToString();
            h3chip.SetActive(h3chip_point != 0);
            h4chip_point = Math.Max(0, h4chip_point - chipvalue);
            h4chip_text.text = h4chip_point.ToString();
            h4chip.SetActive(h4chip_point != 0);
            h5chip_point = Math.Max(0, h5chip_point - chipvalue);
            h5chip_text.text = h5chip_point.ToString();
            h5chip.SetActive(h5chip_point != 0);
            h6chip_point = Math.Max(0, h6chip_point - chipvalue);
            h6chip_text.text = h6chip_point.ToString();
            h6chip.SetActive(h6chip_point != 0);
            h7chip_point = Math.Max(0, h7chip_point - chipvalue);
            h7chip_text.text = h7chip_point.ToString();
            h7chip.SetActive(h7chip_point != 0);
            h8chip_point = Math.Max(0, h8chip_point - chipvalue);
            h8chip_text.text = h8chip_point.ToString();
            h8chip.SetActive(h8chip_point != 0);
            h9chip_point = Math.Max(0, h9chip_point - chipvalue);
            h9chip_text.text = h9chip_point.ToString();
            h9chip.SetActive(h9chip_point != 0);
            h10chip_point = Math.Max(0, h10chip_point - chipvalue);
            h10chip_text.text = h10chip_point.ToString();
            h10chip.SetActive(h10chip_point != 0);
            h11chip_point = Math.Max(0, h11chip_point - chipvalue);
            h11chip_text.text = h11chip_point.ToString();
            h11chip.SetActive(h11chip_point != 0);
            h12chip_point = Math.Max(0, h12chip_point - chipvalue);
            h12chip_text.text = h12chip_point.ToString();
            h12chip.SetActive(h12chip_point != 0);
            h13chip_point = Math.Max(0, h13chip_point - chipvalue);
            h13chip_text.text = h13chip_point.ToString();
            h13chip.SetActive(h13chip_point != 0);
            updateTicketPrice();
        }
    }

    /// <summary>
    /// Clears the board, shuffles the 52 left-click handlers and calls a number of distinct
    /// handlers from the shuffled list, so each chosen card gets one chip of chipvalue. Only
    /// columns of 2, 4, 8, 10 and 12 place stakes; any other value leaves the board cleared.
    /// </summary>
    public void CallRandomFunctions(int columns)
    {
        // Clearing first makes the random picks replace the earlier stakes instead of adding to
        // them.
        Clear();
        // Create an array of methods you want to call
        System.Action[] methodsToCall = {

           S1CardClick,
            S2CardClick,
            S3CardClick,
            S4CardClick,
            S5CardClick,
            S6CardClick,
            S7CardClick,
            S8CardClick,
            S9CardClick,
            S10CardClick,
            S11CardClick,
            S12CardClick,
            S13CardClick,
            d1CardClick,
            d2CardClick,
            d3CardClick,
            d4CardClick,
            d5CardClick,
            d6CardClick,
            d7CardClick,
            d8CardClick,
            d9CardClick,
            d10CardClick,
            d11CardClick,
            d12CardClick,
            d13CardClick,
            c1CardClick,
            c2CardClick,
            c3CardClick,
            c4CardClick,
            c5CardClick,
            c6CardClick,
            c7CardClick,
            c8CardClick,
            c9CardClick,
            c10CardClick,
            c11CardClick,
            c12CardClick,
            c13CardClick,
            h1CardClick,
            h2CardClick,
            h3CardClick,
            h4CardClick,
            h5CardClick,
            h6CardClick,
            h7CardClick,
            h8CardClick,
            h9CardClick,
            h10CardClick,
            h11CardClick,
            h12CardClick,
            h13CardClick


        };

        // Shuffle the array to randomize the order of methods
        ShuffleArray(methodsToCall);
        // For example, columns 2 with the 10 chip stakes two random cards at 10 each, and the
        // price shows "$ 20".
        if (columns == 2)
        {
            methodsToCall[0].Invoke();
            methodsToCall[1].Invoke();

        }
        // Four distinct handlers from the shuffled list are called, so four different cards get
        // one chip each.
        if (columns == 4)
        {
            methodsToCall[0].Invoke();
            methodsToCall[1].Invoke();
            methodsToCall[2].Invoke();
            methodsToCall[4].Invoke();
        }
        // Eight handlers are called, each with its own recompute of the price.
        if (columns == 8)
        {
            methodsToCall[0].Invoke();
            methodsToCall[1].Invoke();
            methodsToCall[2].Invoke();
            methodsToCall[3].Invoke();
            methodsToCall[4].Invoke();
            methodsToCall[5].Invoke();
            methodsToCall[6].Invoke();
            methodsToCall[7].Invoke();
        }
        if (columns == 10)
        {
            methodsToCall[0].Invoke();
            methodsToCall[1].Invoke();
            methodsToCall[2].Invoke();
            methodsToCall[3].Invoke();
            methodsToCall[4].Invoke();
            methodsToCall[5].Invoke();
            methodsToCall[6].Invoke();
            methodsToCall[7].Invoke();
            methodsToCall[8].Invoke();
            methodsToCall[9].Invoke();
        }
        if (columns == 12)
        {
            methodsToCall[0].Invoke();
            methodsToCall[1].Invoke();
            methodsToCall[2].Invoke();
            methodsToCall[3].Invoke();
            methodsToCall[4].Invoke();
            methodsToCall[5].Invoke();
            methodsToCall[6].Invoke();
            methodsToCall[7].Invoke();
            methodsToCall[8].Invoke();
            methodsToCall[9].Invoke();
            methodsToCall[10].Invoke();
            methodsToCall[11].Invoke();
        }
    }

    /// <summary>
    /// Shuffles the array in place by swapping each position from the end with a random position at
    /// or below it.
    /// </summary>
    private void ShuffleArray<T>(T[] array)
    {
        // Fisher-Yates shuffle algorithm
        for (int i = array.Length - 1; i > 0; i--)
        {
            // Random.Range with int arguments excludes the upper bound, so i + 1 lets the element
            // stay where it is. For an array of 52, the first draw picks from 0 to 51.
            int randomIndex = UnityEngine.Random.Range(0, i + 1);
            // Swaps through a temporary so that neither element is lost.
            T temp = array[i];
            array[i] = array[randomIndex];
            array[randomIndex] = temp;
        }
    }
}
