/*
 * Drives one client screen of a timed draw game against a server API. Awake shows the stored user
 * name and balance and starts four web request coroutines. GetDetails sets the round countdown,
 * which Update ticks every frame, closing betting at a fixed second and reopening it when the
 * count ends. At zero, WaitandStartSpin refetches the round, and GetResultList spins the picker
 * wheel to the newest result, fills the eight history slots and then refreshes the balance. State
 * is shared through fields and PlayerPrefs keys such as uname, balance and gameid, and g_id from
 * GetDetails is what GetWonAmount later queries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using SimpleJSON;
using System;
using UnityEngine.SceneManagement;
using System.Net;
using UnityEngine.Windows;
using EasyUI.PickerWheelUI;

public class init12card : MonoBehaviour
{
    /// <summary>
    /// The wheel that GetResultList spins to the latest result.
    /// </summary>
    [SerializeField]
    private PickerWheel pickerWheel;
    public Button BetBtn;
    /// <summary>
    /// Seconds left in the round. The 120 holds only until GetDetails overwrites it from the
    /// server, and Update counts it down only while timercheck is set.
    /// </summary>
    private float cntdnw = 120f;
    /// <summary>
    /// Six-second loading countdown, which Update shows as 00:0N. It fits one digit because it
    /// never starts above 6.
    /// </summary>
    private float loadcntdnw = 6f;
    /// <summary>
    /// Built by GetDetails and copied to livedrawtime when the countdown ends. The copy happens
    /// before WaitandStartSpin refetches, so livedrawtime shows the round that just closed while
    /// nextdraw already shows the next one.
    /// </summary>
    public string drawtimelive;
    public bool nobid_check;
    public bool fewtimeleft_check; 
    public Text username, balance, timer;
    public Text gameid;
    public Text alertwinText;
    public Text wonText,lasrratioText,loadtimer;
    public Text resultText, boxwintext;
    public GameObject LOADINGcHECKTIME, WonAlertWindow, waitcanvas, timercanvas, gameidcanvas, resultcanvas, NoInternetWindow;
    public GameObject Wheel, HistoryWindow,LoadingWindoww, Arrow, ResultShowText;
    public Image r1, r2, r3, r4, r5, r6, r7, r8;
    public Sprite s1, s2, s3, s4, s5, s6, s7, s8, s9, s10, s11, s12;
    public Text t1, t2, t3, t4, t5, t6, t7, t8, Clock, nextdraw,livedrawtime;
    public Text x1, x2, x3, x4, x5, x6, x7, x8;
    public Sprite cardname;
    public string g_id;
    /// <summary>
    /// Zero-padded minute and second strings that Update rebuilds every frame for the timer text.
    /// </summary>
    public string mm, ss;
    [SerializeField] private Animator WheelAni;
    public GameObject LastChanceWindow;
    public int lastResultint;
    /// <summary>
    /// Result from the latest gameid reply, written by both GetLastResult and GetDetails.
    /// </summary>
    private int sendresult;
    private void Start()
    {
    }  
    /// <summary>
    /// The spinduration of 1 makes the first spin short; that spin comes from the GetResultList
    /// started here. WaitandStartSpin raises it to 5 for spins at round end. The four coroutines
    /// run side by side, so their replies can land in any order.
    /// </summary>
    private void Awake()
    {
        spinduration = 1;
        loadcntdnw = 6f;
        username.text = PlayerPrefs.GetString("uname", "");
        balance.text = "Point: " + PlayerPrefs.GetString("balance", "");
        StartCoroutine(GetDetails());
        StartCoroutine(GetResultList());
        StartCoroutine(GetBalance());
        StartCoroutine(GetLastResult());
    }
    DateTime dateTime;
    /// <summary>
    /// Converts seconds since the Unix epoch to a UTC DateTime; for example, 3600 gives one hour
    /// past the epoch. GetDetails passes the game id here, so the id is read as the draw time in
    /// seconds.
    /// </summary>
    public static DateTime UnixTimeStampToDateTime(long unixTimeStamp)
    {
        // Unix timestamp is seconds past epoch
        System.DateTime dateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
        dateTime = dateTime.AddSeconds(unixTimeStamp);
        return dateTime;
    }
    public void Openhistory()
    {
         HistoryWindow.SetActive(true);
    }
    private int tl;
    private int spinduration;
    /// <summary>
    /// timercheck gates the round countdown in Update and is set by each successful GetDetails.
    /// loadtimercheck gates the loading countdown and is set by WaitandStartSpin.
    /// </summary>
    private bool timercheck,loadtimercheck;
    public AudioSource alertsound, backgroundsound,fewtime,no_bid, clicksound;
    private void Update()
    {
        // Either mouse button plays the click sound on the frame it is pressed.
        if (Input.GetMouseButtonDown(0))
        {
            clicksound.Play();
        }
        if (Input.GetMouseButtonDown(1))
        {
            clicksound.Play();
        } 
       
        
        if(loadtimercheck)
        {
            loadcntdnw -= Time.deltaTime;
            // For example, loadcntdnw 5.3 floors to 5 and shows as 00:05.
            loadtimer.text = "00:0" + Mathf.FloorToInt((loadcntdnw % 60)).ToString();
            if (loadcntdnw <= 0)
            {
                loadtimercheck = false;
                loadtimer.text = "00:00";
                // Resets to 6 so that the next WaitandStartSpin starts a fresh count.
                loadcntdnw = 6f;
            }
        }
        // The invariant culture keeps the clock format the same whatever the device locale.
        Clock.text = DateTime.Now.ToString("dd/MM/yy \n hh:mm:ss:tt", System.Globalization.CultureInfo.InvariantCulture);
        if (timercheck)
        {
            // The guard stops subtracting on the first frame that crosses zero, so cntdnw can end
            // slightly negative but goes no further.
            if (cntdnw > 0)
            {
                cntdnw -= Time.deltaTime;
            }

            var cnt = Math.Round(cntdnw, 2);
            // For example, cntdnw 95.4 gives min 1 and sec 35, shown as 01:35. min and sec are
            // already whole numbers, so RoundToInt below leaves them unchanged.
            var min = Mathf.FloorToInt(cntdnw / 60);
            var sec = Mathf.FloorToInt(cntdnw % 60);
            if (min < 10) { mm = "0" + min.ToString(); } else { mm = min.ToString(); }
            if (sec < 10) { ss = "0" + Mathf.RoundToInt(sec).ToString(); } else { ss = Mathf.RoundToInt(sec).ToString(); }
            timer.text = mm + ":" + ss;

            // Entered when the countdown runs out, at the draw, so the round fetched then is the
            // next one; timercheck is cleared inside it so the spin starts only once per round.
            if (cntdnw <= 0)
            {
                // Betting reopens here for the next round after being closed at 00:11.
                BetBtn.interactable = true;
                livedrawtime.text = drawtimelive;
                HistoryWindow.SetActive(false);
                timercanvas.SetActive(false);
                gameidcanvas.SetActive(false);
                resultcanvas.SetActive(false);
                StartCoroutine(WaitandStartSpin());
                timercheck = false;
               
                // Clear runs on the object that FindObjectOfType returns, so the scene needs an
                // active NumButtonController here.
                FindObjectOfType<NumButtonController>().Clear();
            }

            // These checks run every frame while the floored second matches, so at 00:30
            // GetDetails is started once per frame for that whole second; the sound is only started
            // when it is not already playing.
            if (min == 0 && sec == 30)
            {
                StartCoroutine(GetDetails());
                if (!fewtime.isPlaying) fewtime.Play();
                LastChanceWindow.SetActive(true);
            }
            // The last chance window stays up for the two seconds from 00:30 down to 00:28.
            if (min == 0 && sec == 28)
            {
                LastChanceWindow.SetActive(false);
            }



            // The local timer runs ten seconds ahead of the server, so 00:11 here is about 21
            // seconds of server timeleft. Betting stays closed from this second until the
            // countdown ends.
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
    /// <summary>
    /// The Show flag lives in PlayerPrefs, so only the first call on a device skips LastWin. Every
    /// later call, in this session or a later one, fetches the won amount.
    /// </summary>
    public void VisResult()
    {
        Debug.Log("Visresult Called 12 card");
        timercanvas.SetActive(true);
        gameidcanvas.SetActive(true);
        resultcanvas.SetActive(true);
        ResultShowText.SetActive(false);
        if (PlayerPrefs.GetInt("Show", 0) == 1)
        {
            LastWin();
        }
        else
        {
            PlayerPrefs.SetInt("Show", 1);
        }
    }
    public void GetDetailsNow()
    {
        StartCoroutine(GetDetails());
    }

    /// <summary>
    /// Calls the same gameid endpoint as GetDetails but keeps only the result and the ratio. It
    /// does not touch the timer or any UI, and it stays silent on failure.
    /// </summary>
    IEnumerator GetLastResult()
    {
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        string URL = StaticStrings.baseURL + "12cardapi.php?method=gameid&uname=" + PlayerPrefs.GetString("uname");
        using (UnityWebRequest www = UnityWebRequest.Get(URL))
        {
            // Send Request and wait for result
            yield return www.Send();
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                Debug.Log(www.downloadHandler.text);
                var results = www.downloadHandler.data;
                var jsonNODE = JSON.Parse(www.downloadHandler.text);

                // success 
                if (jsonNODE["message"] == "success")
                {
                    sendresult = jsonNODE["result"];
                    // Stores the ratio as an int under the key 12ratio.
                    PlayerPrefs.SetInt("12ratio", (int)jsonNODE["ratio"]);
                }
            }
        }

    }
    IEnumerator GetDetails()
    {
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        string URL = StaticStrings.baseURL + "12cardapi.php?method=gameid&uname=" + PlayerPrefs.GetString("uname");
        using (UnityWebRequest www = UnityWebRequest.Get(URL))
        {
            // Send Request and wait for result
            yield return www.Send();
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
                // Any network or HTTP failure leaves this screen for the Menu scene, so a failed
                // refresh ends the round view.
                SceneManager.LoadScene("Menu");
            }
            else
            {
                Debug.Log(www.downloadHandler.text);
                var results = www.downloadHandler.data;
                var jsonNODE = JSON.Parse(www.downloadHandler.text);

                // success 
                if (jsonNODE["message"] == "success")
                {
                    PlayerPrefs.SetInt("12result", jsonNODE["result"]);
                    sendresult = jsonNODE["result"];
                    PlayerPrefs.SetString("gameid", (string)jsonNODE["gameid"]);
                    PlayerPrefs.SetInt("gameid", (int)jsonNODE["gameid"]);
                    PlayerPrefs.SetString("last_won", (string)jsonNODE["won"]);
                    // The server's timeleft is cut by 10 seconds, so the local countdown hits
                    // 00:00 ten seconds before the server's own time; e.g. timeleft 120 starts the
                    // timer at 110, shown as 01:50, and a timeleft under 10 gives 0.
                    cntdnw = Math.Max(0, (int)jsonNODE["timeleft"] - 10);
                    timercheck = true;
                    // g_id keeps the id as text for the gid parameter in GetWonAmount.
                    gameid.text = (string)jsonNODE["gameid"];
                    g_id = (string)jsonNODE["gameid"];
                    nextdraw.text = "Next Draw:\n" + UnixTimeStampToDateTime(int.Parse((string)jsonNODE["gameid"])).ToLocalTime().ToString("hh:mm:tt");
                    drawtimelive = "Draw Time\n" + UnixTimeStampToDateTime(int.Parse((string)jsonNODE["gameid"])).ToLocalTime().ToString("hh:mm:tt");
                }
                else
                {
                    // A non-success reply only hides the loading window. cntdnw and timercheck
                    // stay as they were, so the countdown does not restart.
                    LoadingWindoww.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Runs once per round end. The GetDetails started here loads the next round and restarts the
    /// countdown. Half a second later the loading countdown starts, and GetResultList fetches the
    /// draw to spin with a duration of 5.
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
        catch
        {
        }
    }
    /// <summary>
    /// Fetches recent results, spins the wheel to the newest one and fills the eight history slots.
    /// It always ends by starting GetBalance, even after a failed request.
    /// </summary>
    IEnumerator GetResultList()
    {
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        string URL = StaticStrings.baseURL + "12cardapi.php?method=getresult";
        using (UnityWebRequest www = UnityWebRequest.Get(URL))
        {
            // Send Request and wait for result
            yield return www.Send();
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                Debug.Log(www.downloadHandler.text);
                var resultData = www.downloadHandler.data;
                var jsonNODE = JSON.Parse(www.downloadHandler.text);

                // success 
                if (jsonNODE["message"] == "success")
                {
                    // r1 is the newest result. It is stored under last_result and drives the spin.
                    PlayerPrefs.SetInt("last_result", jsonNODE["r1"]);
                    int results=jsonNODE["r1"];
                    int multiplier = jsonNODE["x1"];
                    int card = 1;
                    Debug.Log("Result"+results);
                    // Groups results in threes. For example, 5 falls in 4–6 and gives card 2,
                    // while 10 to 12, or any value outside 1–12 such as 0, give card 4.
                    if(results >= 1 && results<=3)
                    {
                        card = 1;
                    }
                    else if(results >= 4 && results<=6)
                    {
                        card = 2;
                    }
                    else if(results >= 7 && results<=9)
                    {
                        card = 3;
                    }
                    else
                    {
                        card = 4;
                    }
                    Debug.Log("Card" + card);
                    // Passes the result twice, along with its x1 multiplier, the group and the
                    // current spinduration.
                    pickerWheel.Spin(results,multiplier,card,spinduration, results);
                    // Slots r1 to r8 get their sprites through GetCards, and t1 to t8 get the
                    // matching texts.
                    r1.sprite = GetCards(jsonNODE["r1"]);
                    r2.sprite = GetCards(jsonNODE["r2"]);
                    r3.sprite = GetCards(jsonNODE["r3"]);
                    r4.sprite = GetCards(jsonNODE["r4"]);
                    r5.sprite = GetCards(jsonNODE["r5"]);
                    r6.sprite = GetCards(jsonNODE["r6"]);
                    r7.sprite = GetCards(jsonNODE["r7"]);
                    r8.sprite = GetCards(jsonNODE["r8"]);
                    t1.text = (string)jsonNODE["t1"];
                    t2.text = (string)jsonNODE["t2"];
                    t3.text = (string)jsonNODE["t3"];
                    t4.text = (string)jsonNODE["t4"];
                    t5.text = (string)jsonNODE["t5"];
                    t6.text = (string)jsonNODE["t6"];
                    t7.text = (string)jsonNODE["t7"];
                    t8.text = (string)jsonNODE["t8"];
                    // A multiplier of 1 hides the label; any other value shows with a suffix, so 2
                    // appears as "2 X".
                    if (jsonNODE["x1"] != 1)
                    {
                        x1.text = (string)jsonNODE["x1"] + " X";
                    }
                    else
                    {
                        x1.text = "";
                    }
                    if (jsonNODE["x2"] != 1)
                    {
                        x2.text = (string)jsonNODE["x2"] + " X";
                    }
                    else
                    {
                        x2.text = "";
                    }
                    if (jsonNODE["x3"] != 1)
                    {
                        x3.text = (string)jsonNODE["x3"] + " X";
                    }
                    else
                    {
                        x3.text = "";
                    }
                    if (jsonNODE["x4"] != 1)
                    {
                        x4.text = (string)jsonNODE["x4"] + " X";
                    }
                    else
                    {
                        x4.text = "";
                    }
                    if (jsonNODE["x5"] != 1)
                    {
                        x5.text = (string)jsonNODE["x5"] + " X";
                    }
                    else
                    {
                        x5.text = "";
                    }
                    if (jsonNODE["x6"] != 1)
                    {
                        x6.text = (string)jsonNODE["x6"] + " X";
                    }
                    else
                    {
                        x6.text = "";
                    }
                    if (jsonNODE["x7"] != 1)
                    {
                        x7.text = (string)jsonNODE["x7"] + " X";
                    }
                    else
                    {
                        x7.text = "";
                    }
                    if (jsonNODE["x8"] != 1)
                    {
                        x8.text = (string)jsonNODE["x8"] + " X";
                    }
                    else
                    {
                        x8.text = "";
                    }
                }
            }
        }

        StartCoroutine(GetBalance());
    }

    public void UpdateBalance()
    {
        StartCoroutine(GetBalance());
    }
    public void GetResultUpdate()
    {
        LoadingWindoww.SetActive(false);
    }
    /// <summary>
    /// Maps 1–12 to sprites s1–s12 through a chain of checks on the shared cardname field. A value
    /// outside that range assigns nothing, so the call returns the sprite left by the previous
    /// call, or null if none has been set yet.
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
        return cardname;
    }
    /// <summary>
    /// Stores the balance both as a string for display and as an int under balanceint, along with
    /// ticketno. After a failed request the old text stays on screen.
    /// </summary>
    public IEnumerator GetBalance()
    {

        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

        string URL = StaticStrings.baseURL + "12cardapi.php?method=getbalance&uname=" + PlayerPrefs.GetString("uname");
        using (UnityWebRequest www = UnityWebRequest.Get(URL))
        {
            // Send Request and wait for result
            yield return www.Send();


            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                Debug.Log(www.downloadHandler.text);
                var results = www.downloadHandler.data;



                // if youll get text
                var jsonNODE = JSON.Parse(www.downloadHandler.text);

                // success 
                if (jsonNODE["message"] == "success")
                {
                    Debug.Log(jsonNODE["balance"]);
                    PlayerPrefs.SetString("balance", (string)jsonNODE["balance"]);
                    PlayerPrefs.SetInt("balanceint", (int)jsonNODE["balance"]);
                    PlayerPrefs.SetString("ticketno", (string)jsonNODE["ticketno"]);
                    balance.text = "Point: " + PlayerPrefs.GetString("balance");

                }
            }
        }


    }
    public void gotoMenu()
    {
        SceneManager.LoadScene("Menu");
        HistoryWindow.SetActive(false);
    }
    /// <summary>
    /// Toggles the background music only when a is true; passing false does nothing.
    /// </summary>
    public void SoundControll(bool a)
    {
        if(a)
        {
            if(backgroundsound.isPlaying)
            {
                backgroundsound.Stop();
            }
            else
            {
                backgroundsound.Play();
            }
        }
    }
    public void LastWin()
    {
        StartCoroutine(GetWonAmount());
        Debug.Log("Last Win Called");
    }
    /// <summary>
    /// Asks for the amount won in round g_id, which is whatever round GetDetails stored last. A
    /// nonzero win shows the alert for one second. The three canvases come back on any parsed
    /// reply, and the loading window is hidden whether or not the request failed.
    /// </summary>
    IEnumerator GetWonAmount()
    {
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        string URL = StaticStrings.baseURL + "12cardapi.php?method=lastwon&uname=" + PlayerPrefs.GetString("uname") + "&gid=" + g_id;
        using (UnityWebRequest www = UnityWebRequest.Get(URL))
        {
            // Send Request and wait for result
            yield return www.Send();


            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                Debug.Log(www.downloadHandler.text);
                var results = www.downloadHandler.data;

                // if youll get text
                var jsonNODE = JSON.Parse(www.downloadHandler.text);

                // success 
                if (jsonNODE["message"] == "success")
                {
                    if (jsonNODE["won"] != 0)
                    {
                        alertwinText.color = Color.green;
                        alertwinText.text = "You Won " + (string)jsonNODE["won"];
                        boxwintext.text = "WON:"+(string)jsonNODE["won"] ;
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
                // The wait sits inside the branch for a completed request, so a network error
                // skips it and hides the loading window at once.
                yield return new WaitForSeconds(1f);
                WonAlertWindow.SetActive(false);
            }
            LoadingWindoww.SetActive(false);
        }
    }

    /// <summary>
    /// Maps 1–16 to two-letter codes. Values 1–12 fall into four groups of three that share a
    /// second letter, matching the groups in GetResultList, and 13–16 give codes starting with A.
    /// Any other value gives an empty string.
    /// </summary>
    public string getCard(int a)
    {
        string CardIs = "";
        if (a == 1)
        {
            CardIs= "JS";
        }
        if (a == 2)
        {
            CardIs= "QS";
        }
        if (a == 3)
        {
            CardIs= "KS";
        }


        if (a == 4)
        {
            CardIs= "JD";
        }
        if (a == 5)
        {
            CardIs= "QD";
        }
        if (a == 6)
        {
            CardIs= "KD";
        }


        if (a == 7)
        {
            CardIs= "JC";
        }
        if (a == 8)
        {
            CardIs= "QC";
        }
        if (a == 9)
        {
            CardIs= "KC";
        }

        if (a == 10)
        {
            CardIs= "JH";
        }
        if (a == 11)
        {
            CardIs= "QH";
        }
        if (a == 12)
        {
            CardIs= "KH";
        }

        if (a == 13)
        {
            CardIs= "AS";
        }
        if (a == 14)
        {
            CardIs= "AD";


        }
        if (a == 15)
        {
            CardIs= "AC";

        }

        if (a == 16)
        {
            CardIs= "AH";
        }
        return CardIs;
    }
}
