/*
 * Runs a timed card-wheel round screen in Unity. On wake it starts four web requests that fetch
 * the current round, the latest results, the balance and a result value, and it fills the UI and
 * PlayerPrefs from their JSON replies. GetDetails loads the seconds left into cntdnw and turns on
 * timercheck. Update then counts down each frame, shows mm:ss, and opens and closes the
 * last-chance and result prompts at fixed seconds. At 00:00 it hides the round panels, clears the
 * bet controller and starts WaitandStartSpin, which refetches the round and then runs
 * GetResultList, whose reply spins the wheel and redraws the eight recent-result slots before a
 * balance refresh.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Networking;
using SimpleJSON;
using System;
using System.Net;
using EasyUI.PickerWheelUI;
using System.Globalization;
using Random = UnityEngine.Random;
using UnityEngine.Audio;
public class init16card : MonoBehaviour
{
    [SerializeField]
    private PickerWheel pickerWheel;
    /// <summary>
    /// Passed to pickerWheel.Spin as its duration argument. Awake sets it to 1, so the spin from
    /// the first GetResultList on load uses 1, and WaitandStartSpin raises it to 5 for spins at the
    /// end of a round.
    /// </summary>
    public int spinduration = 1;
    /// <summary>
    /// Seconds left in the round. It holds 120 only until the first successful GetDetails reply
    /// overwrites it with the server's "timeleft".
    /// </summary>
    private float cntdnw = 120f;
    /// <summary>
    /// Length of the short loading countdown shown in loadtimer. Update sets it back to 6 each time
    /// it runs out, ready for the next round.
    /// </summary>
    private float loadcntdnw = 6f;
    public Button BetBtn;
    /// <summary>
    /// Filled by GetDetails and copied into livedrawtime when the countdown hits zero, so the label
    /// shows the draw time fetched during the round that just ended.
    /// </summary>
    public string drawtimelive;
    public bool nobid_check;
    public bool fewtimeleft_check;
    public Text username, balance, timer, gameid, wonText, loadtimer, livedrawtime, resultText, alertwontext, boxwontext;
    public GameObject alertwaitwindow, waitcanvas, timercanvas, gameidcanvas, resultcanvas, NoInternetWindow, Wheel, HistoryWindow, LoadingWindoww, Arrow, ResultShowText;
    public Image r1, r2, r3, r4, r5, r6, r7, r8;
    public Sprite s1, s2, s3, s4, s5, s6, s7, s8, s9, s10, s11, s12, s13, s14, s15, s16;
    public Text t1, t2, t3, t4, t5, t6, t7, t8, Clock;
    public Text nextdraw, x1, x2, x3, x4, x5, x6, x7, x8;
    public Sprite cardname;
    public string g_id16;
    public string mm, ss;
    private System.DateTime dateTime;
    public AudioSource alertsound, backgroundsound, fewtime, no_bid, clicksound;
    public GameObject LastChanceWindow;
    /// <summary>
    /// Written by both GetDetails and GetLastResult, so it holds the "result" of whichever
    /// successful reply arrived last.
    /// </summary>
    private int sendresult;
    /// <summary>
    /// Gates the main countdown in Update. Each successful GetDetails sets it true, and it is
    /// cleared at 00:00 so the zero branch runs once per round.
    /// </summary>
    private bool timercheck;
    /// <summary>
    /// Gates the loading countdown. WaitandStartSpin sets it and Update clears it when loadcntdnw
    /// reaches zero.
    /// </summary>
    private bool loadtimercheck;
    void Start()
    {
    }
    /// <summary>
    /// Cached PlayerPrefs values fill the name and balance at once, before any reply. The four
    /// coroutines run concurrently and may finish in any order.
    /// </summary>
    void Awake()
    {
        loadcntdnw = 6f;
        spinduration = 1;
        username.text = PlayerPrefs.GetString("uname", "");
        balance.text = "Point: " + PlayerPrefs.GetString("balance", "");
        StartCoroutine(GetDetails());
        StartCoroutine(GetResultList());
        StartCoroutine(GetBalance());
        StartCoroutine(GetLastResult());
    }
    public void UpdateBalance()
    {
        StartCoroutine(GetBalance());
    }
    public static System.DateTime UnixTimeStampToDateTime(long unixTimeStamp)
    {
        System.DateTime dateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
        dateTime = dateTime.AddSeconds(unixTimeStamp);
        return dateTime;
    }
    public void Openhistory()
    {
        HistoryWindow.SetActive(true);
    }
    /// <summary>
    /// Runs every frame and drives two countdowns, the clock label and the timed prompts of the
    /// round.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            clicksound.Play();
        }
        if (Input.GetMouseButtonDown(1))
        {
            clicksound.Play();
        }
        if (loadtimercheck)
        {
            loadcntdnw = loadcntdnw - Time.deltaTime;
            // The label always puts "0" before the seconds, which reads correctly because
            // loadcntdnw starts at 6. For example, 4.7 left shows "00:04".
            loadtimer.text = "00" + ":" + "0" + Mathf.FloorToInt(loadcntdnw % 60).ToString();
            if (loadcntdnw <= 0)
            {
                loadtimercheck = false;
                loadtimer.text = "00:00";
                loadcntdnw = 6f;
            }
        }
        // Local time formatted with the invariant culture in 12-hour form with an AM/PM marker, so
        // it looks the same on every device locale.
        Clock.text = System.DateTime.Now.ToString("dd/MM/yy \n hh:mm:ss:tt", CultureInfo.InvariantCulture);
        if (timercheck)
        {
            // The subtraction stops once the value is no longer positive, but a final frame can
            // take it slightly below zero.
            if (cntdnw > 0)
                cntdnw = cntdnw - Time.deltaTime;
            // Both parts are whole numbers. For example, 75.4 seconds gives min 1 and sec 15,
            // shown as "01:15".
            float min = Mathf.FloorToInt(cntdnw / 60);
            float sec = Mathf.FloorToInt(cntdnw % 60);
            if (min < 10)
            {
                mm = "0" + min.ToString();
            }
            else
            {
                mm = min.ToString();
            }
            if (sec < 10)
            {
                ss = "0" + Mathf.RoundToInt(sec).ToString();
            }
            else
            {
                ss = Mathf.RoundToInt(sec).ToString();
            }
            timer.text = mm + ":" + ss;
            // This is true for the first frame where fewer than one second remains, for example at
            // 0.6. Clearing timercheck below keeps it from running again until GetDetails restarts
            // the countdown.
            if (min == 0 && sec == 0)
            {
                BetBtn.interactable = true;
                livedrawtime.text = drawtimelive;
                HistoryWindow.SetActive(false);
                timercanvas.SetActive(false);
                gameidcanvas.SetActive(false);
                resultcanvas.SetActive(false);
                StartCoroutine(WaitandStartSpin());
                timercheck = false;
                // FindObjectOfType returns the first active Card16ButtonController, whose Clear
                // runs for the new round.
                var api = FindObjectOfType<Card16ButtonController>();
                api.Clear();
            }
            // The condition holds on every frame of that second, so the isPlaying check keeps the
            // warning sound from restarting. GetDetails refetches the round so cntdnw is set again
            // from the server's timeleft.
            if (min == 0 && sec == 30)
            {
                StartCoroutine(GetDetails());
                if (!fewtime.isPlaying) fewtime.Play();
                LastChanceWindow.SetActive(true);
            }
            if (min == 0 && sec == 28)
            {
                LastChanceWindow.SetActive(false);
            }
            // Betting is turned off 11 seconds before the draw and turned back on at zero.
            if (min == 0 && sec == 11)
            {
                BetBtn.interactable = false;
                LastChanceWindow.SetActive(false);
                if (!no_bid.isPlaying) no_bid.Play();
                ResultShowText.SetActive(true);
            }
            if (min == 0 && sec == 9)
            {
                ResultShowText.SetActive(false);
            }
        }
    }
    public void initWheel()
    {
    }
    /// <summary>
    /// Sends the same gameid request as GetDetails but keeps only the result and the ratio, which
    /// it stores under "1ratio". It leaves the scene and the timer untouched.
    /// </summary>
    IEnumerator GetLastResult()
    {
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        string url = StaticStrings.baseURL + "16cardapi.php?method=gameid&uname=" + PlayerPrefs.GetString("uname");
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            yield return www.Send();
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                Debug.Log(www.downloadHandler.text);
                byte[] results = www.downloadHandler.data;
                JSONNode propertyInfo = JSON.Parse(www.downloadHandler.text);
                // Only a reply whose message is "success" changes state. Errors and other replies
                // are just logged.
                if (propertyInfo["message"] == "success")
                {
                    sendresult = propertyInfo["result"];
                    PlayerPrefs.SetInt("1ratio", propertyInfo["ratio"]);

                }
            }
        }
    }
    /// <summary>
    /// A network or HTTP error sends the player back to the Menu scene. A success stores the round
    /// data and restarts the countdown. Any other message only hides the loading window.
    /// </summary>
    IEnumerator GetDetails()
    {
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        string url = StaticStrings.baseURL + "16cardapi.php?method=gameid&uname=" + PlayerPrefs.GetString("uname");
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            yield return www.Send();
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
                SceneManager.LoadScene("Menu");
            }
            else
            {
                Debug.Log(www.downloadHandler.text);
                byte[] results = www.downloadHandler.data;
                JSONNode propertyInfo = JSON.Parse(www.downloadHandler.text);
                if (propertyInfo["message"] == "success")
                {

                    PlayerPrefs.SetInt("16result", propertyInfo["result"]);
                    sendresult = propertyInfo["result"];
                    PlayerPrefs.SetInt("16ratio", propertyInfo["ratio"]);

                    PlayerPrefs.SetString("gameid", propertyInfo["gameid"]);
                    PlayerPrefs.SetInt("gameid", propertyInfo["gameid"]);
                    PlayerPrefs.SetString("last_won", propertyInfo["won"]);
                    gameid.text = propertyInfo["gameid"];
                    // Replacing the countdown and setting timercheck is how a new round begins
                    // after Update stopped the old one at 00:00.
                    cntdnw = propertyInfo["timeleft"];
                    timercheck = true;
                    g_id16 = propertyInfo["gameid"];
                    // The gameid is read as Unix seconds and shown as local 12-hour time.
                    // int.Parse throws if the gameid is not an integer, which ends the coroutine
                    // after the fields above have already been stored.
                    nextdraw.text = "Next Draw:\n" + UnixTimeStampToDateTime(int.Parse(propertyInfo["gameid"])).ToLocalTime().ToString("hh:mm:tt");
                    drawtimelive = "Draw Time\n" + UnixTimeStampToDateTime(int.Parse(propertyInfo["gameid"])).ToLocalTime().ToString("hh:mm:tt");
                }
                else
                {
                    LoadingWindoww.SetActive(false);
                }
            }
        }
    }
    public void GetResultUpdate()
    {
    }
    /// <summary>
    /// The first call on a device only sets the persistent "Show" flag, and every later call asks
    /// for the last win. In both cases it restores the panels that were hidden at 00:00.
    /// </summary>
    public void VisResult()
    {
        Debug.Log("VisResult Called");
        if (PlayerPrefs.GetInt("Show") == 1)
        {
            LastWin();
        }
        else
        {
            PlayerPrefs.SetInt("Show", 1);
        }
        timercanvas.SetActive(true);
        gameidcanvas.SetActive(true);
        resultcanvas.SetActive(true);
        ResultShowText.SetActive(false);
        LoadingWindoww.SetActive(false);

    }
    public void GetDetailsNow()
    {
        StartCoroutine(GetDetails());
    }
    /// <summary>
    /// Sets the longer spin before GetResultList starts the wheel. GetDetails fetches the next
    /// round while the wheel spins. The half-second wait delays the six-second loading countdown.
    /// </summary>
    IEnumerator WaitandStartSpin()
    {
        spinduration = 5;
        StartCoroutine(GetDetails());
        yield return new WaitForSeconds(.5f);
        loadtimercheck = true;
        try
        {
            StartCoroutine(GetResultList());
        }
        catch { }

    }
    /// <summary>
    /// "r1" is the latest result and drives the spin. r1–r8, t1–t8 and x1–x8 fill the eight history
    /// slots with a sprite, a text and a multiplier.
    /// </summary>
    IEnumerator GetResultList()
    {
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        string url = StaticStrings.baseURL + "16cardapi.php?method=getresult";
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            yield return www.Send();
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                Debug.Log(www.downloadHandler.text);
                byte[] results = www.downloadHandler.data;
                JSONNode propertyInfo = JSON.Parse(www.downloadHandler.text);
                if (propertyInfo["message"] == "success")
                {
                    int Result = propertyInfo["r1"];
                    int Multiplier = propertyInfo["x1"];
                    int Card = 1;
                    int Value = 1;

                    Debug.Log("Result" + Result.ToString());
                    // Splits 1–16 into a suit group and a value. For example, Result 8 gives Card
                    // 3 and Value 2, Result 11 gives Card 5 and Value 2, and Result 14 gives Card
                    // 2 and Value 4. Any other number keeps Card 1 and Value 1.
                    if (Result >= 1 && Result <= 3)
                    {
                        Card = 1;
                        Value = Result;
                    }
                    else if (Result >= 4 && Result <= 6)
                    {
                        Card = 2;
                        Value = Result - 3;
                    }
                    else if (Result >= 7 && Result <= 9)
                    {
                        Card = 3;
                        Value = Result - 6;
                    }
                    else if (Result >= 10 && Result <= 12)
                    {
                        Card = 5;
                        Value = Result - 9;
                    }
                    else if (Result == 13)
                    {
                        Card = 1;
                        Value = 4;
                    }
                    else if (Result == 14)
                    {
                        Card = 2;
                        Value = 4;
                    }
                    else if (Result == 15)
                    {
                        Card = 3;
                        Value = 4;
                    }
                    else if (Result == 16)
                    {
                        Card = 5;
                        Value = 4;
                    }
                    Debug.Log("Card" + Card.ToString());
                    // The wheel gets the value, the multiplier from "x1", the group, the duration
                    // set by the caller and the raw result.
                    pickerWheel.Spin(Value, Multiplier, Card, spinduration, Result);
                    r1.sprite = GetCards(propertyInfo["r1"]);
                    r2.sprite = GetCards(propertyInfo["r2"]);
                    r3.sprite = GetCards(propertyInfo["r3"]);
                    r4.sprite = GetCards(propertyInfo["r4"]);
                    r5.sprite = GetCards(propertyInfo["r5"]);
                    r6.sprite = GetCards(propertyInfo["r6"]);
                    r7.sprite = GetCards(propertyInfo["r7"]);
                    r8.sprite = GetCards(propertyInfo["r8"]);
                    t1.text = propertyInfo["t1"];
                    t2.text = propertyInfo["t2"];
                    t3.text = propertyInfo["t3"];
                    t4.text = propertyInfo["t4"];
                    t5.text = propertyInfo["t5"];
                    t6.text = propertyInfo["t6"];
                    t7.text = propertyInfo["t7"];
                    t8.text = propertyInfo["t8"];
                    // A multiplier of 1 leaves the label blank. For example, a value of 2 shows "2
                    // X".
                    if (propertyInfo["x1"] != 1)
                    {
                        x1.text = propertyInfo["x1"] + " X";
                    }
                    else
                    {
                        x1.text = "";
                    }
                    if (propertyInfo["x2"] != 1)
                    {
                        x2.text = propertyInfo["x2"] + " X";
                    }
                    else
                    {
                        x2.text = "";
                    }
                    if (propertyInfo["x3"] != 1)
                    {
                        x3.text = propertyInfo["x3"] + " X";
                    }
                    else
                    {
                        x3.text = "";
                    }
                    if (propertyInfo["x4"] != 1)
                    {
                        x4.text = propertyInfo["x4"] + " X";
                    }
                    else
                    {
                        x4.text = "";
                    }

                    if (propertyInfo["x5"] != 1)
                    {
                        x5.text = propertyInfo["x5"] + " X";
                    }
                    else
                    {
                        x5.text = "";
                    }

                    if (propertyInfo["x6"] != 1)
                    {
                        x6.text = propertyInfo["x6"] + " X";
                    }
                    else
                    {
                        x6.text = "";
                    }

                    if (propertyInfo["x7"] != 1)
                    {
                        x7.text = propertyInfo["x7"] + " X";
                    }
                    else
                    {
                        x7.text = "";
                    }

                    if (propertyInfo["x8"] != 1)
                    {
                        x8.text = propertyInfo["x8"] + " X";
                    }
                    else
                    {
                        x8.text = "";
                    }

                }

            }
        }
        // Placed outside the using block, so the balance refresh runs after failed replies as well
        // as successful ones.
        StartCoroutine(GetBalance());
    }
    /// <summary>
    /// Turns 1–52 into a rank and suit code in blocks of 13. For example, 27 gives Card 3 and Val
    /// 1, which is "AC", and 52 gives "KH". Numbers below 1 or above 52 fall into the last branch,
    /// so 60 gives "21H".
    /// </summary>
    public string GetNewCards(int result)
    {
        int Card, Val;
        string carddraw = "";
        if (result >= 1 && result <= 13)
        {
            Card = 1;
            Val = result;
        }
        else if (result >= 14 && result <= 26)
        {
            Card = 2;
            Val = result - 13;
        }
        else if (result >= 27 && result <= 39)
        {
            Card = 3;
            Val = result - 26;
        }
        else
        {
            Card = 4;
            Val = result - 39;
        }
        switch (Val)
        {
            case 1:
                carddraw = carddraw + "A";
                break;
            case 11:
                carddraw = carddraw + "J";
                break;
            case 12:
                carddraw = carddraw + "Q";
                break;
            case 13:
                carddraw = carddraw + "K";
                break;
            default:
                carddraw = carddraw + Val.ToString();
                break;

        }
        switch (Card)
        {
            case 1:
                carddraw = carddraw + "S";
                break;
            case 2:
                carddraw = carddraw + "D";
                break;
            case 3:
                carddraw = carddraw + "C";
                break;
            case 4:
                carddraw = carddraw + "H";
                break;


        }
        return carddraw;
    }
    /// <summary>
    /// Returns sprite s1–s16 for numbers 1–16. Because the result is kept in the cardname field,
    /// any other number returns the field's current value, which is usually the sprite returned
    /// last.
    /// </summary>
    public Sprite GetCards(int cardno)
    {


        if (cardno == 1)
        {
            cardname = s1;
        }
        if (cardno == 2)
        {
            cardname = s2;
        }
        if (cardno == 3)
        {
            cardname = s3;
        }
        if (cardno == 4)
        {
            cardname = s4;
        }
        if (cardno == 5)
        {
            cardname = s5;
        }
        if (cardno == 6)
        {
            cardname = s6;
        }
        if (cardno == 7)
        {
            cardname = s7;
        }
        if (cardno == 8)
        {
            cardname = s8;
        }
        if (cardno == 9)
        {
            cardname = s9;
        }
        if (cardno == 10)
        {
            cardname = s10;
        }
        if (cardno == 11)
        {
            cardname = s11;
        }
        if (cardno == 12)
        {
            cardname = s12;
        }
        if (cardno == 13)
        {
            cardname = s13;
        }
        if (cardno == 14)
        {
            cardname = s14;
        }
        if (cardno == 15)
        {
            cardname = s15;
        }
        if (cardno == 16)
        {
            cardname = s16;
        }

        return cardname;
    }
    /// <summary>
    /// Stores the balance both as a string for display and as an int, along with the ticket number.
    /// The label is then rebuilt from the stored string.
    /// </summary>
    public IEnumerator GetBalance()
    {
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        string url = StaticStrings.baseURL + "16cardapi.php?method=getbalance&uname=" + PlayerPrefs.GetString("uname");
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            yield return www.Send();
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                Debug.Log(www.downloadHandler.text);
                byte[] results = www.downloadHandler.data;
                JSONNode propertyInfo = JSON.Parse(www.downloadHandler.text);
                if (propertyInfo["message"] == "success")
                {
                    Debug.Log(propertyInfo["balance"]);
                    PlayerPrefs.SetString("balance", propertyInfo["balance"]);

                    PlayerPrefs.SetInt("balanceint", propertyInfo["balance"]);
                    PlayerPrefs.SetString("ticketno", propertyInfo["ticketno"]);
                    balance.text = "Point: " + PlayerPrefs.GetString("balance");
                }
            }
        }
    }
    /// <summary>
    /// SceneManager.LoadScene finishes loading at the end of the frame, so the next line still runs
    /// on this scene's window.
    /// </summary>
    public void gotoMenu()
    {
        SceneManager.LoadScene("Menu");
        HistoryWindow.SetActive(false);
    }
    /// <summary>
    /// A true argument toggles the background music. A false argument does nothing.
    /// </summary>
    public void SoundControll(bool a)
    {
        if (a)
        {
            if (backgroundsound.isPlaying)
            {
                backgroundsound.Stop();
            }
            else
            {
                backgroundsound.Play();
            }
        }
    }
    /// <summary>
    /// Uses the same grouping as GetResultList. 1–12 are J, Q, K for spades, diamonds, clubs and
    /// hearts in that order, and 13–16 are the aces. For example, 5 gives "QD". Any other number
    /// returns an empty string.
    /// </summary>
    public string getCard(int a)
    {
        Debug.Log("Get Card Res " + a.ToString());
        string cardtosend = "";
        if (a == 1)
        {
            cardtosend = "JS";
        }
        if (a == 2)
        {
            cardtosend = "QS";
        }
        if (a == 3)
        {
            cardtosend = "KS";
        }
        if (a == 4)
        {
            cardtosend = "JD";
        }
        if (a == 5)
        {
            cardtosend = "QD";
        }
        if (a == 6)
        {
            cardtosend = "KD";
        }
        if (a == 7)
        {
            cardtosend = "JC";
        }
        if (a == 8)
        {
            cardtosend = "QC";
        }
        if (a == 9)
        {
            cardtosend = "KC";
        }
        if (a == 10)
        {
            cardtosend = "JH";
        }
        if (a == 11)
        {
            cardtosend = "QH";
        }
        if (a == 12)
        {
            cardtosend = "KH";
        }
        if (a == 13)
        {
            cardtosend = "AS";
        }
        if (a == 14)
        {
            cardtosend = "AD";
        }
        if (a == 15)
        {
            cardtosend = "AC";
        }
        if (a == 16)
        {
            cardtosend = "AH";
        }
        return cardtosend;
    }
    public void LastWin()
    {
        StartCoroutine(GetWonAmount());
    }
    /// <summary>
    /// Asks for the amount won in the round g_id16 holds at call time. A nonzero win shows the
    /// alert, and any server reply restores the round panels. After one second the alert and
    /// loading window close. On a network error the panels and loading window are left as they
    /// were.
    /// </summary>
    IEnumerator GetWonAmount()
    {
        Debug.Log("last Won called");
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        string url = StaticStrings.baseURL + "16cardapi.php?method=lastwon&uname=" + PlayerPrefs.GetString("uname") + "&gid=" + g_id16;
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            yield return www.Send();
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                Debug.Log(www.downloadHandler.text);
                byte[] results = www.downloadHandler.data;
                JSONNode propertyInfo = JSON.Parse(www.downloadHandler.text);
                if (propertyInfo["message"] == "success")
                {
                    // Compares the JSON value with 0, so a missing "won" field and a win of zero
                    // both skip the alert.
                    if (propertyInfo["won"] != 0)
                    {
                        alertwontext.color = Color.green;
                        alertwontext.text = "You Won " + propertyInfo["won"];
                        boxwontext.text = "WON:" + propertyInfo["won"];
                        alertwaitwindow.SetActive(true);
                    }
                    timercanvas.SetActive(true);
                    gameidcanvas.SetActive(true);
                    resultcanvas.SetActive(true);
                }
                else
                {
                    timercanvas.SetActive(true);
                    gameidcanvas.SetActive(true);
                    resultcanvas.SetActive(true);
                }
                yield return new WaitForSeconds(1f);
                alertwaitwindow.SetActive(false);
                LoadingWindoww.SetActive(false);
            }
        }
    }
}
