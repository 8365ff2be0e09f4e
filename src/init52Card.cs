/*
 * Runs a timed 52-card draw screen in a Unity scene. It polls a web API for the current game,
 * counts down to the draw, spins the picker wheel and fills a board of sixteen recent results,
 * then refreshes the player's balance. Awake starts four requests at once. Each successful
 * GetDetails sets cntdnw and timercheck, which Update reads every frame. When the count reaches
 * zero, Update runs WaitandStartSpin, which asks for the next game's details, waits three seconds,
 * then calls GetResultList, which ends by calling GetBalance. Results are integers read in blocks
 * of thirteen, so 1–13, 14–26 and 27–39 are three suits and every other value falls into the
 * fourth.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using SimpleJSON;
using System.Text;
using System.Threading;
using EasyUI.PickerWheelUI;
using DG.Tweening;

public class init52Card : MonoBehaviour
{
    /// <summary>
    /// Wheel that GetResultList spins with the newest result's rank, its multiplier, a suit code,
    /// spinduration and the raw result value.
    /// </summary>
    [SerializeField] private PickerWheel pickerWheel;

   
    public Button BetBtn;
    /// <summary>
    /// Draw-time text built by GetDetails. Update copies it into livedrawtime when the countdown
    /// ends, so the label changes at the draw and not when the next game is fetched.
    /// </summary>
    public string drawtimelive;
    public bool nobid_check;
    public bool fewtimeleft_check;
    public Text username;
    public Text balance, timer, gameid, alertwinText, wonText,loadtimer,resultText,boxwintext;
    public GameObject  LOADINGcHECKTIME,WonAlertWindow, waitcanvas, timercanvas, gameidcanvas, resultcanvas,NoInternetWindow,Wheel,HistoryWindow,LoadingWindoww,Arrow,ResultShowText;
    /// <summary>
    /// The r, v, t and x fields form sixteen rows with the same index. GetResultList gives each row
    /// the suit sprite of result rN, the rank label of rN, the server's tN text and the xN
    /// multiplier label.
    /// </summary>
    public Image r1, r2, r3, r4, r5, r6, r7, r8, r9, r10, r11, r12, r13, r14, r15, r16;
    /// <summary>
    /// GetCards picks one of s1–s4 by result block and also stores its choice in cardname, so
    /// cardname always holds the last sprite looked up.
    /// </summary>
    public Sprite s1, s2, s3, s4, cardname;
    public Text t1, t2, t3, t4, t5, t6, t7, t8, t9, t10, t11, t12, t13, t14, t15, t16;
    public Text Clock, nextdraw, livedrawtime;
    public Text x1, x2, x3, x4, x5, x6, x7, x8, x9, x10, x11, x12, x13, x14, x15, x16;
    public Text v1, v2, v3, v4, v5, v6, v7, v8, v9, v10, v11, v12, v13, v14, v15, v16;

    /// <summary>
    /// Seconds left until the draw. The 120 applies only until a GetDetails call succeeds and
    /// replaces it. Update counts it down only while timercheck is set.
    /// </summary>
    private float cntdnw = 120f;
    /// <summary>
    /// Short countdown shown in loadtimer after each draw. Update resets it to 6 each time it runs
    /// out.
    /// </summary>
    private float loadcntdnw = 6f;
    public string g_id;
    public string mm, ss;
    [SerializeField] private Animator WheelAni;

    public GameObject LastChanceWindow;
    public int lastResultint;
    /// <summary>
    /// Latest result value from the gameid request, written by both GetLastResult and GetDetails.
    /// </summary>
    private int sendresult;

    DateTime dateTime;
    int tl;
    /// <summary>
    /// Spin length passed to the wheel. It is 1 at start-up, so the spin from Awake's GetResultList
    /// is short. WaitandStartSpin raises it to 5 for every spin after the first draw.
    /// </summary>
    int spinduration;
    /// <summary>
    /// Main countdown gate. Only a successful GetDetails sets it, and Update clears it when the
    /// count hits zero.
    /// </summary>
    bool timercheck;
    bool loadtimercheck;
    public AudioSource alertsound, backgroundsound, fewtime, no_bid, clicksound;

    void Start()
    {
    }
    /// <summary>
    /// Shows the cached name and balance first, so the labels are filled before any reply arrives.
    /// The four coroutines run side by side and can finish in any order. The GetResultList started
    /// here spins the wheel once with spinduration 1 to show the last result.
    /// </summary>
    private void Awake()
    {
        spinduration = 1;
        loadcntdnw = 6;
        username.text = PlayerPrefs.GetString("uname", "");
        balance.text = "Point: " + PlayerPrefs.GetString("balance", "");
        StartCoroutine(GetDetails());

        StartCoroutine(GetResultList());
        StartCoroutine(GetBalance());
        StartCoroutine(GetLastResult());
    }

    /// <summary>
    /// Adds the given seconds to the Unix epoch in UTC. GetDetails treats the game id as such a
    /// timestamp; for example, 90 gives the epoch plus one minute thirty seconds.
    /// </summary>
    public static DateTime UnixTimeStampToDateTime(long unixTimeStamp)
    {
        System.DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
        dtDateTime = dtDateTime.AddSeconds(unixTimeStamp);
        return dtDateTime;
    }

    public void Openhistory()
    {
        HistoryWindow.SetActive(true);
    }

    void Update()
    {
        // Any left or right mouse press plays the click sound, whatever was clicked.
        if (Input.GetMouseButtonDown(0))
        {
            clicksound.Play();
        }
        if (Input.GetMouseButtonDown(1))
        {
            clicksound.Play();
        }
        #region loadtimer
        // The label assumes one digit. For example, loadcntdnw 4.3 shows "00:04". At zero it shows
        // "00:00", resets to 6 and stays idle until WaitandStartSpin sets the flag again.
        if (loadtimercheck)
        {
            loadcntdnw -= Time.deltaTime;
            loadtimer.text = "00:0" + Mathf.FloorToInt(loadcntdnw % 60).ToString();
            if (loadcntdnw <= 0)
            {
                loadtimercheck = false;
                loadtimer.text = "00:00";
                loadcntdnw = 6;
            }
        }
        #endregion

        // Local wall-clock time in 12-hour form with AM/PM, refreshed every frame with or without
        // a countdown.
        Clock.text = DateTime.Now.ToString("dd/MM/yy \n hh:mm:ss:tt", CultureInfo.InvariantCulture);
        #region Timer

        if (timercheck == true)
        {
            // Counting stops once the value is no longer positive. Only the last frame can take it
            // slightly below zero before the check below ends the round.
            if (cntdnw > 0)
            {
                cntdnw -= Time.deltaTime;
            }

            // Both parts are floored, so for example cntdnw 75.4 gives minutes 1 and seconds 15,
            // shown as "01:15". Rounding seconds below changes nothing because they are already
            // whole.
            float minutes = Mathf.FloorToInt(cntdnw / 60);
            float seconds = Mathf.FloorToInt(cntdnw % 60);
            if (minutes < 10)
            {
                mm = "0" + minutes.ToString();
            }
            else
            {
                mm = minutes.ToString();
            }
            if (seconds < 10)
            {
                ss = "0" + (Mathf.RoundToInt(seconds)).ToString();
            }
            else
            {
                ss = (Mathf.RoundToInt(seconds)).ToString();
            }
            timer.text = mm + ":" + ss;
            // This fires once, when the countdown runs out at the draw, because timercheck is
            // cleared below. The next countdown starts only when the GetDetails call inside
            // WaitandStartSpin succeeds and sets timercheck again.
            if (cntdnw <= 0)
            {
                // Turns betting back on after the lock set at eleven seconds. It also hides the
                // round panels until VisResult or GetWonAmount shows them again.
                BetBtn.interactable = true;
                livedrawtime.text = drawtimelive;
                HistoryWindow.SetActive(false);
                timercanvas.SetActive(false);
                gameidcanvas.SetActive(false);
                resultcanvas.SetActive(false);
                // StartCoroutine runs WaitandStartSpin up to its first wait at once. GetDetails
                // sets timercheck only when its reply arrives in a later frame, so clearing the
                // flag on the next line does not cancel the new round.
                StartCoroutine(WaitandStartSpin());
                timercheck = false;
                // FindObjectOfType returns the first active card52buttoncon in the scene. If none
                // exists, calling Clear on the null result throws after the round state above has
                // already changed.
                FindObjectOfType<card52buttoncon>().Clear();
            }
            // These checks compare whole seconds, so each one stays true for every frame of that
            // second. The window and GetDetails request fire again on each frame while the second
            // lasts; the sound starts only when it is not already playing.
            if (minutes == 0 && seconds == 30)
            {
                if (!fewtime.isPlaying) fewtime.Play();
                LastChanceWindow.SetActive(true);
                StartCoroutine(GetDetails());
            }
            // Closes the last-chance window two seconds after it opened.
            if (minutes == 0 && seconds == 28)
            {
                LastChanceWindow.SetActive(false);
            }
            // Betting is locked for the last eleven seconds of the local count. The button stays
            // disabled until the count reaches zero.
            if (minutes == 0 && seconds == 11)
            {
                BetBtn.interactable = false;
                if (!no_bid.isPlaying) no_bid.Play();
                ResultShowText.SetActive(true);
            }
            if (minutes == 0 && seconds == 9)
            {
                ResultShowText.SetActive(false);
            }
        }
        #endregion
    }

    /// <summary>
    /// The first call on a device, while the stored Show flag is not 1, only sets the flag and
    /// skips the win lookup. Every later call runs LastWin. The flag is kept in PlayerPrefs, so it
    /// carries over between sessions. The panels are shown and the loading window hidden here at
    /// once, and GetWonAmount does the same again when its reply arrives.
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
    /// <summary>
    /// Public entry point that starts a fresh GetDetails request, which also restarts the countdown
    /// from the server's timeleft.
    /// </summary>
    public void GetDetailsNow()
    {
        StartCoroutine(GetDetails());

    }


    /// <summary>
    /// Same gameid request as GetDetails but lighter: a failure only logs, and success stores just
    /// the result and the ratio, the ratio under "52ratio" as an integer.
    /// </summary>
    private IEnumerator GetLastResult()
    {
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        string url = StaticStrings.baseURL + "52cardapi.php?method=gameid&uname=" + PlayerPrefs.GetString("uname");
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            yield return www.Send();
            if (www.isNetworkError || www.isHttpError)
            {

                Debug.Log("Failed to get last win amount");
            }
            else
            {
                Debug.Log(www.downloadHandler.text);
                JSONNode node = JSON.Parse(www.downloadHandler.text);
                if (node["message"] == "success")
                {

                    sendresult = (int)node["result"];
                    PlayerPrefs.SetInt("52ratio", (int)node["ratio"]);
                }
            }
        }
    }

    /// <summary>
    /// The request that sets up each round. On a network or HTTP error it leaves for the Menu
    /// scene. On success it stores result, game id and won in PlayerPrefs, restarts the countdown
    /// and writes the id and draw-time labels.
    /// </summary>
    private IEnumerator GetDetails()
    {
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        string url = StaticStrings.baseURL + "52cardapi.php?method=gameid&uname=" + PlayerPrefs.GetString("uname");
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
                JSONNode node = JSON.Parse(www.downloadHandler.text);
                if (node["message"] == "success")
                {
                    PlayerPrefs.SetInt("52result", (int)node["result"]);
                    sendresult = (int)node["result"];
                    PlayerPrefs.SetString("gameid", (string)node["gameid"]);
                    // The game id is written twice under the same key, first as a string and then
                    // as an int.
                    PlayerPrefs.SetInt("gameid", (int)node["gameid"]);
                    PlayerPrefs.SetString("last_won", (string)node["won"]);
                    // timeleft runs ten seconds past the draw, so the local countdown ends at the
                    // draw. For example, timeleft 120 gives cntdnw 110, shown as 01:50; a timeleft
                    // under 10 gives 0, so the spin starts at once.
                    cntdnw = Math.Max(0, (int)node["timeleft"] - 10);

                    // Setting the flag here is what restarts Update's countdown for the new game.
                    timercheck = true;
                    gameid.text = (string)node["gameid"];
                    g_id = (string)node["gameid"];
                    // The game id is parsed as Unix seconds and shown as a local time in hh:mm
                    // with AM/PM. A game id that is not all digits makes Int32.Parse throw, after
                    // the countdown has already been restarted.
                    nextdraw.text = "Next Draw:\n" + UnixTimeStampToDateTime(Int32.Parse((string)node["gameid"])).ToLocalTime().ToString("hh:mm:tt");
                    drawtimelive = "Draw Time\n" + UnixTimeStampToDateTime(Int32.Parse((string)node["gameid"])).ToLocalTime().ToString("hh:mm:tt");
                }
                else
                {
                    // A reply without "success" only hides the loading window, and the countdown
                    // state stays as it was.
                    LoadingWindoww.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Runs at each draw. It starts the next game's GetDetails at once, stops the alert sound,
    /// waits three seconds, then starts the load timer and fetches the results that spin the wheel.
    /// From the first draw on, every spin lasts 5 instead of 1.
    /// </summary>
    private IEnumerator WaitandStartSpin()
    {
        spinduration = 5;

        StartCoroutine(GetDetails());
        alertsound.Stop();
        yield return new WaitForSeconds(3);
        loadtimercheck = true;
        try
        {
            StartCoroutine(GetResultList());
        }
        catch
        {

        }
    }
    /// <summary>
    /// Reads the sixteen most recent results, with r1 as the one the wheel lands on. It fills every
    /// board row, and then, whether the request worked or not, calls GetBalance.
    /// </summary>
    private IEnumerator GetResultList()
    {
        Debug.Log("get Result Called");
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        string url = StaticStrings.baseURL + "52cardapi.php?method=getresult";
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
                JSONNode node = JSON.Parse(www.downloadHandler.text);
                if (node["message"] == "success")
                {

                    PlayerPrefs.SetInt("last_result", (int)node["r1"]);
                    int last_res = (int)node["r1"];
                    // This local ss hides the string field ss that Update uses for the timer text,
                    // so nothing here touches the timer.
                    int sp = 1, ss = 1;
                    // Splits r1 into a suit code and a rank within its block. For example, 30
                    // gives sp 3 and ss 4, and 45 gives sp 5 and ss 6. The codes are 1, 4, 3 and
                    // 5, passed to the wheel unchanged.
                    if (last_res >= 1 && last_res <= 13)
                    {
                        sp = 1;
                        ss = last_res;
                    }
                    else if (last_res >= 14 && last_res <= 26)
                    {
                        sp = 4;
                        ss = last_res - 13;
                    }
                    else if (last_res >= 27 && last_res <= 39)
                    {
                        sp = 3;
                        ss = last_res - 26;
                    }
                    else
                    {
                        sp = 5;
                        ss = last_res - 39;
                    }
                    // The wheel's multiplier comes from x1, the multiplier that belongs to result
                    // r1.
                    int multiplier = (int)node["x1"];
                    pickerWheel.Spin(ss,multiplier,sp,spinduration,last_res);
                    // GetCards takes the raw result, not the rank, and picks a sprite by block.
                    r1.sprite = GetCards((int)node["r1"]);
                    r2.sprite = GetCards((int)node["r2"]);
                    r3.sprite = GetCards((int)node["r3"]);
                    r4.sprite = GetCards((int)node["r4"]);
                    r5.sprite = GetCards((int)node["r5"]);
                    r6.sprite = GetCards((int)node["r6"]);
                    r7.sprite = GetCards((int)node["r7"]);
                    r8.sprite = GetCards((int)node["r8"]);
                    r9.sprite = GetCards((int)node["r9"]);
                    r10.sprite = GetCards((int)node["r10"]);
                    r11.sprite = GetCards((int)node["r11"]);
                    r12.sprite = GetCards((int)node["r12"]);
                    r13.sprite = GetCards((int)node["r13"]);
                    r14.sprite = GetCards((int)node["r14"]);
                    r15.sprite = GetCards((int)node["r15"]);
                    r16.sprite = GetCards((int)node["r16"]);



                    // GetNumber turns each raw result into a rank label such as "A", "7" or "Q".
                    v1.text = GetNumber((int)node["r1"]);
                    v2.text = GetNumber((int)node["r2"]);
                    v3.text = GetNumber((int)node["r3"]);
                    v4.text = GetNumber((int)node["r4"]);
                    v5.text = GetNumber((int)node["r5"]);
                    v6.text = GetNumber((int)node["r6"]);
                    v7.text = GetNumber((int)node["r7"]);
                    v8.text = GetNumber((int)node["r8"]);
                    v9.text = GetNumber((int)node["r9"]);
                    v10.text = GetNumber((int)node["r10"]);
                    v11.text = GetNumber((int)node["r11"]);
                    v12.text = GetNumber((int)node["r12"]);
                    v13.text = GetNumber((int)node["r13"]);
                    v14.text = GetNumber((int)node["r14"]);
                    v15.text = GetNumber((int)node["r15"]);
                    v16.text = GetNumber((int)node["r16"]);




                    t1.text = (string)node["t1"];
                    t2.text = (string)node["t2"];
                    t3.text = (string)node["t3"];
                    t4.text = (string)node["t4"];
                    t5.text = (string)node["t5"];
                    t6.text = (string)node["t6"];
                    t7.text = (string)node["t7"];
                    t8.text = (string)node["t8"];
                    t9.text = (string)node["t9"];
                    t10.text = (string)node["t10"];
                    t11.text = (string)node["t11"];
                    t12.text = (string)node["t12"];
                    t13.text = (string)node["t13"];
                    t14.text = (string)node["t14"];
                    t15.text = (string)node["t15"];
                    t16.text = (string)node["t16"];

                    // A multiplier equal to 1 leaves the label empty, and any other value is shown
                    // with a suffix, for example 3 as "3 X". The same rule repeats for all sixteen
                    // rows.
                    if (node["x1"] != 1)
                    {
                        x1.text = ((string)node["x1"] + " X");
                    }
                    else
                    {
                        x1.text = "";
                    }
                    if (node["x2"] != 1)
                    {
                        x2.text = ((string)node["x2"] + " X");
                    }
                    else
                    {
                        x2.text = "";
                    }
                    if (node["x3"] != 1)
                    {
                        x3.text = ((string)node["x3"] + " X");
                    }
                    else
                    {
                        x3.text = "";
                    }
                    if (node["x4"] != 1)
                    {
                        x4.text = ((string)node["x4"] + " X");
                    }
                    else
                    {
                        x4.text = "";
                    }
                    if (node["x5"] != 1)
                    {
                        x5.text = ((string)node["x5"] + " X");
                    }
                    else
                    {
                        x5.text = "";
                    }
                    if (node["x6"] != 1)
                    {
                        x6.text = ((string)node["x6"] + " X");
                    }
                    else
                    {
                        x6.text = "";
                    }
                    if (node["x7"] != 1)
                    {
                        x7.text = ((string)node["x7"] + " X");
                    }
                    else
                    {
                        x7.text = "";
                    }
                    if (node["x8"] != 1)
                    {
                        x8.text = ((string)node["x8"] + " X");
                    }
                    else
                    {
                        x8.text = "";
                    }
                    if (node["x9"] != 1)
                    {
                        x9.text = ((string)node["x9"] + " X");
                    }
                    else
                    {
                        x9.text = "";
                    }
                    if (node["x10"] != 1)
                    {
                        x10.text = ((string)node["x10"] + " X");
                    }
                    else
                    {
                        x10.text = "";
                    }
                    if (node["x11"] != 1)
                    {
                        x11.text = ((string)node["x11"] + " X");
                    }
                    else
                    {
                        x11.text = "";
                    }
                    if (node["x12"] != 1)
                    {
                        x12.text = ((string)node["x12"] + " X");
                    }
                    else
                    {
                        x12.text = "";
                    }
                    if (node["x13"] != 1)
                    {
                        x13.text = ((string)node["x13"] + " X");
                    }
                    else
                    {
                        x13.text = "";
                    }
                    if (node["x14"] != 1)
                    {
                        x14.text = ((string)node["x14"] + " X");
                    }
                    else
                    {
                        x14.text = "";
                    }
                    if (node["x15"] != 1)
                    {
                        x15.text = ((string)node["x15"] + " X");
                    }
                    else
                    {
                        x15.text = "";
                    }
                    if (node["x16"] != 1)
                    {
                        x16.text = ((string)node["x16"] + " X");
                    }
                    else
                    {
                        x16.text = "";
                    }

                }
            }
        }
       
        // This line sits outside the response checks, so the balance is refreshed after every
        // result request, even one that failed.
        StartCoroutine(GetBalance());      
    }

    public void UpdateBalance()
    {
        StartCoroutine(GetBalance());
    }

    public void GetResultUpdate()
    {
        
    }
    /// <summary>
    /// Rank label for a raw result, using the same blocks as GetResultList. For example, 25 gives
    /// rank 12, shown as "Q", and 40 gives 1, shown as "A". A value outside 1–52 falls into the
    /// last branch, so 53 gives "14" and 0 gives "-39".
    /// </summary>
    public string GetNumber(int result)
    {
        int cardno=1;
        string vvvvv= "";
        
        if (result >= 1 && result <= 13)
        {
            cardno = result;
        }
        else if (result >= 14 && result <= 26)
        {
            cardno = result - 13;
        }
        else if (result >= 27 && result <= 39)
        {
            cardno = result - 26;
        }
        else
        {
            cardno = result - 39;
        }
        if(cardno == 1)
            vvvvv = "A".ToString();
        else if (cardno == 11)
            vvvvv = "J".ToString();
        else if (cardno == 12)
            vvvvv = "Q".ToString();
        else if (cardno == 13)
            vvvvv = "K".ToString();   
        else
            vvvvv = cardno.ToString();

        return vvvvv;
    }




    /// <summary>
    /// Returns the suit sprite for a raw result: 1–13 give s1, 14–26 give s4, 27–39 give s3, and
    /// every other value gives s2. It also overwrites the shared cardname field.
    /// </summary>
    public Sprite GetCards(int cardno)
    {
        
        if (cardno >= 1 && cardno <= 13)
        {
            cardname = s1;
        }
        else if (cardno >= 14 && cardno <= 26)
        {
            cardname = s4;
        }
        else if (cardno >= 27 && cardno <= 39)
        {
            cardname = s3;
        }
        else
        {
            cardname = s2;
        }
        return cardname;
    }
    /// <summary>
    /// Fetches the balance and ticket number. It stores the balance both as a string and as an int,
    /// then updates the label. A failure only logs, so the label keeps its earlier text.
    /// </summary>
    public IEnumerator GetBalance()
    {
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        string url = StaticStrings.baseURL + "52cardapi.php?method=getbalance&uname=" + PlayerPrefs.GetString("uname");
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
                JSONNode node = JSON.Parse(www.downloadHandler.text);
                if (node["message"] == "success")
                {
                    Debug.Log(node["balance"]);
                    PlayerPrefs.SetString("balance", (string)node["balance"]);
                    PlayerPrefs.SetInt("balanceint", (int)node["balance"]);
                    PlayerPrefs.SetString("ticketno", (string)node["ticketno"]);

                    balance.text = "Point: " + PlayerPrefs.GetString("balance");
                }
            }
        }
    }

    /// <summary>
    /// LoadScene takes effect after the current frame, so the next line still runs on this scene's
    /// history window.
    /// </summary>
    public void gotoMenu()
    {
        SceneManager.LoadScene("Menu");
        HistoryWindow.SetActive(false);
    }

    /// <summary>
    /// Toggles the background music only when a is true; a false value does nothing.
    /// </summary>
    public void SoundControll(bool a)
    {
        if(a)
        {
            if(backgroundsound.isPlaying)
            {
                backgroundsound.Stop();
                return;
            }
            backgroundsound.Play();
        }
    }

   public void LastWin()
   {
        StartCoroutine(GetWonAmount());
   }
   /// <summary>
   /// Looks up what the player won in the game g_id, which is the id from the latest successful
   /// GetDetails. A non-zero amount shows the win window for one second. Any parsed reply shows the
   /// round panels, and every path, network errors included, hides the loading window.
   /// </summary>
   private IEnumerator GetWonAmount()
   {
        Debug.Log("last Win Called");
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        string url = StaticStrings.baseURL + "52cardapi.php?method=lastwon&uname=" + PlayerPrefs.GetString("uname") + "&gid="+ g_id;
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
                JSONNode node = JSON.Parse(www.downloadHandler.text);
                if (node["message"] == "success")
                {
                    // A won value of zero skips the alert, but the one-second wait and the hide
                    // below still run.
                    if (node["won"] != 0)
                    {
                        alertwinText.color = Color.green;
                        alertwinText.text = "You Won " + (string)node["won"];
                        boxwintext.text =  "WON:" + (string)node["won"];
                        WonAlertWindow.SetActive(true);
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
                WonAlertWindow.SetActive(false);
            }
            LoadingWindoww.SetActive(false);
        }
    }


    /// <summary>
    /// Builds a short card code, the rank followed by a suit letter, using the same blocks of
    /// thirteen. For example, 16 gives "3D" and 52 gives "KH". A value outside 1–52 still gets a
    /// rank but no suit letter in its block.
    /// </summary>
    public string GetNewCards(int result)
    {
        int cardno = 1;
        int cdno = 1;
        string vvvvv = "";

        if (result >= 1 && result <= 13)
        {
            cardno = 1;
            cdno = result;
        }
        else if (result >= 14 && result <= 26)
        {
            cardno = 2;
            cdno = result - 13;
        }
        else if (result >= 27 && result <= 39)
        {
            cardno = 3;
            cdno = result - 26;
        }
        else
        {
            cardno = 4;
            cdno = result - 39;
        }
            switch (cdno)
        {
            case 1:
                vvvvv = vvvvv + "A";
                break;
            case 11:
                vvvvv = vvvvv + "J";
                break;
            case 12:
                vvvvv = vvvvv + "Q";
                break;
            case 13:
                vvvvv = vvvvv + "K";
                break;
            default:
                vvvvv = vvvvv + cdno.ToString();
                break;
        }

        switch (cardno)
        {
            case 1:
                vvvvv = vvvvv + "S";
                break;
            case 2:
                vvvvv = vvvvv + "D";
                break;
            case 3:
                vvvvv = vvvvv + "C";
                break;
            case 4:
                vvvvv = vvvvv + "H";
                break;
        
        }
        return vvvvv;
    }

    /// <summary>
    /// Looks up an Image by object name with GameObject.Find, which finds only active objects. If
    /// nothing is found it logs an error and returns null, so callers must check the result.
    /// </summary>
    Image GetImageComponent(string name)
    {
        GameObject obj = GameObject.Find(name);
        if (obj != null)
        {
            return obj.GetComponent<Image>();
        }
        else
        {
            Debug.LogError("GameObject with the name " + name + " not found!");
            return null;
        }
    }
    /// <summary>
    /// Same lookup for a Text component. It tells apart a missing object (an error) from an object
    /// without Text (a warning), and returns null in both cases.
    /// </summary>
    Text GetTextComponent(string name)
    {
        GameObject obj = GameObject.Find(name);
        if (obj != null)
        {
            Text textComponent = obj.GetComponent<Text>();
            if (textComponent != null)
            {
                return textComponent;
            }
            else
            {
                Debug.LogWarning("No Text component found on GameObject with name: " + name);
                return null;
            }
        }
        else
        {
            Debug.LogError("No GameObject found with name: " + name);
            return null;
        }
    }
}
