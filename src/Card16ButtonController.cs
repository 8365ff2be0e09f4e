/*
 * Keeps a sixteen-card betting board where each card has an amount field, a label and a marker;
 * the click, right-click, group, Dubble, Clear and RandomCard methods reprice the ticket from the
 * labels after each change. BuyTicket checks that price against the stored balance and starts jg,
 * which stores the bet, sends it to the server and, on success, saves the ticket id and new
 * balance, prints a PDF ticket on Windows when printing is on, and clears the board. Repeate and
 * RePrint reload the stored bet. Fields must equal labels: prices and requests read labels,
 * printed lists test fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.xml;
using iTextSharp.text.pdf;
using System.IO;
using SmartDLL;
using System.Text;
using SimpleJSON;

public class Card16ButtonController : MonoBehaviour
{
    /// <summary>
    /// Full path of Ticket.pdf, set in Start. jg and RePrint write the ticket there and PrintFiles
    /// prints it, so all three need Start to have run first.
    /// </summary>
    private string path;

    /// <summary>
    /// Shows "$ " and the total after each reprice. BuyTicket and jg also write Low balance,
    /// Invalid or Failed here, and those words stay until the next reprice.
    /// </summary>
    public Text ticketpriceText;
    public Text WinamountText;
    public Text balanceText;
    public Text TicketIDText;
    public Text gameidText;
    /// <summary>
    /// Sum of the sixteen label values, set by updateTicketPrice and also loaded from the total key
    /// by SetOldChipPoint and RePrint. BuyTicket compares it with the balance, and jg sends it,
    /// stores it and prints it.
    /// </summary>
    public int total;
    public int ClickBtn;
    /// <summary>
    /// Its enabled flag is turned off when a purchase starts and turned back on near the end of jg.
    /// </summary>
    public Button BuyBtn;

    /// <summary>
    /// Highlights for the five chip values. setchipvalue shows the one that matches the chosen
    /// value and hides the other four.
    /// </summary>
    public GameObject chip5;
    public GameObject chip10;
    public GameObject chip50;
    public GameObject chip100;
    public GameObject chip500;

    /// <summary>
    /// Shown when the server replies success and hidden one second later, or hidden at once when
    /// the reply is not a success.
    /// </summary>
    public GameObject betsuccesstext;

    /// <summary>
    /// Amount added or removed by each click, each group call and each random pick. It starts at 5
    /// and changes only through setchipvalue.
    /// </summary>
    public int chipvalue = 5;

    /// <summary>
    /// Per-card bet amounts. Each must equal the number shown in its label, because the labels are
    /// what gets priced and sent, while the printed entry lists include a card only when its field
    /// is non-zero.
    /// </summary>
    public int sj_chip_point;
    public int sq_chip_point;
    public int sk_chip_point;
    public int dj_chip_point;
    public int dq_chip_point;
    public int dk_chip_point;
    public int cj_chip_point;
    public int cq_chip_point;
    public int ck_chip_point;
    public int hj_chip_point;
    public int hq_chip_point;
    public int hk_chip_point;
    public int sa_chip_point;
    public int da_chip_point;
    public int ca_chip_point;
    public int ha_chip_point;

    /// <summary>
    /// Labels holding each card's amount as text. updateTicketPrice, Dubble, StorePoints and
    /// Repeate parse them with int.Parse, so each must hold an integer at all times.
    /// </summary>
    public Text sj_chip_text;
    public Text sq_chip_text;
    public Text sk_chip_text;
    public Text dj_chip_text;
    public Text dq_chip_text;
    public Text dk_chip_text;
    public Text cj_chip_text;
    public Text cq_chip_text;
    public Text ck_chip_text;
    public Text hj_chip_text;
    public Text hq_chip_text;
    public Text hk_chip_text;
    public Text sa_chip_text;
    public Text da_chip_text;
    public Text ca_chip_text;
    public Text ha_chip_text;

    /// <summary>
    /// Markers shown while a card holds a bet. Clear hides all of them, adding shows one, and a
    /// right-click hides one when its amount lands on 0.
    /// </summary>
    public GameObject sj_chip;
    public GameObject sq_chip;
    public GameObject sk_chip;
    public GameObject dj_chip;
    public GameObject dq_chip;
    public GameObject dk_chip;
    public GameObject cj_chip;
    public GameObject cq_chip;
    public GameObject ck_chip;
    public GameObject hj_chip;
    public GameObject hq_chip;
    public GameObject hk_chip;
    public GameObject sa_chip;
    public GameObject da_chip;
    public GameObject ca_chip;
    public GameObject ha_chip;

    /// <summary>
    /// Played once on a success reply, before any printing.
    /// </summary>
    public AudioSource betsuccess;
    /// <summary>
    /// When false, jg still completes the sale but writes and prints no PDF, and RePrint loads the
    /// stored bet without printing it.
    /// </summary>
    public bool PrinterOn = true;

    /// <summary>
    /// Number of entries already written into the printed list. It decides where the line breaks go
    /// and is reset to 0 before each ticket.
    /// </summary>
    public int count;
    /// <summary>
    /// Passed only to Printpage, together with the text to print.
    /// </summary>
    public String LogoPath;
    /// <summary>
    /// Game id of the ticket being sold or reprinted. jg sends it as gameid and prints it as Game
    /// ID, and both print paths also parse it as a Unix time in seconds for the Draw Time line.
    /// </summary>
    public String drawtime;
    /// <summary>
    /// Ticket id that RePrint reads back from the ticket_id key for its TID line and barcode.
    /// </summary>
    public String ticket_id_new;
    // Start is called before the first frame update
    void Start()
    {
        // One fixed file name is reused, so each new ticket replaces the previous PDF in the
        // folder given by Application.dataPath.
        path = Application.dataPath + "/Ticket.pdf";
        // Starting from Clear empties every card, hides all markers, writes 0 into every *_point
        // key and shows $ 0. The *_chip_point keys are left alone, so Repeate can still restore
        // the last stored bet after a restart.
        Clear();
    }
    // Update is called once per frame
    void Update()
    {
        // Each of the three checks only writes a log line. Bets are changed by the click handlers,
        // not here.
        if (Input.GetMouseButtonDown(0))
        {
            Debug.Log("Pressed primary button.");
        }
        ClickBtn = chipvalue;
        if (Input.GetMouseButtonDown(1))
        {
            Debug.Log("Pressed secondary button.");
        }
        ClickBtn = 2;
        if (Input.GetMouseButtonDown(2))
        {
            Debug.Log("Pressed middle click.");
        }
    }
    /// <summary>
    /// Sets PrinterOn. The new value applies from the next sale and the next RePrint onward.
    /// </summary>
    public void Toggelprint(bool a)
    {
        PrinterOn = a;
    }
    /// <summary>
    /// Adds one chip of the current value to the card, shows its marker, saves the amount under
    /// sj_point and reprices. For example, with chipvalue 10 and 5 already on the card, the field
    /// and label both become 15 and the price rises by 10. The amount is sent as no1 and printed as
    /// JS.
    /// </summary>
    public void SJCardClick()
    {
        sj_chip_point = sj_chip_point + chipvalue;
        sj_chip_text.text = sj_chip_point.ToString();
        sj_chip.SetActive(true);
        // The *_point keys written here and by setpointPrefs are a separate set from the
        // *_chip_point keys that StorePoints writes and Repeate and RePrint read.
        PlayerPrefs.SetInt("sj_point", sj_chip_point);
        updateTicketPrice();
    }
    /// <summary>
    /// Acts only in the frame the right button goes down, so it does nothing when triggered by
    /// other input. It removes one chip of the current value and hides the marker when the amount
    /// reaches exactly 0. A card holding less than one chip of the current value is left unchanged.
    /// </summary>
    public void SJCardRightClick()
    {
        if (Input.GetMouseButtonDown(1))
        {
            if (sj_chip_point >= chipvalue)
            {
                sj_chip_point = sj_chip_point - chipvalue;
                sj_chip_text.text = sj_chip_point.ToString();
                if (sj_chip_point == 0)
                {
                    sj_chip.SetActive(false);
                }
                PlayerPrefs.SetInt("sj_point", sj_chip_point);
                updateTicketPrice();

            }
        }
    }
    /// <summary>
    /// Same add step for sq, saved under sq_point. The amount is sent as no2 and printed as QS.
    /// </summary>
    public void SQCardClick()
    {
        sq_chip_point = sq_chip_point + chipvalue;
        sq_chip_text.text = sq_chip_point.ToString();
        sq_chip.SetActive(true);

        PlayerPrefs.SetInt("sq_point", sq_chip_point);
        updateTicketPrice();
    }
    /// <summary>
    /// Works like SJCardRightClick. Chips of different values can be mixed: a card built from a 5
    /// and then a 10 holds 15, and with chipvalue 10 a right-click leaves 5 with the marker still
    /// shown. A further right-click then changes nothing.
    /// </summary>
    public void SQCardRightClick()
    {
        if (Input.GetMouseButtonDown(1))
        {
            if (sq_chip_point >= chipvalue)
            {
                sq_chip_point = sq_chip_point - chipvalue;
                sq_chip_text.text = sq_chip_point.ToString();
                if (sq_chip_point == 0)
                {
                    sq_chip.SetActive(false);
                }
                PlayerPrefs.SetInt("sq_point", sq_chip_point);
                updateTicketPrice();

            }
        }
    }
    /// <summary>
    /// Same add step for sk, saved under sk_point. The amount is sent as no3 and printed as KS.
    /// </summary>
    public void SKCardClick()
    {
        sk_chip_point = sk_chip_point + chipvalue;
        sk_chip_text.text = sk_chip_point.ToString();
        sk_chip.SetActive(true);

        PlayerPrefs.SetInt("sk_point", sk_chip_point);
        updateTicketPrice();
    }
    /// <summary>
    /// Removes one chip from sk under the same rules as SJCardRightClick and saves the result under
    /// sk_point.
    /// </summary>
    public void SKCardRightClick()
    {
        if (Input.GetMouseButtonDown(1))
        {
            if (sk_chip_point >= chipvalue)
            {
                sk_chip_point = sk_chip_point - chipvalue;
                sk_chip_text.text = sk_chip_point.ToString();
                if (sk_chip_point == 0)
                {
                    sk_chip.SetActive(false);
                }
                PlayerPrefs.SetInt("sk_point", sk_chip_point);
                updateTicketPrice();
                if (sk_chip_point == 0)
                {
                    sk_chip.SetActive(false);
                }

            }
        }
    }
    /// <summary>
    /// Same add step for dj, sent as no4 and printed as JD. AllJocky and AllDiamond also add to
    /// this card, so their chips add up with the clicks made here.
    /// </summary>
    public void DJCardClick()
    {
        dj_chip_point = dj_chip_point + chipvalue;
        dj_chip_text.text = dj_chip_point.ToString();
        dj_chip.SetActive(true);

        PlayerPrefs.SetInt("dj_point", dj_chip_point);
        updateTicketPrice();
    }
    /// <summary>
    /// Removal for dj as in SJCardRightClick. An amount placed by a group method or RandomCard is
    /// removed here chip by chip like any other.
    /// </summary>
    public void DJCardRightClick()
    {
        if (Input.GetMouseButtonDown(1))
        {
            if (dj_chip_point >= chipvalue)
            {
                dj_chip_point = dj_chip_point - chipvalue;
                dj_chip_text.text = dj_chip_point.ToString();
                if (dj_chip_point == 0)
                {
                    dj_chip.SetActive(false);
                }
                PlayerPrefs.SetInt("dj_point", dj_chip_point);
                updateTicketPrice();
            }
        }
    }
    /// <summary>
    /// Same add step for dq, saved under dq_point. The amount is sent as no5 and printed as QD.
    /// </summary>
    public void DQCardClick()
    {
        dq_chip_point = dq_chip_point + chipvalue;
        dq_chip_text.text = dq_chip_point.ToString();
        dq_chip.SetActive(true);

        PlayerPrefs.SetInt("dq_point", dq_chip_point);
        updateTicketPrice();
    }
    /// <summary>
    /// With chipvalue 100 and dq at 100, a right-click sets dq to 0, hides its marker and lowers
    /// the price by 100.
    /// </summary>
    public void DQCardRightClick()
    {
        if (Input.GetMouseButtonDown(1))
        {
            if (dq_chip_point >= chipvalue)
            {
                dq_chip_point = dq_chip_point - chipvalue;
                dq_chip_text.text = dq_chip_point.ToString();
                if (dq_chip_point == 0)
                {
                    dq_chip.SetActive(false);
                }
                PlayerPrefs.SetInt("dq_point", dq_chip_point);
                updateTicketPrice();

            }
        }
    }
    /// <summary>
    /// Same add step for dk, saved under dk_point. The amount is sent as no6 and printed as KD.
    /// </summary>
    public void DKCardClick()
    {
        dk_chip_point = dk_chip_point + chipvalue;
        dk_chip_text.text = dk_chip_point.ToString();
        dk_chip.SetActive(true);

        PlayerPrefs.SetInt("dk_point", dk_chip_point);
        updateTicketPrice();
    }
    /// <summary>
    /// Only the amount on dk matters here, not how it got there: chips from AllKings, AllDiamond or
    /// RandomCard are removed the same way.
    /// </summary>
    public void DKCardRightClick()
    {
        if (Input.GetMouseButtonDown(1))
        {
            if (dk_chip_point >= chipvalue)
            {
                dk_chip_point = dk_chip_point - chipvalue;
                dk_chip_text.text = dk_chip_point.ToString();
                if (dk_chip_point == 0)
                {
                    dk_chip.SetActive(false);
                }
                PlayerPrefs.SetInt("dk_point", dk_chip_point);
                updateTicketPrice();
            }
        }
    }
    /// <summary>
    /// Same add step for cj, saved under cj_point. The amount is sent as no7 and printed as JC.
    /// </summary>
    public void CJCardClick()
    {
        cj_chip_point = cj_chip_point + chipvalue;
        cj_chip_text.text = cj_chip_point.ToString();
        cj_chip.SetActive(true);

        PlayerPrefs.SetInt("cj_point", cj_chip_point);
        updateTicketPrice();
    }
    /// <summary>
    /// A right-click while cj holds less than chipvalue leaves the amount and the saved cj_point
    /// value unchanged and does not reprice.
    /// </summary>
    public void CJCardRightClick()
    {
        if (Input.GetMouseButtonDown(1))
        {
            if (cj_chip_point >= chipvalue)
            {
                cj_chip_point = cj_chip_point - chipvalue;
                cj_chip_text.text = cj_chip_point.ToString();
                if (cj_chip_point == 0)
                {
                    cj_chip.SetActive(false);
                }
                PlayerPrefs.SetInt("cj_point", cj_chip_point);
                updateTicketPrice();

            }
        }
    }
    /// <summary>
    /// Same add step for cq, saved under cq_point. The amount is sent as no8 and printed as QC.
    /// </summary>
    public void CQCardClick()
    {
        cq_chip_point = cq_chip_point + chipvalue;
        cq_chip_text.text = cq_chip_point.ToString();
        cq_chip.SetActive(true);

        PlayerPrefs.SetInt("cq_point", cq_chip_point);
        updateTicketPrice();
    }
    /// <summary>
    /// Removing the last chip from cq hides its marker and saves 0 under cq_point.
    /// </summary>
    public void CQCardRightClick()
    {
        if (Input.GetMouseButtonDown(1))
        {
            if (cq_chip_point >= chipvalue)
            {
                cq_chip_point = cq_chip_point - chipvalue;
                cq_chip_text.text = cq_chip_point.ToString();
                if (cq_chip_point == 0)
                {
                    cq_chip.SetActive(false);
                }
                PlayerPrefs.SetInt("cq_point", cq_chip_point);
                updateTicketPrice();

            }
        }
    }
    /// <summary>
    /// Same add step for ck, saved under ck_point. The amount is sent as no9 and printed as KC.
    /// </summary>
    public void CKCardClick()
    {
        ck_chip_point = ck_chip_point + chipvalue;
        ck_chip_text.text = ck_chip_point.ToString();
        ck_chip.SetActive(true);

        PlayerPrefs.SetInt("ck_point", ck_chip_point);
        updateTicketPrice();
    }
    /// <summary>
    /// Removal for ck. Like the other removals, it acts only in the frame the right button goes
    /// down.
    /// </summary>
    public void CKCardRightClick()
    {
        if (Input.GetMouseButtonDown(1))
        {
            if (ck_chip_point >= chipvalue)
            {
                ck_chip_point = ck_chip_point - chipvalue;
                ck_chip_text.text = ck_chip_point.ToString();
                if (ck_chip_point == 0)
                {
                    ck_chip.SetActive(false);
                }
                PlayerPrefs.SetInt("ck_point", ck_chip_point);
                updateTicketPrice();

            }
        }
    }
    /// <summary>
    /// Same add step for hj, saved under hj_point. The amount is sent as no10 and printed as JH.
    /// </summary>
    public void HJCardClick()
    {
        hj_chip_point = hj_chip_point + chipvalue;
        hj_chip_text.text = hj_chip_point.ToString();
        hj_chip.SetActive(true);

        PlayerPrefs.SetInt("hj_point", hj_chip_point);
        updateTicketPrice();
    }
    /// <summary>
    /// The hj_point key is written only inside the amount check, so a refused removal leaves the
    /// saved value as it was.
    /// </summary>
    public void HJCardRightClick()
    {
        if (Input.GetMouseButtonDown(1))
        {
            if (hj_chip_point >= chipvalue)
            {
                hj_chip_point = hj_chip_point - chipvalue;
                hj_chip_text.text = hj_chip_point.ToString();
                if (hj_chip_point == 0)
                {
                    hj_chip.SetActive(false);
                }
                PlayerPrefs.SetInt("hj_point", hj_chip_point);
                updateTicketPrice();

            }
        }
    }
    /// <summary>
    /// Same add step for hq, saved under hq_point. The amount is sent as no11 and printed as QH.
    /// </summary>
    public void HQCardClick()
    {
        hq_chip_point = hq_chip_point + chipvalue;
        hq_chip_text.text = hq_chip_point.ToString();
        hq_chip.SetActive(true);

        PlayerPrefs.SetInt("hq_point", hq_chip_point);
        updateTicketPrice();
    }
    /// <summary>
    /// Removing one chip from hq lowers the total by exactly chipvalue: 30 with chipvalue 10
    /// becomes 20, and the price drops by 10.
    /// </summary>
    public void HQCardRightClick()
    {
        if (Input.GetMouseButtonDown(1))
        {
            if (hq_chip_point >= chipvalue)
            {
                hq_chip_point = hq_chip_point - chipvalue;
                hq_chip_text.text = hq_chip_point.ToString();
                if (hq_chip_point == 0)
                {
                    hq_chip.SetActive(false);
                }
                PlayerPrefs.SetInt("hq_point", hq_chip_point);
                updateTicketPrice();

            }
        }
    }
    /// <summary>
    /// Same add step for hk, saved under hk_point. The amount is sent as no12 and printed as KH.
    /// </summary>
    public void HKCardClick()
    {
        hk_chip_point = hk_chip_point + chipvalue;
        hk_chip_text.text = hk_chip_point.ToString();
        hk_chip.SetActive(true);

        PlayerPrefs.SetInt("hk_point", hk_chip_point);
        updateTicketPrice();
    }
    /// <summary>
    /// Removal for hk. Like the others, it writes only hk_point and not the *_chip_point key that
    /// Repeate reads.
    /// </summary>
    public void HKCardRightClick()
    {
        if (Input.GetMouseButtonDown(1))
        {
            if (hk_chip_point >= chipvalue)
            {
                hk_chip_point = hk_chip_point - chipvalue;
                hk_chip_text.text = hk_chip_point.ToString();
                if (hk_chip_point == 0)
                {
                    hk_chip.SetActive(false);
                }
                PlayerPrefs.SetInt("hk_point", hk_chip_point);
                updateTicketPrice();
            }
        }
    }
    /// <summary>
    /// Same add step for sa, saved under sa_point. The amount is sent as no13 and printed as AS.
    /// </summary>
    public void SACardClick()
    {
        sa_chip_point = sa_chip_point + chipvalue;
        sa_chip_text.text = sa_chip_point.ToString();
        sa_chip.SetActive(true);

        PlayerPrefs.SetInt("sa_point", sa_chip_point);
        updateTicketPrice();
    }
    /// <summary>
    /// Removal for sa. An amount of 30 with chipvalue 50 cannot be lowered until a chip of 30 or
    /// less is chosen.
    /// </summary>
    public void SACardRightClick()
    {
        if (Input.GetMouseButtonDown(1))
        {
            if (sa_chip_point >= chipvalue)
            {
                sa_chip_point = sa_chip_point - chipvalue;
                sa_chip_text.text = sa_chip_point.ToString();
                if (sa_chip_point == 0)
                {
                    sa_chip.SetActive(false);
                }
                PlayerPrefs.SetInt("sa_point", sa_chip_point);
                updateTicketPrice();
            }
        }
    }
    /// <summary>
    /// Same add step for da, saved under da_point. The amount is sent as no14 and printed as AD.
    /// </summary>
    public void DACardClick()
    {
        da_chip_point = da_chip_point + chipvalue;
        da_chip_text.text = da_chip_point.ToString();
        da_chip.SetActive(true);

        PlayerPrefs.SetInt("da_point", da_chip_point);
        updateTicketPrice();
    }
    /// <summary>
    /// Removal for da. The marker is hidden only when the amount lands on 0, so 15 with chipvalue
    /// 10 leaves 5 with the marker shown.
    /// </summary>
    public void DACardRightClick()
    {
        if (Input.GetMouseButtonDown(1))
        {
            if (da_chip_point >= chipvalue)
            {
                da_chip_point = da_chip_point - chipvalue;
                da_chip_text.text = da_chip_point.ToString();
                if (da_chip_point == 0)
                {
                    da_chip.SetActive(false);
                }
                PlayerPrefs.SetInt("da_point", da_chip_point);
                updateTicketPrice();
            }
        }
    }
    /// <summary>
    /// Same add step for ca, saved under ca_point. The amount is sent as no15 and printed as AC.
    /// </summary>
    public void CACardClick()
    {
        ca_chip_point = ca_chip_point + chipvalue;
        ca_chip_text.text = ca_chip_point.ToString();
        ca_chip.SetActive(true);

        PlayerPrefs.SetInt("ca_point", ca_chip_point);
        updateTicketPrice();
    }
    /// <summary>
    /// Removal for ca, saved under ca_point and repriced only when a chip was taken off.
    /// </summary>
    public void CACardRightClick()
    {
        if (Input.GetMouseButtonDown(1))
        {
            if (ca_chip_point >= chipvalue)
            {
                ca_chip_point = ca_chip_point - chipvalue;
                ca_chip_text.text = ca_chip_point.ToString();
                if (ca_chip_point == 0)
                {
                    ca_chip.SetActive(false);
                }
                PlayerPrefs.SetInt("ca_point", ca_chip_point);
                updateTicketPrice();
            }
        }
    }
    /// <summary>
    /// Same add step for ha, saved under ha_point. The amount is sent as no16 and printed as AH.
    /// </summary>
    public void HACardClick()
    {
        ha_chip_point = ha_chip_point + chipvalue;
        ha_chip_text.text = ha_chip_point.ToString();
        ha_chip.SetActive(true);

        PlayerPrefs.SetInt("ha_point", ha_chip_point);
        updateTicketPrice();
    }
    /// <summary>
    /// Removal for ha, the last card in both the request order and the print order.
    /// </summary>
    public void HACardRightClick()
    {
        if (Input.GetMouseButtonDown(1))
        {
            if (ha_chip_point >= chipvalue)
            {
                ha_chip_point = ha_chip_point - chipvalue;
                ha_chip_text.text = ha_chip_point.ToString();
                if (ha_chip_point == 0)
                {
                    ha_chip.SetActive(false);
                }
                PlayerPrefs.SetInt("ha_point", ha_chip_point);
                updateTicketPrice();
            }
        }
    }

    /// <summary>
    /// Sets the per-click amount and shows its highlight. Only 5, 10, 50, 100 and 500 change the
    /// highlights; any other value is still stored in chipvalue but leaves the highlights as they
    /// were. Bets already placed keep their amounts, so the reprice at the end gives the same
    /// total.
    /// </summary>
    public void setchipvalue(int p_chipvalue)
    {
        chipvalue = p_chipvalue;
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

        updateTicketPrice();
    }
    /// <summary>
    /// Resets all sixteen cards to 0 in field, label and marker, writes those zeros into the
    /// *_point keys and reprices to $ 0. Start, RandomCard and a successful jg rely on it to begin
    /// from an empty board.
    /// </summary>
    public void Clear()
    {
        sk_chip_point = 0;
        sq_chip_point = 0;
        sj_chip_point = 0;
        dk_chip_point = 0;
        dq_chip_point = 0;
        dj_chip_point = 0;
        ck_chip_point = 0;
        cq_chip_point = 0;
        cj_chip_point = 0;
        hk_chip_point = 0;
        hq_chip_point = 0;
        hj_chip_point = 0;
        sa_chip_point = 0;
        da_chip_point = 0;
        ca_chip_point = 0;
        ha_chip_point = 0;
        sj_chip_text.text = "0";
        sq_chip_text.text = "0";
        sk_chip_text.text = "0";
        dj_chip_text.text = "0";
        dq_chip_text.text = "0";
        dk_chip_text.text = "0";
        cj_chip_text.text = "0";
        cq_chip_text.text = "0";
        ck_chip_text.text = "0";
        hj_chip_text.text = "0";
        hq_chip_text.text = "0";
        hk_chip_text.text = "0";
        sa_chip_text.text = "0";
        da_chip_text.text = "0";
        ca_chip_text.text = "0";
        ha_chip_text.text = "0";

        sk_chip.SetActive(false);
        sq_chip.SetActive(false);
        sj_chip.SetActive(false);
        dk_chip.SetActive(false);
        dq_chip.SetActive(false);
        dj_chip.SetActive(false);
        ck_chip.SetActive(false);
        cq_chip.SetActive(false);
        cj_chip.SetActive(false);
        hk_chip.SetActive(false);
        hq_chip.SetActive(false);
        hj_chip.SetActive(false);
        sa_chip.SetActive(false);
        da_chip.SetActive(false);
        ca_chip.SetActive(false);
        ha_chip.SetActive(false);
        // Saving after the zeros means every *_point key reads 0 until the next bet is placed.
        setpointPrefs();
        updateTicketPrice();
    }
    public void Dubble()
    {
        // Doubling changes the *_chip_point fields and the label texts alike, so a later click
        // or right-click goes on from the doubled amount.
        // Because the price, the request and StorePoints all read the texts, a doubled bet is
        // priced and sent doubled. For example, a label showing 15 becomes 30, and the total is
        // then recomputed from all sixteen labels.
        sj_chip_point = sj_chip_point * 2;
        sq_chip_point = sq_chip_point * 2;
        sk_chip_point = sk_chip_point * 2;
        dj_chip_point = dj_chip_point * 2;
        dq_chip_point = dq_chip_point * 2;
        dk_chip_point = dk_chip_point * 2;
        cj_chip_point = cj_chip_point * 2;
        cq_chip_point = cq_chip_point * 2;
        ck_chip_point = ck_chip_point * 2;
        hj_chip_point = hj_chip_point * 2;
        hq_chip_point = hq_chip_point * 2;
        hk_chip_point = hk_chip_point * 2;
        sa_chip_point = sa_chip_point * 2;
        da_chip_point = da_chip_point * 2;
        ca_chip_point = ca_chip_point * 2;
        ha_chip_point = ha_chip_point * 2;
        // The labels are parsed and doubled on their own rather than copied from the fields, so
        // the two stay equal only if they were equal before. For example, a field and label of 25
        // both become 50.
        sj_chip_text.text = (int.Parse(sj_chip_text.text) * 2).ToString();
        sq_chip_text.text = (int.Parse(sq_chip_text.text) * 2).ToString();
        sk_chip_text.text = (int.Parse(sk_chip_text.text) * 2).ToString();
        dj_chip_text.text = (int.Parse(dj_chip_text.text) * 2).ToString();
        dq_chip_text.text = (int.Parse(dq_chip_text.text) * 2).ToString();
        dk_chip_text.text = (int.Parse(dk_chip_text.text) * 2).ToString();
        cj_chip_text.text = (int.Parse(cj_chip_text.text) * 2).ToString();
        cq_chip_text.text = (int.Parse(cq_chip_text.text) * 2).ToString();
        ck_chip_text.text = (int.Parse(ck_chip_text.text) * 2).ToString();
        hj_chip_text.text = (int.Parse(hj_chip_text.text) * 2).ToString();
        hq_chip_text.text = (int.Parse(hq_chip_text.text) * 2).ToString();
        hk_chip_text.text = (int.Parse(hk_chip_text.text) * 2).ToString();
        sa_chip_text.text = (int.Parse(sa_chip_text.text) * 2).ToString();
        da_chip_text.text = (int.Parse(da_chip_text.text) * 2).ToString();
        ca_chip_text.text = (int.Parse(ca_chip_text.text) * 2).ToString();
        ha_chip_text.text = (int.Parse(ha_chip_text.text) * 2).ToString();
        // Repricing from the doubled labels doubles the total as well: a price of $ 40 becomes $
        // 80.
        updateTicketPrice();
    }
    /// <summary>
    /// Adds one chip to each of sk, dk, ck and hk, shows their markers, saves all sixteen *_point
    /// keys and reprices. With chipvalue 50 the total rises by 200, four chips of 50.
    /// </summary>
    public void AllKings()
    {
        sk_chip_point = sk_chip_point + chipvalue;
        sk_chip_text.text = sk_chip_point.ToString();
        sk_chip.SetActive(true);

        dk_chip_point = dk_chip_point + chipvalue;
        dk_chip_text.text = dk_chip_point.ToString();
        dk_chip.SetActive(true);

        ck_chip_point = ck_chip_point + chipvalue;
        ck_chip_text.text = ck_chip_point.ToString();
        ck_chip.SetActive(true);

        hk_chip_point = hk_chip_point + chipvalue;
        hk_chip_text.text = hk_chip_point.ToString();
        hk_chip.SetActive(true);

        setpointPrefs();
        updateTicketPrice();
    }
    /// <summary>
    /// Same as AllKings for sq, dq, cq and hq. A card already holding 10 goes to 10 plus chipvalue.
    /// </summary>
    public void AllQueens()
    {
        sq_chip_point = sq_chip_point + chipvalue;
        sq_chip_text.text = sq_chip_point.ToString();
        sq_chip.SetActive(true);

        dq_chip_point = dq_chip_point + chipvalue;
        dq_chip_text.text = dq_chip_point.ToString();
        dq_chip.SetActive(true);

        cq_chip_point = cq_chip_point + chipvalue;
        cq_chip_text.text = cq_chip_point.ToString();
        cq_chip.SetActive(true);

        hq_chip_point = hq_chip_point + chipvalue;
        hq_chip_text.text = hq_chip_point.ToString();
        hq_chip.SetActive(true);

        setpointPrefs();
        updateTicketPrice();
    }

    /// <summary>
    /// Turns a count of seconds since the Unix epoch into a UTC DateTime. jg and RePrint pass the
    /// game id through it for the Draw Time line. For example, 90 gives 00:01:30 UTC on the epoch
    /// day, and a negative count gives a time before it.
    /// </summary>
    public static DateTime UnixTimeStampToDateTime(long unixTimeStamp)
    {
        // Unix timestamp is seconds past epoch
        DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
        // The Kind stays Utc, so the ToLocalTime calls in jg and RePrint shift the result by the
        // machine's offset.
        dateTime = dateTime.AddSeconds(unixTimeStamp);
        return dateTime;
    }

    /// <summary>
    /// Adds one chip to each of sj, dj, cj and hj, the same way AllKings does for its four cards.
    /// </summary>
    public void AllJocky()
    {
        sj_chip_point = sj_chip_point + chipvalue;
        sj_chip_text.text = sj_chip_point.ToString();
        sj_chip.SetActive(true);

        dj_chip_point = dj_chip_point + chipvalue;
        dj_chip_text.text = dj_chip_point.ToString();
        dj_chip.SetActive(true);

        cj_chip_point = cj_chip_point + chipvalue;
        cj_chip_text.text = cj_chip_point.ToString();
        cj_chip.SetActive(true);

        hj_chip_point = hj_chip_point + chipvalue;
        hj_chip_text.text = hj_chip_point.ToString();
        hj_chip.SetActive(true);

        setpointPrefs();
        updateTicketPrice();
    }
    /// <summary>
    /// Adds one chip to sa, da, ca and ha, the cards sent as no13 to no16 and printed as AS, AD, AC
    /// and AH.
    /// </summary>
    public void AllAce()
    {
        sa_chip_point = sa_chip_point + chipvalue;
        sa_chip_text.text = sa_chip_point.ToString();
        sa_chip.SetActive(true);

        da_chip_point = da_chip_point + chipvalue;
        da_chip_text.text = da_chip_point.ToString();
        da_chip.SetActive(true);

        ca_chip_point = ca_chip_point + chipvalue;
        ca_chip_text.text = ca_chip_point.ToString();
        ca_chip.SetActive(true);

        ha_chip_point = ha_chip_point + chipvalue;
        ha_chip_text.text = ha_chip_point.ToString();
        ha_chip.SetActive(true);

        setpointPrefs();
        updateTicketPrice();
    }
    /// <summary>
    /// Adds one chip to each of the four cards whose field names start with s: sj, sq, sk and sa.
    /// </summary>
    public void AllSpread()
    {
        sj_chip_point = sj_chip_point + chipvalue;
        sj_chip_text.text = sj_chip_point.ToString();
        sj_chip.SetActive(true);

        sq_chip_point = sq_chip_point + chipvalue;
        sq_chip_text.text = sq_chip_point.ToString();
        sq_chip.SetActive(true);

        sk_chip_point = sk_chip_point + chipvalue;
        sk_chip_text.text = sk_chip_point.ToString();
        sk_chip.SetActive(true);

        sa_chip_point = sa_chip_point + chipvalue;
        sa_chip_text.text = sa_chip_point.ToString();
        sa_chip.SetActive(true);

        setpointPrefs();
        updateTicketPrice();
    }
    /// <summary>
    /// Adds one chip to dj, dq, dk and da. With chipvalue 5 on an empty board, the price becomes $
    /// 20.
    /// </summary>
    public void AllDiamond()
    {
        dj_chip_point = dj_chip_point + chipvalue;
        dj_chip_text.text = dj_chip_point.ToString();
        dj_chip.SetActive(true);

        dq_chip_point = dq_chip_point + chipvalue;
        dq_chip_text.text = dq_chip_point.ToString();
        dq_chip.SetActive(true);

        dk_chip_point = dk_chip_point + chipvalue;
        dk_chip_text.text = dk_chip_point.ToString();
        dk_chip.SetActive(true);

        da_chip_point = da_chip_point + chipvalue;
        da_chip_text.text = da_chip_point.ToString();
        da_chip.SetActive(true);

        setpointPrefs();
        updateTicketPrice();
    }
    /// <summary>
    /// Adds one chip to cj, cq, ck and ca. After two calls with chipvalue 10 on an empty board,
    /// each of them holds 20.
    /// </summary>
    public void AllClubs()
    {
        cj_chip_point = cj_chip_point + chipvalue;
        cj_chip_text.text = cj_chip_point.ToString();
        cj_chip.SetActive(true);

        cq_chip_point = cq_chip_point + chipvalue;
        cq_chip_text.text = cq_chip_point.ToString();
        cq_chip.SetActive(true);

        ck_chip_point = ck_chip_point + chipvalue;
        ck_chip_text.text = ck_chip_point.ToString();
        ck_chip.SetActive(true);

        ca_chip_point = ca_chip_point + chipvalue;
        ca_chip_text.text = ca_chip_point.ToString();
        ca_chip.SetActive(true);
        setpointPrefs();
        updateTicketPrice();
    }
    /// <summary>
    /// Adds one chip to hj, hq, hk and ha, then saves all sixteen amounts through setpointPrefs
    /// before repricing.
    /// </summary>
    public void AllHearts()
    {
        hj_chip_point = hj_chip_point + chipvalue;
        hj_chip_text.text = hj_chip_point.ToString();
        hj_chip.SetActive(true);

        hq_chip_point = hq_chip_point + chipvalue;
        hq_chip_text.text = hq_chip_point.ToString();
        hq_chip.SetActive(true);

        hk_chip_point = hk_chip_point + chipvalue;
        hk_chip_text.text = hk_chip_point.ToString();
        hk_chip.SetActive(true);

        ha_chip_point = ha_chip_point + chipvalue;
        ha_chip_text.text = ha_chip_point.ToString();
        ha_chip.SetActive(true);

        setpointPrefs();
        updateTicketPrice();
    }
    /// <summary>
    /// Writes every field, not label, under its *_point key. Clear and the group adders call it,
    /// while the single-card handlers write only their own key.
    /// </summary>
    public void setpointPrefs()
    {
        PlayerPrefs.SetInt("sj_point", sj_chip_point);
        PlayerPrefs.SetInt("sq_point", sq_chip_point);
        PlayerPrefs.SetInt("sk_point", sk_chip_point);
        PlayerPrefs.SetInt("dj_point", dj_chip_point);
        PlayerPrefs.SetInt("dq_point", dq_chip_point);
        PlayerPrefs.SetInt("dk_point", dk_chip_point);
        PlayerPrefs.SetInt("cj_point", cj_chip_point);
        PlayerPrefs.SetInt("cq_point", cq_chip_point);
        PlayerPrefs.SetInt("ck_point", ck_chip_point);
        PlayerPrefs.SetInt("hj_point", hj_chip_point);
        PlayerPrefs.SetInt("hq_point", hq_chip_point);
        PlayerPrefs.SetInt("hk_point", hk_chip_point);
        PlayerPrefs.SetInt("sa_point", sa_chip_point);
        PlayerPrefs.SetInt("da_point", da_chip_point);
        PlayerPrefs.SetInt("ca_point", ca_chip_point);
        PlayerPrefs.SetInt("ha_point", ha_chip_point);
    }
    /// <summary>
    /// Replaces the board with a random pick chosen by a. Each mode first clears the board, then
    /// either gives one chip to cards picked by random draws, or fills a set of cards with one chip
    /// each and empties cards picked by draws. Any a other than 2, 4, 8, 10, 12 or 14 leaves the
    /// cleared board at $ 0.
    /// </summary>
    public void RandomCard(int a)
    {
        // Clearing first means every mode starts from zero, so the additions below leave each
        // picked card at exactly chipvalue.
        Clear();
        if (a == 2)
        {
            // Each draw is compared with the branches below, and only the branch whose number it
            // equals puts a chip on its card, so each draw adds to at most one card. For example,
            // a btnval1 of 3 puts chipvalue on ck.
            int btnval1 = UnityEngine.Random.Range(1, 5);
            int btnval2 = UnityEngine.Random.Range(4, 9);
            int btnval3 = UnityEngine.Random.Range(8, 10);
            int btnval4 = UnityEngine.Random.Range(11, 12);

            if (btnval1 == 1)
            {
                dk_chip.SetActive(true);
                dk_chip_point = dk_chip_point + chipvalue;
                dk_chip_text.text = dk_chip_point.ToString();
            }
            if (btnval1 == 2)
            {
                sk_chip.SetActive(true);
                sk_chip_point = sk_chip_point + chipvalue;
                sk_chip_text.text = sk_chip_point.ToString();
            }
            if (btnval1 == 3)
            {
                ck_chip.SetActive(true);
                ck_chip_point = ck_chip_point + chipvalue;
                ck_chip_text.text = ck_chip_point.ToString();
            }
            if (btnval1 == 4)
            {
                sa_chip.SetActive(true);
                sa_chip_point = sa_chip_point + chipvalue;
                sa_chip_text.text = sa_chip_point.ToString();
            }
            if (btnval1 == 5)
            {
                da_chip.SetActive(true);
                da_chip_point = da_chip_point + chipvalue;
                da_chip_text.text = da_chip_point.ToString();
            }


            if (btnval2 == 4)
            {
                cq_chip.SetActive(true);
                cq_chip_point = cq_chip_point + chipvalue;
                cq_chip_text.text = cq_chip_point.ToString();
            }
            if (btnval2 == 5)
            {
                hk_chip.SetActive(true);
                hk_chip_point = hk_chip_point + chipvalue;
                hk_chip_text.text = hk_chip_point.ToString();
            }
            if (btnval2 == 6)
            {
                hq_chip.SetActive(true);
                hq_chip_point = hq_chip_point + chipvalue;
                hq_chip_text.text = hq_chip_point.ToString();
            }
            if (btnval2 == 7)
            {
                sq_chip.SetActive(true);
                sq_chip_point = sq_chip_point + chipvalue;
                sq_chip_text.text = sq_chip_point.ToString();
            }
            if (btnval2 == 8)
            {
                ca_chip.SetActive(true);
                ca_chip_point = ca_chip_point + chipvalue;
                ca_chip_text.text = ca_chip_point.ToString();
            }
            if (btnval2 == 9)
            {
                ha_chip.SetActive(true);
                ha_chip_point = ha_chip_point + chipvalue;
                ha_chip_text.text = ha_chip_point.ToString();
            }
        }
        // Mode 4 tests four draws, each choosing at most one card from its own group, so up to
        // four cards get one chip each.
        if (a == 4)
        {
            int btnval1 = UnityEngine.Random.Range(1, 3);
            int btnval2 = UnityEngine.Random.Range(4, 7);
            int btnval3 = UnityEngine.Random.Range(8, 10);
            int btnval4 = UnityEngine.Random.Range(11, 12);

            if (btnval1 == 1)
            {
                da_chip.SetActive(true);
                da_chip_point = da_chip_point + chipvalue;
                da_chip_text.text = da_chip_point.ToString();
            }
            if (btnval1 == 2)
            {
                sk_chip.SetActive(true);
                sk_chip_point = sk_chip_point + chipvalue;
                sk_chip_text.text = sk_chip_point.ToString();
            }
            if (btnval1 == 3)
            {
                ck_chip.SetActive(true);
                ck_chip_point = ck_chip_point + chipvalue;
                ck_chip_text.text = ck_chip_point.ToString();
            }


            if (btnval2 == 4)
            {
                cq_chip.SetActive(true);
                cq_chip_point = cq_chip_point + chipvalue;
                cq_chip_text.text = cq_chip_point.ToString();
            }
            if (btnval2 == 5)
            {
                ha_chip.SetActive(true);
                ha_chip_point = ha_chip_point + chipvalue;
                ha_chip_text.text = ha_chip_point.ToString();
            }
            if (btnval2 == 6)
            {
                hq_chip.SetActive(true);
                hq_chip_point = hq_chip_point + chipvalue;
                hq_chip_text.text = hq_chip_point.ToString();
            }
            if (btnval2 == 7)
            {
                sq_chip.SetActive(true);
                sq_chip_point = sq_chip_point + chipvalue;
                sq_chip_text.text = sq_chip_point.ToString();
            }

            if (btnval3 == 8)
            {
                dq_chip.SetActive(true);
                dq_chip_point = dq_chip_point + chipvalue;
                dq_chip_text.text = dq_chip_point.ToString();
            }
            if (btnval3 == 9)
            {
                dj_chip.SetActive(true);
                dj_chip_point = dj_chip_point + chipvalue;
                dj_chip_text.text = dj_chip_point.ToString();
            }
            if (btnval3 == 10)
            {
                sj_chip.SetActive(true);
                sj_chip_point = sj_chip_point + chipvalue;
                sj_chip_text.text = sj_chip_point.ToString();
            }


            if (btnval4 == 11)
            {
                cj_chip.SetActive(true);
                cj_chip_point = cj_chip_point + chipvalue;
                cj_chip_text.text = cj_chip_point.ToString();
            }
            if (btnval4 == 12)
            {
                hj_chip.SetActive(true);
                hj_chip_point = hj_chip_point + chipvalue;
                hj_chip_text.text = hj_chip_point.ToString();
            }
        }
        // Mode 8 first puts one chip on twelve cards, every card except sk, da, cq and ha, and
        // then each draw may empty one of them. With chipvalue 10 the board starts at $ 120, and a
        // btnval1 of 1 empties dk and takes 10 off.
        if (a == 8)
        {
            int btnval1 = UnityEngine.Random.Range(1, 3);
            int btnval2 = UnityEngine.Random.Range(4, 7);
            int btnval3 = UnityEngine.Random.Range(8, 10);
            int btnval4 = UnityEngine.Random.Range(11, 12);

            sa_chip.SetActive(true);
            dk_chip.SetActive(true);
            hk_chip.SetActive(true);
            ck_chip.SetActive(true);
            sq_chip.SetActive(true);
            dq_chip.SetActive(true);
            hq_chip.SetActive(true);
            ca_chip.SetActive(true);
            sj_chip.SetActive(true);
            dj_chip.SetActive(true);
            hj_chip.SetActive(true);
            cj_chip.SetActive(true);

            // Assigning rather than adding gives the same result here, because Clear has just
            // zeroed every field.
            sa_chip_point = chipvalue;
            sq_chip_point = chipvalue;
            sj_chip_point = chipvalue;
            dk_chip_point = chipvalue;
            dq_chip_point = chipvalue;
            dj_chip_point = chipvalue;
            hk_chip_point = chipvalue;
            hq_chip_point = chipvalue;
            hj_chip_point = chipvalue;
            ck_chip_point = chipvalue;
            ca_chip_point = chipvalue;
            cj_chip_point = chipvalue;

            sa_chip_text.text = sa_chip_point.ToString();
            sq_chip_text.text = sq_chip_point.ToString();
            sj_chip_text.text = sj_chip_point.ToString();
            dk_chip_text.text = dk_chip_point.ToString();
            dq_chip_text.text = dq_chip_point.ToString();
            dj_chip_text.text = dj_chip_point.ToString();
            hk_chip_text.text = hk_chip_point.ToString();
            hq_chip_text.text = hq_chip_point.ToString();
            hj_chip_text.text = hj_chip_point.ToString();
            ck_chip_text.text = ck_chip_point.ToString();
            ca_chip_text.text = ca_chip_point.ToString();
            cj_chip_text.text = cj_chip_point.ToString();

            // An emptied card has its field, label and marker reset together, which keeps the
            // label equal to the field for pricing.
            if (btnval1 == 1)
            {
                dk_chip.SetActive(false);
                dk_chip_point = 0;
                dk_chip_text.text = "0";
            }
            if (btnval1 == 2)
            {
                sa_chip.SetActive(false);
                sa_chip_point = 0;
                sa_chip_text.text = "0";
            }
            if (btnval1 == 3)
            {
                ck_chip.SetActive(false);
                ck_chip_point = 0;
                ck_chip_text.text = "0";
            }
            if (btnval2 == 4)
            {
                ca_chip.SetActive(false);
                ca_chip_point = 0;
                ca_chip_text.text = "0";
            }
            if (btnval2 == 5)
            {
                hk_chip.SetActive(false);
                hk_chip_point = 0;
                hk_chip_text.text = "0";
            }
            if (btnval2 == 6)
            {
                hq_chip.SetActive(false);
                hq_chip_point = 0;
                hq_chip_text.text = "0";
            }
            if (btnval2 == 7)
            {
                sq_chip.SetActive(false);
                sq_chip_point = 0;
                sq_chip_text.text = "0";
            }

            if (btnval3 == 8)
            {
                dq_chip.SetActive(false);
                dq_chip_point = 0;
                dq_chip_text.text = "0";
            }
            if (btnval3 == 9)
            {
                dj_chip.SetActive(false);
                dj_chip_point = 0;
                dj_chip_text.text = "0";
            }
            if (btnval3 == 10)
            {
                sj_chip.SetActive(false);
                sj_chip_point = 0;
                sj_chip_text.text = "0";
            }
            if (btnval4 == 11)
            {
                cj_chip.SetActive(false);
                cj_chip_point = 0;
                cj_chip_text.text = "0";
            }
            if (btnval4 == 12)
            {
                hj_chip.SetActive(false);
                hj_chip_point = 0;
                hj_chip_text.text = "0";
            }
        }
        // Mode 10 fills twelve cards, every card except dk, ck, da and ha, with one chip each. The
        // draws btnval1 and btnval2 may then each empty one card.
        if (a == 10)
        {
            int btnval1 = UnityEngine.Random.Range(1, 3);
            int btnval2 = UnityEngine.Random.Range(4, 7);
            int btnval3 = UnityEngine.Random.Range(8, 10);
            int btnval4 = UnityEngine.Random.Range(11, 12);

            sk_chip.SetActive(true);
            sa_chip.SetActive(true);
            hk_chip.SetActive(true);
            ca_chip.SetActive(true);
            sq_chip.SetActive(true);
            dq_chip.SetActive(true);
            hq_chip.SetActive(true);
            cq_chip.SetActive(true);
            sj_chip.SetActive(true);
            dj_chip.SetActive(true);
            hj_chip.SetActive(true);
            cj_chip.SetActive(true);

            sk_chip_point = chipvalue;
            sq_chip_point = chipvalue;
            sj_chip_point = chipvalue;
            sa_chip_point = chipvalue;
            dq_chip_point = chipvalue;
            dj_chip_point = chipvalue;
            hk_chip_point = chipvalue;
            hq_chip_point = chipvalue;
            hj_chip_point = chipvalue;
            ca_chip_point = chipvalue;
            cq_chip_point = chipvalue;
            cj_chip_point = chipvalue;

            sk_chip_text.text = sk_chip_point.ToString();
            sq_chip_text.text = sq_chip_point.ToString();
            sj_chip_text.text = sj_chip_point.ToString();
            sa_chip_text.text = sa_chip_point.ToString();
            dq_chip_text.text = dq_chip_point.ToString();
            dj_chip_text.text = dj_chip_point.ToString();
            hk_chip_text.text = hk_chip_point.ToString();
            hq_chip_text.text = hq_chip_point.ToString();
            hj_chip_text.text = hj_chip_point.ToString();
            ca_chip_text.text = ca_chip_point.ToString();
            cq_chip_text.text = cq_chip_point.ToString();
            cj_chip_text.text = cj_chip_point.ToString();

            // A matching draw returns its card to 0 and hides the marker. With chipvalue 5 the
            // full set costs $ 60, and each emptied card takes 5 off.
            if (btnval1 == 1)
            {
                sa_chip.SetActive(false);
                sa_chip_point = 0;
                sa_chip_text.text = "0";
            }
            if (btnval1 == 2)
            {
                sk_chip.SetActive(false);
                sk_chip_point = 0;
                sk_chip_text.text = "0";
            }
            if (btnval1 == 3)
            {
                ca_chip.SetActive(false);
                ca_chip_point = 0;
                ca_chip_text.text = "0";
            }
            if (btnval2 == 4)
            {
                cq_chip.SetActive(false);
                cq_chip_point = 0;
                cq_chip_text.text = "0";
            }
            if (btnval2 == 5)
            {
                hk_chip.SetActive(false);
                hk_chip_point = 0;
                hk_chip_text.text = "0";
            }
            if (btnval2 == 6)
            {
                hq_chip.SetActive(false);
                hq_chip_point = 0;
                hq_chip_text.text = "0";
            }
            if (btnval2 == 7)
            {
                sq_chip.SetActive(false);
                sq_chip_point = 0;
                sq_chip_text.text = "0";
            }
        }
        // Mode 14 fills all sixteen cards with one chip each. Then btnval1 may empty one of sk,
        // sa, sq and sj, and btnval2 one of dj, dq, dk and da.
        if (a == 14)
        {
            int btnval1 = UnityEngine.Random.Range(1, 4);
            int btnval2 = UnityEngine.Random.Range(5, 8);
            int btnval3 = UnityEngine.Random.Range(9, 12);
            int btnval4 = UnityEngine.Random.Range(13, 16);

            sk_chip.SetActive(true);
            dk_chip.SetActive(true);
            hk_chip.SetActive(true);
            ck_chip.SetActive(true);
            sq_chip.SetActive(true);
            dq_chip.SetActive(true);
            hq_chip.SetActive(true);
            cq_chip.SetActive(true);
            sj_chip.SetActive(true);
            dj_chip.SetActive(true);
            hj_chip.SetActive(true);
            cj_chip.SetActive(true);
            sa_chip.SetActive(true);
            da_chip.SetActive(true);
            ca_chip.SetActive(true);
            ha_chip.SetActive(true);

            sk_chip_point = chipvalue;
            sq_chip_point = chipvalue;
            sj_chip_point = chipvalue;
            dk_chip_point = chipvalue;
            dq_chip_point = chipvalue;
            dj_chip_point = chipvalue;
            hk_chip_point = chipvalue;
            hq_chip_point = chipvalue;
            hj_chip_point = chipvalue;
            ck_chip_point = chipvalue;
            cq_chip_point = chipvalue;
            cj_chip_point = chipvalue;
            sa_chip_point = chipvalue;
            da_chip_point = chipvalue;
            ca_chip_point = chipvalue;
            ha_chip_point = chipvalue;

            sk_chip_text.text = sk_chip_point.ToString();
            sq_chip_text.text = sq_chip_point.ToString();
            sj_chip_text.text = sj_chip_point.ToString();
            dk_chip_text.text = dk_chip_point.ToString();
            dq_chip_text.text = dq_chip_point.ToString();
            dj_chip_text.text = dj_chip_point.ToString();
            hk_chip_text.text = hk_chip_point.ToString();
            hq_chip_text.text = hq_chip_point.ToString();
            hj_chip_text.text = hj_chip_point.ToString();
            ck_chip_text.text = ck_chip_point.ToString();
            cq_chip_text.text = cq_chip_point.ToString();
            cj_chip_text.text = cj_chip_point.ToString();
            // The four ace labels copy cj_chip_point, which at this point equals chipvalue like
            // every other field, so each label still matches its own field.
            sa_chip_text.text = cj_chip_point.ToString();
            da_chip_text.text = cj_chip_point.ToString();
            ca_chip_text.text = cj_chip_point.ToString();
            ha_chip_text.text = cj_chip_point.ToString();

            if (btnval1 == 1)
            {
                sk_chip.SetActive(false);
                sk_chip_point = 0;
                sk_chip_text.text = "0";
            }
            if (btnval1 == 2)
            {
                sa_chip.SetActive(false);
                sa_chip_point = 0;
                sa_chip_text.text = "0";
            }
            if (btnval1 == 3)
            {
                sq_chip.SetActive(false);
                sq_chip_point = 0;
                sq_chip_text.text = "0";
            }
            if (btnval1 == 4)
            {
                sj_chip.SetActive(false);
                sj_chip_point = 0;
                sj_chip_text.text = "0";
            }
            if (btnval2 == 5)
            {
                dj_chip.SetActive(false);
                dj_chip_point = 0;
                dj_chip_text.text = "0";
            }
            if (btnval2 == 6)
            {
                dq_chip.SetActive(false);
                dq_chip_point = 0;
                dq_chip_text.text = "0";
            }
            if (btnval2 == 7)
            {
                dk_chip.SetActive(false);
                dk_chip_point = 0;
                dk_chip_text.text = "0";
            }
            if (btnval2 == 8)
            {
                da_chip.SetActive(false);
                da_chip_point = 0;
                da_chip_text.text = "0";
            }
        }
        // Mode 12 fills all sixteen cards, then each of four draws may empty one card from its own
        // group: the s cards, the d cards, the c cards and the h cards. With chipvalue 5 the full
        // board is $ 80, and each emptied card takes 5 off.
        if (a == 12)
        {
            int btnval1 = UnityEngine.Random.Range(1, 4);
            int btnval2 = UnityEngine.Random.Range(5, 8);
            int btnval3 = UnityEngine.Random.Range(9, 12);
            int btnval4 = UnityEngine.Random.Range(13, 16);

            sk_chip.SetActive(true);
            dk_chip.SetActive(true);
            hk_chip.SetActive(true);
            ck_chip.SetActive(true);
            sq_chip.SetActive(true);
            dq_chip.SetActive(true);
            hq_chip.SetActive(true);
            cq_chip.SetActive(true);
            sj_chip.SetActive(true);
            dj_chip.SetActive(true);
            hj_chip.SetActive(true);
            cj_chip.SetActive(true);
            sa_chip.SetActive(true);
            da_chip.SetActive(true);
            ca_chip.SetActive(true);
            ha_chip.SetActive(true);

            sk_chip_point = chipvalue;
            sq_chip_point = chipvalue;
            sj_chip_point = chipvalue;
            dk_chip_point = chipvalue;
            dq_chip_point = chipvalue;
            dj_chip_point = chipvalue;
            hk_chip_point = chipvalue;
            hq_chip_point = chipvalue;
            hj_chip_point = chipvalue;
            ck_chip_point = chipvalue;
            cq_chip_point = chipvalue;
            cj_chip_point = chipvalue;
            sa_chip_point = chipvalue;
            da_chip_point = chipvalue;
            ca_chip_point = chipvalue;
            ha_chip_point = chipvalue;

            sk_chip_text.text = sk_chip_point.ToString();
            sq_chip_text.text = sq_chip_point.ToString();
            sj_chip_text.text = sj_chip_point.ToString();
            dk_chip_text.text = dk_chip_point.ToString();
            dq_chip_text.text = dq_chip_point.ToString();
            dj_chip_text.text = dj_chip_point.ToString();
            hk_chip_text.text = hk_chip_point.ToString();
            hq_chip_text.text = hq_chip_point.ToString();
            hj_chip_text.text = hj_chip_point.ToString();
            ck_chip_text.text = ck_chip_point.ToString();
            cq_chip_text.text = cq_chip_point.ToString();
            cj_chip_text.text = cj_chip_point.ToString();
            sa_chip_text.text = cj_chip_point.ToString();
            da_chip_text.text = cj_chip_point.ToString();
            ca_chip_text.text = cj_chip_point.ToString();
            ha_chip_text.text = cj_chip_point.ToString();


            if (btnval1 == 1)
            {
                sk_chip.SetActive(false);
                sk_chip_point = 0;
                sk_chip_text.text = "0";
            }
            if (btnval1 == 2)
            {
                sa_chip.SetActive(false);
                sa_chip_point = 0;
                sa_chip_text.text = "0";
            }
            if (btnval1 == 3)
            {
                sq_chip.SetActive(false);
                sq_chip_point = 0;
                sq_chip_text.text = "0";
            }
            if (btnval1 == 4)
            {
                sj_chip.SetActive(false);
                sj_chip_point = 0;
                sj_chip_text.text = "0";
            }
            if (btnval2 == 5)
            {
                dj_chip.SetActive(false);
                dj_chip_point = 0;
                dj_chip_text.text = "0";
            }
            if (btnval2 == 6)
            {
                dq_chip.SetActive(false);
                dq_chip_point = 0;
                dq_chip_text.text = "0";
            }
            if (btnval2 == 7)
            {
                dk_chip.SetActive(false);
                dk_chip_point = 0;
                dk_chip_text.text = "0";
            }
            if (btnval2 == 8)
            {
                da_chip.SetActive(false);
                da_chip_point = 0;
                da_chip_text.text = "0";
            }

            // btnval3 may empty one of cj, cq, ck or ca.
            if (btnval3 == 9)
            {
                cj_chip.SetActive(false);
                cj_chip_point = 0;
                cj_chip_text.text = "0";
            }
            if (btnval3 == 10)
            {
                cq_chip.SetActive(false);
                cq_chip_point = 0;
                cq_chip_text.text = "0";
            }
            if (btnval3 == 11)
            {
                ck_chip.SetActive(false);
                ck_chip_point = 0;
                ck_chip_text.text = "0";
            }
            if (btnval3 == 12)
            {
                ca_chip.SetActive(false);
                ca_chip_point = 0;
                ca_chip_text.text = "0";
            }

            // btnval4 may empty one of hj, hq, hk or ha.
            if (btnval4 == 13)
            {
                hj_chip.SetActive(false);
                hj_chip_point = 0;
                hj_chip_text.text = "0";
            }
            if (btnval4 == 14)
            {
                hq_chip.SetActive(false);
                hq_chip_point = 0;
                hq_chip_text.text = "0";
            }
            if (btnval4 == 15)
            {
                hk_chip.SetActive(false);
                hk_chip_point = 0;
                hk_chip_text.text = "0";
            }
            if (btnval4 == 16)
            {
                ha_chip.SetActive(false);
                ha_chip_point = 0;
                ha_chip_text.text = "0";
            }
        }
        // Repricing reads the labels, which every branch above kept equal to the fields.
        updateTicketPrice();
    }
    /// <summary>
    /// Sums the sixteen labels, not the fields, into total and shows the result with a "$ " prefix.
    /// For example, labels of 15 on sj, 10 on dk and 0 elsewhere give total 25 and the text "$ 25".
    /// A label that is not an integer makes int.Parse throw before total is assigned.
    /// </summary>
    public void updateTicketPrice()
    {
        total = int.Parse(sj_chip_text.text) + int.Parse(sq_chip_text.text) + int.Parse(sk_chip_text.text)
            + int.Parse(dj_chip_text.text) + int.Parse(dq_chip_text.text) + int.Parse(dk_chip_text.text) +
           int.Parse(cj_chip_text.text) + int.Parse(cq_chip_text.text) + int.Parse(ck_chip_text.text)
           + int.Parse(hj_chip_text.text) + int.Parse(hq_chip_text.text) + int.Parse(hk_chip_text.text)
           + int.Parse(sa_chip_text.text) + int.Parse(da_chip_text.text) + int.Parse(ca_chip_text.text)
           + int.Parse(ha_chip_text.text);
        ticketpriceText.text = "$ " + total.ToString();
    }
    public void BuyTicket()
    {
        // Finds the first init16card in the scene and has it refresh the balance from the server; the
        // check below still reads the stored balance. The method throws if no such object exists.
        init16card b = FindObjectOfType<init16card>();
        b.UpdateBalance();
        // The win text is reset before the checks, so it reads Win 0 even when the purchase is
        // refused.
        WinamountText.text = "Win 0";
        Debug.Log("bet button clicked");
        // The balance comes from the string key balance, which jg overwrites after each successful
        // sale. It must parse as an int.
        int balance = int.Parse(PlayerPrefs.GetString("balance"));
        // A zero total is refused with Invalid, and no request is sent.
        if (total != 0)
        {
            // An equal balance and total is enough: with a balance of 100, a total of 100 is
            // bought, while 105 shows Low balance.
            if (balance >= total)
            {
                // Turning the button off before the coroutine starts stops a second click from
                // starting another purchase while the first is still pending.
                BuyBtn.enabled = false;
                Debug.Log("Bet Button Disable");
                StartCoroutine(jg());
            }
            else
            {
                ticketpriceText.text = "Low balance";
            }
        }
        else
        {
            ticketpriceText.text = "Invalid";
        }

    }
    /// <summary>
    /// Runs one purchase. It builds the request from the current labels, stores them as the last
    /// bet and waits for the server. On success it records the ticket and balance, prints on
    /// Windows when PrinterOn is set, and clears the board after one second.
    /// </summary>
    private IEnumerator jg()
    {
        // Sets the TLS version that System.Net's ServicePointManager uses for the whole process.
        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
        Debug.Log("Corutine Started ");
        // The game id label is read once here, so the same value is sent, saved with the ticket
        // and printed, even if the label changes while the request is pending.
        drawtime = gameidText.text;

        // no1 to no16 carry the labels in the fixed order sj, sq, sk, dj, dq, dk, cj, cq, ck, hj,
        // hq, hk, sa, da, ca, ha, which is also the printed list's order. total is the field from
        // the last reprice, and player comes from the uname key.
        string postURL = StaticStrings.baseURL + "16cardapi.php?method=buyticket&player=" + PlayerPrefs.GetString("uname") + "&gameid=" + drawtime + "&no1=" + sj_chip_text.text + "&no2=" + sq_chip_text.text + "&no3=" + sk_chip_text.text + "&no4=" + dj_chip_text.text + "&no5=" + dq_chip_text.text + "&no6=" + dk_chip_text.text + "&no7=" + cj_chip_text.text + "&no8=" + cq_chip_text.text + "&no9=" + ck_chip_text.text + "&no10=" + hj_chip_text.text + "&no11=" + hq_chip_text.text + "&no12=" + hk_chip_text.text + "&no13=" + sa_chip_text.text + "&no14=" + da_chip_text.text + "&no15=" + ca_chip_text.text + "&no16=" + ha_chip_text.text + "&total=" + total.ToString();
        // Storing before the request means Repeate and RePrint see this bet whether or not the
        // server accepts it.
        StorePoints();
        // The using block disposes the request only after the reply is handled, which includes the
        // one-second wait and the printing.
        using (UnityWebRequest www = UnityWebRequest.Get(postURL))
        {
            // The coroutine resumes on a later frame once the request completes or fails.
            yield return www.Send();
            // On a network or HTTP error, only the error is logged. The board keeps the bet and
            // the button is enabled again, so the purchase can be retried.
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                Debug.Log(www.downloadHandler.text);
                byte[] results = www.downloadHandler.data;
                JSONNode validarray = JSON.Parse(www.downloadHandler.text);
                // The reply is read as JSON. A sale succeeds only when its message field is the
                // string success, and then ticketid and balance are read from the same reply.
                if (validarray["message"] == "success")
                {
                    betsuccesstext.SetActive(true);
                    // tid is reused for the saved ticket_id key, the TID line and the barcode.
                    string tid = (string)validarray["ticketid"];
                    // The ticket id and its game id are saved for RePrint on every sale, printed or not.
                    PlayerPrefs.SetString("ticket_id", tid);
                    PlayerPrefs.SetString("ticket_gameid", drawtime);
                    // The new balance replaces the stored string that BuyTicket parses before the
                    // next purchase.
                    PlayerPrefs.SetString("balance", (string)validarray["balance"]);
                    TicketIDText.text = "Ticket ID:" + (string)validarray["ticketid"];
                    betsuccess.Play();
                    balanceText.text = validarray["balance"].ToString();
                    // The PDF is written and printed only in a Windows player or the Windows
                    // editor. Elsewhere the sale goes straight to the wait and the clear.
                    if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
                    {
                        if (PrinterOn)
                        {
                            // FileMode.OpenOrCreate does not shorten an existing file, so deleting
                            // it first stops a shorter new ticket from being followed by bytes of
                            // the old one.
                            if (File.Exists(path))
                            {
                                File.Delete(path);
                            }
                            using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write))
                            {
                                // An A8 page with zero margins. Every paragraph and the barcode
                                // are centred on it.
                                Document document = new Document(PageSize.A8, 0, 0, 0, 0);
                                PdfWriter writer = PdfWriter.GetInstance(document, fs);
                                document.Open();
                                document.NewPage();
                                BaseFont bf = BaseFont.CreateFont(BaseFont.HELVETICA_BOLD, BaseFont.CP1252, false);
                                // Three bold sizes: 8 for the small lines and the entry list, 9
                                // for the ids and the total, and 13 for the Jackpot heading.
                                iTextSharp.text.Font fontOne = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD);
                                iTextSharp.text.Font fontTwo = FontFactory.GetFont("Arial", 9, iTextSharp.text.Font.BOLD);
                                iTextSharp.text.Font fontThree = FontFactory.GetFont("Arial", 13, iTextSharp.text.Font.BOLD);

                                Paragraph firstline = new Paragraph("For Amusement Only", fontOne);
                                firstline.Alignment = Element.ALIGN_CENTER;
                                document.Add(firstline);

                                Paragraph fourthline = new Paragraph("Jackpot", fontThree);
                                fourthline.Alignment = Element.ALIGN_CENTER;
                                document.Add(fourthline);

                                Paragraph fifthline = new Paragraph("Game : 16 CARD", fontOne);
                                fifthline.Alignment = Element.ALIGN_CENTER;
                                document.Add(fifthline);

                                // The TID is the id from this reply, and the agent is the uname
                                // key that was also sent as player.
                                Paragraph sixthline = new Paragraph(string.Format("TID : {0}    Agent:{1}", tid, PlayerPrefs.GetString("uname")), fontTwo);
                                sixthline.Alignment = Element.ALIGN_CENTER;
                                document.Add(sixthline);

                                Paragraph sevenline = new Paragraph(string.Format("Game ID : {0}", drawtime), fontTwo);
                                sevenline.Alignment = Element.ALIGN_CENTER;
                                document.Add(sevenline);

                                // drawtime must parse as an int count of seconds. It is shown in
                                // local time as a two-digit day, month and year, then a literal
                                // ||, then hour, minute and AM/PM designator on a 12-hour clock.
                                Paragraph seventhline = new Paragraph(string.Format("Draw Time : {0}", UnixTimeStampToDateTime(int.Parse(drawtime)).ToLocalTime().ToString("dd/MM/yy || hh:mm:tt")), fontOne);
                                seventhline.Alignment = Element.ALIGN_CENTER;
                                document.Add(seventhline);

                                // Ticket Time is the machine's current time when the PDF is
                                // written, in the same format as Draw Time.
                                Paragraph sorthline = new Paragraph(string.Format("Ticket Time : {0}", System.DateTime.Now.ToLocalTime().ToString("dd/MM/yy || hh:mm:tt")), fontOne);
                                sorthline.Alignment = Element.ALIGN_CENTER;
                                document.Add(sorthline);

                                // The printed total is the same field that was sent in the
                                // request; it is not recomputed from the list.
                                Paragraph fourteenthline = new Paragraph(string.Format("Total : {0}", total), fontTwo);
                                fourteenthline.Alignment = Element.ALIGN_CENTER;
                                document.Add(fourteenthline);

                                // Entries are listed only for cards whose *_chip_point field is
                                // non-zero, but the amount printed is the label text. Before each
                                // entry after the first, a line break is inserted when count is a
                                // multiple of 3, otherwise two spaces. For example, with count at
                                // 0, entries 1 to 3 share a line and entry 4 starts a new one.
                                // count starts at 0 for each ticket.
                                count = 0;
                                string data = "";
                                if (sj_chip_point != 0)
                                {
                                    data = data + string.Format(" {0}  Pt : {1}", "JS", sj_chip_text.text);
                                    count++;
                                }
                                if (sq_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        data = data + string.Format("\n {0}  Pt : {1}", "QS", sq_chip_text.text);
                                    }
                                    else
                                    {
                                        data = data + string.Format("  {0}  Pt : {1}", "QS", sq_chip_text.text);
                                    }
                                    count++;
                                }
                                if (sk_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        data = data + string.Format("\n {0}  Pt : {1}", "KS", sk_chip_text.text);
                                    }
                                    else
                                    {
                                        data = data + string.Format("  {0}  Pt : {1}", "KS", sk_chip_text.text);
                                    }
                                    count++;
                                }
                                if (dj_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        data = data + string.Format("\n {0}  Pt : {1}", "JD", dj_chip_text.text);
                                    }
                                    else
                                    {
                                        data = data + string.Format("  {0}  Pt : {1}", "JD", dj_chip_text.text);
                                    }
                                    count++;
                                }
                                if (dq_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        data = data + string.Format("\n {0}  Pt : {1}", "QD", dq_chip_text.text);
                                    }
                                    else
                                    {
                                        data = data + string.Format("  {0}  Pt : {1}", "QD", dq_chip_text.text);
                                    }
                                    count++;
                                }
                                if (dk_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        data = data + string.Format("\n {0}  Pt : {1}", "KD", dk_chip_text.text);
                                    }
                                    else
                                    {
                                        data = data + string.Format("  {0}  Pt : {1}", "KD", dk_chip_text.text);
                                    }
                                    count++;
                                }
                                if (cj_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        data = data + string.Format("\n {0}  Pt : {1}", "JC", cj_chip_text.text);
                                    }
                                    else
                                    {
                                        data = data + string.Format("  {0}  Pt : {1}", "JC", cj_chip_text.text);
                                    }
                                    count++;
                                }
                                if (cq_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        data = data + string.Format("\n {0}  Pt : {1}", "QC", cq_chip_text.text);
                                    }
                                    else
                                    {
                                        data = data + string.Format("  {0}  Pt : {1}", "QC", cq_chip_text.text);
                                    }
                                    count++;
                                }
                                if (ck_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        data = data + string.Format("\n {0}  Pt : {1}", "KC", ck_chip_text.text);
                                    }
                                    else
                                    {
                                        data = data + string.Format("  {0}  Pt : {1}", "KC", ck_chip_text.text);
                                    }
                                    count++;
                                }
                                if (hj_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        data = data + string.Format("\n {0}  Pt : {1}", "JH", hj_chip_text.text);
                                    }
                                    else
                                    {
                                        data = data + string.Format("  {0}  Pt : {1}", "JH", hj_chip_text.text);
                                    }
                                    count++;
                                }
                                if (hq_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        data = data + string.Format("\n {0}  Pt : {1}", "QH", hq_chip_text.text);
                                    }
                                    else
                                    {
                                        data = data + string.Format("  {0}  Pt : {1}", "QH", hq_chip_text.text);
                                    }
                                    count++;
                                }
                                if (hk_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        data = data + string.Format("\n {0}  Pt : {1}", "KH", hk_chip_text.text);
                                    }
                                    else
                                    {
                                        data = data + string.Format("  {0}  Pt : {1}", "KH", hk_chip_text.text);
                                    }
                                    count++;
                                }
                                if (sa_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        data = data + string.Format("\n {0}  Pt : {1}", "AS", sa_chip_text.text);
                                    }
                                    else
                                    {
                                        data = data + string.Format("  {0}  Pt : {1}", "AS", sa_chip_text.text);
                                    }
                                    count++;
                                }
                                if (da_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        data = data + string.Format("\n {0}  Pt : {1}", "AD", da_chip_text.text);
                                    }
                                    else
                                    {
                                        data = data + string.Format("  {0}  Pt : {1}", "AD", da_chip_text.text);
                                    }
                                    count++;
                                }
                                if (ca_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        data = data + string.Format("\n {0}  Pt : {1}", "AC", ca_chip_text.text);
                                    }
                                    else
                                    {
                                        data = data + string.Format("  {0}  Pt : {1}", "AC", ca_chip_text.text);
                                    }
                                    count++;

                                }
                                if (ha_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        data = data + string.Format("\n {0}  Pt : {1}", "AH", ha_chip_text.text);
                                    }
                                    else
                                    {
                                        data = data + string.Format("  {0}  Pt : {1}", "AH", ha_chip_text.text);
                                    }
                                    count++;

                                }

                                // The whole list is one centred 8-point paragraph, and its \n
                                // breaks and two-space gaps lay out the rows.
                                Paragraph dataline = new Paragraph(data, fontOne);
                                dataline.Alignment = Element.ALIGN_CENTER;
                                document.Add(dataline);

                                PdfContentByte cb = writer.DirectContent;

                                // The barcode encodes the ticket id from this reply and is drawn
                                // in black below the list.
                                Barcode128 code128 = new Barcode128();
                                code128.TextAlignment = Element.ALIGN_CENTER;
                                code128.Code = tid;
                                code128.StartStopText = false;
                                code128.CodeType = iTextSharp.text.pdf.Barcode.EAN13;
                                code128.Extended = true;
                                iTextSharp.text.Image image128 = code128.CreateImageWithBarcode(cb, iTextSharp.text.BaseColor.BLACK, iTextSharp.text.BaseColor.BLACK);
                                image128.Alignment = Element.ALIGN_CENTER;
                                document.Add(image128);

                                Paragraph nint = new Paragraph("**Ticket Not for Sale**", fontOne);
                                nint.Alignment = Element.ALIGN_CENTER;
                                PlayerPrefs.SetString("re_ticket", nint.ToString());
                                document.Add(nint);

                                // Closing the document finishes the PDF before PrintFiles opens
                                // the file. The stream itself is closed by the using block.
                                document.Close();
                                writer.Close();
                            }
                            // A print failure is logged; the sale is made and the board is still cleared.
                            try { PrintFiles(); } catch (Exception e) { Debug.LogException(e); }
                        }
                    }
                    // The success text stays up for one second, and the bet stays on the board
                    // until the wait ends.
                    yield return new WaitForSeconds(1);
                    betsuccesstext.SetActive(false);
                    // Storing again just before Clear keeps the saved bet equal to the labels as
                    // they stand after the wait, including any change made during it.
                    StorePoints();
                    // Clear empties the board and prices it at $ 0 for the next bet.
                    Clear();
                }
                else
                {
                    // A reply without success shows Failed, and the bet stays on the board.
                    ticketpriceText.text = "Failed";
                    betsuccesstext.SetActive(false);
                }
            }

            // Reached after a success, a failure reply or a network error.
            BuyBtn.enabled = true;
        }
    }
    /// <summary>
    /// Saves the current bet as the last stored bet: each label, parsed, under its *_chip_point
    /// key, plus total. These keys are what SetOldChipPoint, Repeate and RePrint read back.
    /// </summary>
    public void StorePoints()
    {
        // Labels, not fields, are parsed here. A label that is not an integer throws and leaves
        // the keys after it unwritten.
        PlayerPrefs.SetInt("sj_chip_point", int.Parse(sj_chip_text.text));
        PlayerPrefs.SetInt("sq_chip_point", int.Parse(sq_chip_text.text));
        PlayerPrefs.SetInt("sk_chip_point", int.Parse(sk_chip_text.text));
        PlayerPrefs.SetInt("dj_chip_point", int.Parse(dj_chip_text.text));
        PlayerPrefs.SetInt("dk_chip_point", int.Parse(dk_chip_text.text));
        PlayerPrefs.SetInt("dq_chip_point", int.Parse(dq_chip_text.text));
        PlayerPrefs.SetInt("cj_chip_point", int.Parse(cj_chip_text.text));
        PlayerPrefs.SetInt("cq_chip_point", int.Parse(cq_chip_text.text));
        PlayerPrefs.SetInt("ck_chip_point", int.Parse(ck_chip_text.text));
        PlayerPrefs.SetInt("hj_chip_point", int.Parse(hj_chip_text.text));
        PlayerPrefs.SetInt("hq_chip_point", int.Parse(hq_chip_text.text));
        PlayerPrefs.SetInt("hk_chip_point", int.Parse(hk_chip_text.text));
        PlayerPrefs.SetInt("sa_chip_point", int.Parse(sa_chip_text.text));
        PlayerPrefs.SetInt("da_chip_point", int.Parse(da_chip_text.text));
        PlayerPrefs.SetInt("ca_chip_point", int.Parse(ca_chip_text.text));
        PlayerPrefs.SetInt("ha_chip_point", int.Parse(ha_chip_text.text));
        // The field total is stored beside the labels. SetOldChipPoint and RePrint read it back as
        // it is, without summing the stored labels.
        PlayerPrefs.SetInt("total", total);

    }
    /// <summary>
    /// Restores the labels, the *_chip_point fields and total from the last stored bet. The
    /// markers are left as they are. Missing keys read as 0.
    /// </summary>
    public void SetOldChipPoint()
    {
        sj_chip_text.text = PlayerPrefs.GetInt("sj_chip_point").ToString();
        sq_chip_text.text = PlayerPrefs.GetInt("sq_chip_point").ToString();
        sk_chip_text.text = PlayerPrefs.GetInt("sk_chip_point").ToString();
        dj_chip_text.text = PlayerPrefs.GetInt("dj_chip_point").ToString();
        dq_chip_text.text = PlayerPrefs.GetInt("dq_chip_point").ToString();
        dk_chip_text.text = PlayerPrefs.GetInt("dk_chip_point").ToString();
        cj_chip_text.text = PlayerPrefs.GetInt("cj_chip_point").ToString();
        cq_chip_text.text = PlayerPrefs.GetInt("cq_chip_point").ToString();
        ck_chip_text.text = PlayerPrefs.GetInt("ck_chip_point").ToString();
        hj_chip_text.text = PlayerPrefs.GetInt("hj_chip_point").ToString();
        hq_chip_text.text = PlayerPrefs.GetInt("hq_chip_point").ToString();
        hk_chip_text.text = PlayerPrefs.GetInt("hk_chip_point").ToString();
        sa_chip_text.text = PlayerPrefs.GetInt("sa_chip_point").ToString();
        da_chip_text.text = PlayerPrefs.GetInt("da_chip_point").ToString();
        ca_chip_text.text = PlayerPrefs.GetInt("ca_chip_point").ToString();
        ha_chip_text.text = PlayerPrefs.GetInt("ha_chip_point").ToString();
        total = PlayerPrefs.GetInt("total");
        sj_chip_point = PlayerPrefs.GetInt("sj_chip_point");
        sq_chip_point = PlayerPrefs.GetInt("sq_chip_point");
        sk_chip_point = PlayerPrefs.GetInt("sk_chip_point");
        dj_chip_point = PlayerPrefs.GetInt("dj_chip_point");
        dq_chip_point = PlayerPrefs.GetInt("dq_chip_point");
        dk_chip_point = PlayerPrefs.GetInt("dk_chip_point");
        cj_chip_point = PlayerPrefs.GetInt("cj_chip_point");
        cq_chip_point = PlayerPrefs.GetInt("cq_chip_point");
        ck_chip_point = PlayerPrefs.GetInt("ck_chip_point");
        hj_chip_point = PlayerPrefs.GetInt("hj_chip_point");
        hq_chip_point = PlayerPrefs.GetInt("hq_chip_point");
        hk_chip_point = PlayerPrefs.GetInt("hk_chip_point");
        sa_chip_point = PlayerPrefs.GetInt("sa_chip_point");
        da_chip_point = PlayerPrefs.GetInt("da_chip_point");
        ca_chip_point = PlayerPrefs.GetInt("ca_chip_point");
        ha_chip_point = PlayerPrefs.GetInt("ha_chip_point");
    }
    /// <summary>
    /// Hands a text and LogoPath to SmartPrinter.PrintDocument from SmartDLL. The ticket paths in
    /// this class print through PrintFiles instead.
    /// </summary>
    public void Printpage(string a)
    {
        SmartPrinter smartPrinter = new SmartPrinter();
        smartPrinter.PrintDocument(a, LogoPath);
    }
    /// <summary>
    /// The PDF is printed by opening it with the shell "print" verb, which needs a program
    /// registered for printing PDFs. That program prints on its own; the game does not wait for it.
    /// If the file is missing, nothing is started.
    /// </summary>
    private void PrintFiles()
    {
        // Logs the path and whether the file exists before trying to print.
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
            // Verb takes effect only when UseShellExecute is true, because verbs are handled by
            // the shell. The window settings ask the started program to stay hidden.
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            process.StartInfo.UseShellExecute = true;
            process.StartInfo.FileName = path;
            process.StartInfo.Verb = "print";
            process.Start();
            // Disposing releases only the Process object; the started program keeps running.
            process.Dispose();
        }
    }
    /// <summary>
    /// Repeat restores the labels, the *_chip_point fields and the total, and shows the markers for
    /// amounts above zero. The price label gets the raw stored total without
    /// the "$ " prefix. A later BuyTicket uses the total field, not this label. A missing key reads
    /// as 0, so that card stays hidden.
    /// </summary>
    public void Repeate()
    {

        SetOldChipPoint();
        ticketpriceText.text = PlayerPrefs.GetInt("total").ToString();

        // Markers are only shown here, never hidden, so a card stored as 0 keeps whatever marker
        // state the board had before Repeate.
        if (int.Parse(sj_chip_text.text) > 0)
        {
            sj_chip.SetActive(true);
        }
        if (int.Parse(sq_chip_text.text) > 0)
        {
            sq_chip.SetActive(true);
        }
        if (int.Parse(sk_chip_text.text) > 0)
        {
            sk_chip.SetActive(true);
        }
        if (int.Parse(cj_chip_text.text) > 0)
        {
            cj_chip.SetActive(true);
        }
        if (int.Parse(cq_chip_text.text) > 0)
        {
            cq_chip.SetActive(true);
        }
        if (int.Parse(ck_chip_text.text) > 0)
        {
            ck_chip.SetActive(true);
        }
        if (int.Parse(dj_chip_text.text) > 0)
        {
            dj_chip.SetActive(true);
        }
        if (int.Parse(dq_chip_text.text) > 0)
        {
            dq_chip.SetActive(true);
        }
        if (int.Parse(dk_chip_text.text) > 0)
        {
            dk_chip.SetActive(true);
        }
        if (int.Parse(hj_chip_text.text) > 0)
        {
            hj_chip.SetActive(true);
        }
        if (int.Parse(hq_chip_text.text) > 0)
        {
            hq_chip.SetActive(true);
        }
        if (int.Parse(hk_chip_text.text) > 0)
        {
            hk_chip.SetActive(true);
        }
        if (int.Parse(sa_chip_text.text) > 0)
        {
            sa_chip.SetActive(true);
        }
        if (int.Parse(da_chip_text.text) > 0)
        {
            da_chip.SetActive(true);
        }
        if (int.Parse(ca_chip_text.text) > 0)
        {
            ca_chip.SetActive(true);
        }
        if (int.Parse(ha_chip_text.text) > 0)
        {
            ha_chip.SetActive(true);
        }
    }
    /// <summary>
    /// Reprint rebuilds the last saved bet from PlayerPrefs, including the fields, so the entry
    /// list can test them. The game id and draw time are those saved with the last ticket (the
    /// current game id label until a ticket is sold).
    /// </summary>
    public void RePrint()
    {
        drawtime = PlayerPrefs.GetString("ticket_gameid", gameidText.text);
        sj_chip_text.text = PlayerPrefs.GetInt("sj_chip_point").ToString();
        sq_chip_text.text = PlayerPrefs.GetInt("sq_chip_point").ToString();
        sk_chip_text.text = PlayerPrefs.GetInt("sk_chip_point").ToString();
        dj_chip_text.text = PlayerPrefs.GetInt("dj_chip_point").ToString();
        dq_chip_text.text = PlayerPrefs.GetInt("dq_chip_point").ToString();
        dk_chip_text.text = PlayerPrefs.GetInt("dk_chip_point").ToString();
        cj_chip_text.text = PlayerPrefs.GetInt("cj_chip_point").ToString();
        cq_chip_text.text = PlayerPrefs.GetInt("cq_chip_point").ToString();
        ck_chip_text.text = PlayerPrefs.GetInt("ck_chip_point").ToString();
        hj_chip_text.text = PlayerPrefs.GetInt("hj_chip_point").ToString();
        hq_chip_text.text = PlayerPrefs.GetInt("hq_chip_point").ToString();
        hk_chip_text.text = PlayerPrefs.GetInt("hk_chip_point").ToString();
        sa_chip_text.text = PlayerPrefs.GetInt("sa_chip_point").ToString();
        da_chip_text.text = PlayerPrefs.GetInt("da_chip_point").ToString();
        ca_chip_text.text = PlayerPrefs.GetInt("ca_chip_point").ToString();
        ha_chip_text.text = PlayerPrefs.GetInt("ha_chip_point").ToString();

        sj_chip_point = PlayerPrefs.GetInt("sj_chip_point"); ;
        sq_chip_point = PlayerPrefs.GetInt("sq_chip_point"); ;
        sk_chip_point = PlayerPrefs.GetInt("sk_chip_point"); ;
        dj_chip_point = PlayerPrefs.GetInt("dj_chip_point"); ;
        dq_chip_point = PlayerPrefs.GetInt("dq_chip_point"); ;
        dk_chip_point = PlayerPrefs.GetInt("dk_chip_point"); ;
        cj_chip_point = PlayerPrefs.GetInt("cj_chip_point"); ;
        cq_chip_point = PlayerPrefs.GetInt("cq_chip_point"); ;
        ck_chip_point = PlayerPrefs.GetInt("ck_chip_point"); ;
        hj_chip_point = PlayerPrefs.GetInt("hj_chip_point"); ;
        hq_chip_point = PlayerPrefs.GetInt("hq_chip_point"); ;
        hk_chip_point = PlayerPrefs.GetInt("hk_chip_point"); ;
        sa_chip_point = PlayerPrefs.GetInt("sa_chip_point"); ;
        da_chip_point = PlayerPrefs.GetInt("da_chip_point"); ;
        ca_chip_point = PlayerPrefs.GetInt("ca_chip_point"); ;
        ha_chip_point = PlayerPrefs.GetInt("ha_chip_point"); ;
        // total comes from the stored key, so the printed total is the one stored with the bet and
        // not a fresh sum of the labels.
        total = PlayerPrefs.GetInt("total");
        // This is the id saved by the last purchase. It is used both in the TID line
        // and in the barcode.
        ticket_id_new = PlayerPrefs.GetString("ticket_id");

        // With printing off, RePrint still loads the stored bet into the labels, fields, total and
        // drawtime, but writes and prints nothing.
        if (PrinterOn)
        {
            // Deleting first, as jg does, stops the OpenOrCreate stream from leaving old bytes
            // after a shorter new file.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write))
            {
                Document document = new Document(PageSize.A8, 0, 0, 0, 0);
                PdfWriter writer = PdfWriter.GetInstance(document, fs);
                document.Open();
                document.NewPage();
                BaseFont bf = BaseFont.CreateFont(BaseFont.HELVETICA_BOLD, BaseFont.CP1252, false);
                iTextSharp.text.Font fontOne = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font fontTwo = FontFactory.GetFont("Arial", 9, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font fontThree = FontFactory.GetFont("Arial", 13, iTextSharp.text.Font.BOLD);

                Paragraph firstline = new Paragraph("For Amusement Only", fontOne);
                firstline.Alignment = Element.ALIGN_CENTER;
                document.Add(firstline);

                // The Duplicate Copy line above the Jackpot heading marks a reprint apart from the
                // original ticket, along with the trailing commas in the list.
                Paragraph fourthline = new Paragraph("Duplicate Copy ", fontOne);
                fourthline.Alignment = Element.ALIGN_CENTER;
                document.Add(fourthline);

                fourthline = new Paragraph("Jackpot", fontThree);
                fourthline.Alignment = Element.ALIGN_CENTER;
                document.Add(fourthline);

                Paragraph fifthline = new Paragraph("Game : 16 CARD", fontOne);
                fifthline.Alignment = Element.ALIGN_CENTER;
                document.Add(fifthline);

                Paragraph sixthline = new Paragraph(string.Format("TID : {0}    Agent:{1}", ticket_id_new, PlayerPrefs.GetString("uname")), fontTwo);
                sixthline.Alignment = Element.ALIGN_CENTER;
                document.Add(sixthline);

                Paragraph sevenline = new Paragraph(string.Format("Game ID : {0}", drawtime), fontTwo);
                sevenline.Alignment = Element.ALIGN_CENTER;
                document.Add(sevenline);

                // The draw time comes from the stored game id, so it matches the original ticket.
                Paragraph seventhline = new Paragraph(string.Format("Draw Time : {0}", UnixTimeStampToDateTime(int.Parse(drawtime)).ToLocalTime().ToString("dd/MM/yy || hh:mm:tt")), fontOne);
                seventhline.Alignment = Element.ALIGN_CENTER;
                document.Add(seventhline);

                // Ticket Time is the time of the reprint, not of the original sale.
                Paragraph sorthline = new Paragraph(string.Format("Ticket Time : {0}", System.DateTime.Now.ToLocalTime().ToString("dd/MM/yy || hh:mm:tt")), fontOne);
                sorthline.Alignment = Element.ALIGN_CENTER;
                document.Add(sorthline);

                Paragraph fourteenthline = new Paragraph(string.Format("Total : {0}", total), fontTwo);
                fourteenthline.Alignment = Element.ALIGN_CENTER;
                document.Add(fourteenthline);

                // Each reprint entry ends with a comma. The line breaks follow the same count % 3
                // rule as the first print, with count starting at 0.
                count = 0;
                string data = "";
                if (sj_chip_point != 0)
                {
                    data = data + string.Format(" {0}  Pt : {1},", "JS", sj_chip_text.text);
                    count++;
                }
                if (sq_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        data = data + string.Format("\n {0}  Pt : {1},", "QS", sq_chip_text.text);
                    }
                    else
                    {
                        data = data + string.Format("  {0}  Pt : {1},", "QS", sq_chip_text.text);
                    }
                    count++;
                }
                if (sk_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        data = data + string.Format("\n {0}  Pt : {1},", "KS", sk_chip_text.text);
                    }
                    else
                    {
                        data = data + string.Format("  {0}  Pt : {1},", "KS", sk_chip_text.text);
                    }
                    count++;
                }
                if (dj_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        data = data + string.Format("\n {0}  Pt : {1},", "JD", dj_chip_text.text);
                    }
                    else
                    {
                        data = data + string.Format("  {0}  Pt : {1},", "JD", dj_chip_text.text);
                    }
                    count++;
                }
                if (dq_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        data = data + string.Format("\n {0}  Pt : {1},", "QD", dq_chip_text.text);
                    }
                    else
                    {
                        data = data + string.Format("  {0}  Pt : {1},", "QD", dq_chip_text.text);
                    }
                    count++;
                }
                if (dk_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        data = data + string.Format("\n {0}  Pt : {1},", "KD", dk_chip_text.text);
                    }
                    else
                    {
                        data = data + string.Format("  {0}  Pt : {1},", "KD", dk_chip_text.text);
                    }
                    count++;
                }
                if (cj_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        data = data + string.Format("\n {0}  Pt : {1},", "JC", cj_chip_text.text);
                    }
                    else
                    {
                        data = data + string.Format("  {0}  Pt : {1},", "JC", cj_chip_text.text);
                    }
                    count++;
                }
                if (cq_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        data = data + string.Format("\n {0}  Pt : {1},", "QC", cq_chip_text.text);
                    }
                    else
                    {
                        data = data + string.Format("  {0}  Pt : {1},", "QC", cq_chip_text.text);
                    }
                    count++;
                }
                if (ck_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        data = data + string.Format("\n {0}  Pt : {1},", "KC", ck_chip_text.text);
                    }
                    else
                    {
                        data = data + string.Format("  {0}  Pt : {1},", "KC", ck_chip_text.text);
                    }
                    count++;
                }
                if (hj_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        data = data + string.Format("\n {0}  Pt : {1},", "JH", hj_chip_text.text);
                    }
                    else
                    {
                        data = data + string.Format("  {0}  Pt : {1},", "JH", hj_chip_text.text);
                    }
                    count++;
                }
                if (hq_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        data = data + string.Format("\n {0}  Pt : {1},", "QH", hq_chip_text.text);
                    }
                    else
                    {
                        data = data + string.Format("  {0}  Pt : {1},", "QH", hq_chip_text.text);
                    }
                    count++;
                }
                if (hk_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        data = data + string.Format("\n {0}  Pt : {1},", "KH", hk_chip_text.text);
                    }
                    else
                    {
                        data = data + string.Format("  {0}  Pt : {1},", "KH", hk_chip_text.text);
                    }
                    count++;
                }
                if (sa_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        data = data + string.Format("\n {0}  Pt : {1},", "AS", sa_chip_text.text);
                    }
                    else
                    {
                        data = data + string.Format("  {0}  Pt : {1},", "AS", sa_chip_text.text);
                    }
                    count++;
                }
                if (da_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        data = data + string.Format("\n {0}  Pt : {1},", "AD", da_chip_text.text);
                    }
                    else
                    {
                        data = data + string.Format("  {0}  Pt : {1},", "AD", da_chip_text.text);
                    }
                    count++;
                }
                if (ca_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        data = data + string.Format("\n {0}  Pt : {1},", "AC", ca_chip_text.text);
                    }
                    else
                    {
                        data = data + string.Format("  {0}  Pt : {1},", "AC", ca_chip_text.text);
                    }
                    count++;
                }
                if (ha_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        data = data + string.Format("\n {0}  Pt : {1},", "AH", ha_chip_text.text);
                    }
                    else
                    {
                        data = data + string.Format("  {0}  Pt : {1},", "AH", ha_chip_text.text);
                    }
                    count++;
                }
                // As in jg, the list is one centred 8-point paragraph.
                Paragraph dataline = new Paragraph(data, fontOne);
                dataline.Alignment = Element.ALIGN_CENTER;
                document.Add(dataline);

                PdfContentByte cb = writer.DirectContent;

                Barcode128 code128 = new Barcode128();
                code128.TextAlignment = Element.ALIGN_CENTER;
                // The barcode carries the stored ticket id, the same value shown on the TID line.
                code128.Code = ticket_id_new;
                code128.StartStopText = false;
                code128.CodeType = iTextSharp.text.pdf.Barcode.EAN13;
                code128.Extended = true;
                iTextSharp.text.Image image128 = code128.CreateImageWithBarcode(cb, iTextSharp.text.BaseColor.BLACK, iTextSharp.text.BaseColor.BLACK);
                image128.Alignment = Element.ALIGN_CENTER;
                document.Add(image128);

                Paragraph nint = new Paragraph("**Ticket Not for Sale**", fontOne);
                nint.Alignment = Element.ALIGN_CENTER;
                PlayerPrefs.SetString("re_ticket", nint.ToString());
                document.Add(nint);

                document.Close();
                writer.Close();
            }
            // Printing starts only after the using block has closed the file.
            PrintFiles();
        }
    }
}
