/*
 * Drives a twelve-card betting board. Each card has an int stake field, a Text label that mirrors
 * it, and a marker object shown once the card holds chips. Every handler changes stakes by the
 * selected chipvalue and then calls updateTicketPrice, which totals the labels rather than the
 * ints. BuyTicket checks that total against the stored balance and starts the Buy coroutine. Buy
 * snapshots the stakes through StorePoints, sends them as a GET query, and on a success reply
 * stores the ticket id and balance, optionally writes and prints a PDF ticket, then calls Clear;
 * Repeate and RePrint read that snapshot back from PlayerPrefs.
 */
using System;
using System.Collections;
using iTextSharp.text;
using iTextSharp.text.pdf;
using SimpleJSON;
using SmartDLL;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using System.IO;

/// <summary>
/// Every Text, GameObject and Button field below must be assigned in the Inspector before Start
/// runs, because Start calls Clear, which writes every label and marker at once.
/// </summary>
public class NumButtonController : MonoBehaviour
{
    /// <summary>
    /// Full path of the ticket PDF. It stays null until Start runs, and PrintFiles checks for that
    /// before printing.
    /// </summary>
    string path;

    void Start()
    {
        // Application.dataPath is the project's Assets folder in the editor and the player's data
        // folder in a build, so the ticket file is written next to the game data.
        path = Application.dataPath + "/Ticket.pdf";
        // Starting from Clear zeroes all stakes and writes 0 to the twelve "xx_point" PlayerPrefs
        // keys, so no stake carries over from a previous session.
        Clear();
    }

    // Update is called once per frame
    void Update()
    {
        // These mouse checks only log; none of them changes stakes or totals.
        if (Input.GetMouseButtonDown(0))
        {
            Debug.Log("Pressed primary button.");
        }
        // Whatever this stores, the unconditional assignment a few lines below replaces it in the
        // same frame, so ClickBtn reads 2 after every Update.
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
    /// Takes a bool, the shape of a UI toggle's value-changed callback. The flag decides whether
    /// Buy and RePrint write and print the PDF.
    /// </summary>
    public void Toggelprint(bool a)
    {
        PrinterOn = a;
    }

    /// <summary>
    /// Adds one chip of the current chipvalue to the sj stake; for example, 10 with chipvalue 50
    /// becomes 60. The label is written before updateTicketPrice because the total is parsed from
    /// the labels, not the int fields. The stake is also saved under "sj_point".
    /// </summary>
    public void SJCardClick() //Spade - Jocky
    {
        sj_chip_point += chipvalue;
        sj_chip_text.text = sj_chip_point.ToString();
        sj_chip.SetActive(true);
        PlayerPrefs.SetInt("sj_point", sj_chip_point);
        updateTicketPrice();
    }

    /// <summary>
    /// Removes a chip only when the right mouse button went down in this very frame, so a call from
    /// any other input does nothing. The stake must stay strictly above chipvalue: 15 with
    /// chipvalue 5 becomes 10, but 5 with chipvalue 5 is left alone. As a result a right-click
    /// never brings a stake to 0 and never hides the marker.
    /// </summary>
    public void SJCardRightClick() //Spade - Jocky
    {
        if (Input.GetMouseButtonDown(1) && sj_chip_point != 0 && sj_chip_point > chipvalue)
        {
            sj_chip_point -= chipvalue;
            sj_chip_text.text = sj_chip_point.ToString();
            sj_chip.SetActive(true);
            PlayerPrefs.SetInt("sj_point", sj_chip_point);
            updateTicketPrice();
        }
    }

    /// <summary>
    /// Same add-one-chip path as SJCardClick, saved under "sq_point". With chipvalue 100, a stake
    /// of 0 becomes 100 and the marker appears.
    /// </summary>
    public void SQCardClick() //Spade - Queen
    {
        sq_chip_point += chipvalue;
        sq_chip_text.text = sq_chip_point.ToString();
        sq_chip.SetActive(true);
        PlayerPrefs.SetInt("sq_point", sq_chip_point);
        updateTicketPrice();
    }

    /// <summary>
    /// Same guard as SJCardRightClick: with chipvalue 100, a stake of 300 drops to 200, while a
    /// stake of exactly 100 is left unchanged.
    /// </summary>
    public void SQCardRightClick() //Spade - Queen
    {
        if (Input.GetMouseButtonDown(1) && sq_chip_point != 0 && sq_chip_point > chipvalue)
        {
            sq_chip_point -= chipvalue;
            sq_chip_text.text = sq_chip_point.ToString();
            sq_chip.SetActive(true);
            PlayerPrefs.SetInt("sq_point", sq_chip_point);
            updateTicketPrice();
        }
    }

    /// <summary>
    /// Same add path for sk, saved under "sk_point". Repeated clicks accumulate: three clicks at
    /// chipvalue 10 give 30.
    /// </summary>
    public void SKCardClick() //Spade - King           
    {
        sk_chip_point += chipvalue;
        sk_chip_text.text = sk_chip_point.ToString();
        sk_chip.SetActive(true);
        PlayerPrefs.SetInt("sk_point", sk_chip_point);
        updateTicketPrice();
    }

    /// <summary>
    /// Same right-click guard for sk: with chipvalue 10, a stake of 30 drops to 20 but 10 stays, so
    /// at least one chip always remains.
    /// </summary>
    public void SKCardRightClick() //Spade - King
    {
        if (Input.GetMouseButtonDown(1) && sk_chip_point != 0 && sk_chip_point > chipvalue)
        {
            sk_chip_point -= chipvalue;
            sk_chip_text.text = sk_chip_point.ToString();
            sk_chip.SetActive(true);

            PlayerPrefs.SetInt("sk_point", sk_chip_point);
            updateTicketPrice();
        }
    }

    /// <summary>
    /// Same add path for dj, saved under "dj_point". The marker is set active on every click, which
    /// has no further effect once it is already showing.
    /// </summary>
    public void DJCardClick() //Diamond - Jocky
    {
        dj_chip_point += chipvalue;
        dj_chip_text.text = dj_chip_point.ToString();
        dj_chip.SetActive(true);
        PlayerPrefs.SetInt("dj_point", dj_chip_point);
        updateTicketPrice();
    }

    /// <summary>
    /// Same right-click guard for dj: with chipvalue 500, a stake of 1000 drops to 500, and 500
    /// then stays.
    /// </summary>
    public void DJCardRightClick() //Diamond - Jocky
    {
        if (Input.GetMouseButtonDown(1) && dj_chip_point != 0 && dj_chip_point > chipvalue)
        {
            dj_chip_point -= chipvalue;
            dj_chip_text.text = dj_chip_point.ToString();
            dj_chip.SetActive(true);
            PlayerPrefs.SetInt("dj_point", dj_chip_point);
            updateTicketPrice();
        }
    }

    /// <summary>
    /// Same add path for dq, saved under "dq_point". The total rises by exactly chipvalue because
    /// dq's label is one of the summed ten.
    /// </summary>
    public void DQCardClick() //Diamond - Queen
    {
        dq_chip_point += chipvalue;
        dq_chip_text.text = dq_chip_point.ToString();
        dq_chip.SetActive(true);
        PlayerPrefs.SetInt("dq_point", dq_chip_point);
        updateTicketPrice();
    }

    /// <summary>
    /// Same right-click guard for dq: with chipvalue 5, a stake of 20 drops to 15.
    /// </summary>
    public void DQCardRightClick() //Diamond - Queen
    {
        if (Input.GetMouseButtonDown(1) && dq_chip_point != 0 && dq_chip_point > chipvalue)
        {
            dq_chip_point -= chipvalue;
            dq_chip_text.text = dq_chip_point.ToString();
            dq_chip.SetActive(true);
            PlayerPrefs.SetInt("dq_point", dq_chip_point);
            updateTicketPrice();
        }
    }

    /// <summary>
    /// Same add path for dk, saved under "dk_point". With chipvalue 50, two clicks give 100.
    /// </summary>
    public void DKCardClick() //Diamond - King
    {
        dk_chip_point += chipvalue;
        dk_chip_text.text = dk_chip_point.ToString();
        dk_chip.SetActive(true);
        PlayerPrefs.SetInt("dk_point", dk_chip_point);
        updateTicketPrice();
    }

    /// <summary>
    /// Same right-click guard for dk: if chipvalue was changed after betting, for example a stake
    /// of 15 with chipvalue now 10, it drops to 5, below the current denomination.
    /// </summary>
    public void DKCardRightClick() //Diamond - King
    {
        if (Input.GetMouseButtonDown(1) && dk_chip_point != 0 && dk_chip_point > chipvalue)
        {
            dk_chip_point -= chipvalue;
            dk_chip_text.text = dk_chip_point.ToString();
            dk_chip.SetActive(true);
            PlayerPrefs.SetInt("dk_point", dk_chip_point);
            updateTicketPrice();
        }
    }

    /// <summary>
    /// Same add path for cj, saved under "cj_point".
    /// </summary>
    public void CJCardClick() //Clubs - Jocky
    {
        cj_chip_point += chipvalue;
        cj_chip_text.text = cj_chip_point.ToString();
        cj_chip.SetActive(true);
        PlayerPrefs.SetInt("cj_point", cj_chip_point);
        updateTicketPrice();
    }

    /// <summary>
    /// Same right-click guard for cj: a stake equal to chipvalue is never reduced, so 50 with
    /// chipvalue 50 stays 50.
    /// </summary>
    public void CJCardRightClick() //Clubs - Jocky
    {
        if (Input.GetMouseButtonDown(1) && cj_chip_point != 0 && cj_chip_point > chipvalue)
        {
            cj_chip_point -= chipvalue;
            cj_chip_text.text = cj_chip_point.ToString();
            cj_chip.SetActive(true);
            PlayerPrefs.SetInt("cj_point", cj_chip_point);
            updateTicketPrice();
        }
    }

    /// <summary>
    /// Same add path for cq, saved under "cq_point". RandomCard can also add to cq twice in one
    /// call, through two different draws.
    /// </summary>
    public void CQCardClick() //Clubs - Queen
    {
        cq_chip_point += chipvalue;
        cq_chip_text.text = cq_chip_point.ToString();
        cq_chip.SetActive(true);
        PlayerPrefs.SetInt("cq_point", cq_chip_point);
        updateTicketPrice();
    }

    /// <summary>
    /// Same right-click guard for cq: with chipvalue 10, a stake of 25 drops to 15.
    /// </summary>
    public void CQCardRightClick() //Clubs - Queen
    {
        if (Input.GetMouseButtonDown(1) && cq_chip_point != 0 && cq_chip_point > chipvalue)
        {
            cq_chip_point -= chipvalue;
            cq_chip_text.text = cq_chip_point.ToString();
            cq_chip.SetActive(true);
            PlayerPrefs.SetInt("cq_point", cq_chip_point);
            updateTicketPrice();
        }
    }

    /// <summary>
    /// Same add path for ck, saved under "ck_point".
    /// </summary>
    public void CKCardClick() //Clubs - King
    {
        ck_chip_point += chipvalue;
        ck_chip_text.text = ck_chip_point.ToString();
        ck_chip.SetActive(true);
        PlayerPrefs.SetInt("ck_point", ck_chip_point);
        updateTicketPrice();
    }

    /// <summary>
    /// Same right-click guard for ck: with chipvalue 100, a stake of 150 drops to 50, and 50 then
    /// stays because it is not above 100.
    /// </summary>
    public void CKCardRightClick() //Clubs - King
    {
        if (Input.GetMouseButtonDown(1) && ck_chip_point != 0 && ck_chip_point > chipvalue)
        {
            ck_chip_point -= chipvalue;
            ck_chip_text.text = ck_chip_point.ToString();
            ck_chip.SetActive(true);
            PlayerPrefs.SetInt("ck_point", ck_chip_point);
            updateTicketPrice();
        }
    }

    /// <summary>
    /// Same add path for hj, saved under "hj_point". hj is the last of the ten labels that
    /// updateTicketPrice sums.
    /// </summary>
    public void HJCardClick()//Hearts - Jocky
    {
        hj_chip_point += chipvalue;
        hj_chip_text.text = hj_chip_point.ToString();
        hj_chip.SetActive(true);
        PlayerPrefs.SetInt("hj_point", hj_chip_point);
        updateTicketPrice();
    }

    /// <summary>
    /// Same right-click guard for hj: with chipvalue 5, a stake of 10 drops to 5.
    /// </summary>
    public void HJCardRightClick() //Hearts - Jocky
    {
        if (Input.GetMouseButtonDown(1) && hj_chip_point != 0 && hj_chip_point > chipvalue)
        {
            hj_chip_point -= chipvalue;
            hj_chip_text.text = hj_chip_point.ToString();
            hj_chip.SetActive(true);
            PlayerPrefs.SetInt("hj_point", hj_chip_point);
            updateTicketPrice();
        }
    }

    /// <summary>
    /// Same add path for hq, saved under "hq_point". updateTicketPrice does not read the hq label,
    /// so the displayed total stays the same after this click.
    /// </summary>
    public void HQCardClick() //Hearts - Queen
    {
        hq_chip_point += chipvalue;
        hq_chip_text.text = hq_chip_point.ToString();
        hq_chip.SetActive(true);
        PlayerPrefs.SetInt("hq_point", hq_chip_point);
        updateTicketPrice();
    }

    /// <summary>
    /// Same right-click guard for hq: with chipvalue 10, a stake of 40 drops to 30.
    /// </summary>
    public void HQCardRightClick() //Hearts - Queen
    {
        if (Input.GetMouseButtonDown(1) && hq_chip_point != 0 && hq_chip_point > chipvalue)
        {
            hq_chip_point -= chipvalue;
            hq_chip_text.text = hq_chip_point.ToString();
            hq_chip.SetActive(true);
            PlayerPrefs.SetInt("hq_point", hq_chip_point);
            updateTicketPrice();
        }
        
    }

    /// <summary>
    /// Same add path for hk, saved under "hk_point". Like hq, the hk label is outside the ten that
    /// updateTicketPrice sums.
    /// </summary>
    public void HKCardClick() //Hearts - King
    {
        hk_chip_point += chipvalue;
        hk_chip_text.text = hk_chip_point.ToString();
        hk_chip.SetActive(true);
        PlayerPrefs.SetInt("hk_point", hk_chip_point);
        updateTicketPrice();
    }

    /// <summary>
    /// Same right-click guard for hk: with chipvalue 50, a stake of 50 is not reduced.
    /// </summary>
    public void HKCardRightClick() //Hearts - King
    {
        if (Input.GetMouseButtonDown(1) && hk_chip_point != 0 && hk_chip_point > chipvalue)
        {
            hk_chip_point -= chipvalue;
            hk_chip_text.text = hk_chip_point.ToString();
            hk_chip.SetActive(true);
            PlayerPrefs.SetInt("hk_point", hk_chip_point);
            updateTicketPrice();
        }
    }

    /// <summary>
    /// Stores the denomination used by every later add or remove and shows the matching selector
    /// object. Only 5, 10, 50, 100 and 500 have a selector. For any other value chipvalue still
    /// changes but the selectors keep their previous state, so setchipvalue(20) leaves the last
    /// selector showing while clicks add 20. Stakes already placed are not rescaled.
    /// </summary>
    public void setchipvalue(int p_chipvalue)
    {
        chipvalue = p_chipvalue;

        // The five tests are mutually exclusive, so at most one branch runs, and when one does it
        // leaves exactly one selector active.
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
    /// Resets the whole board: int stakes, labels and markers, then the persisted "xx_point" keys,
    /// then the total. The labels must be set to "0" here, not just the ints, because
    /// updateTicketPrice parses the labels; afterwards it shows "$ 0". The StorePoints snapshot is
    /// left alone, so Repeate and RePrint still see the last bought ticket.
    /// </summary>
    public void Clear()
    {
        // The chained assignment zeroes all twelve stakes in one statement.
        sk_chip_point = sq_chip_point = sj_chip_point = dk_chip_point = dq_chip_point = dj_chip_point = ck_chip_point = cq_chip_point = cj_chip_point = hk_chip_point = hq_chip_point = hj_chip_point = 0;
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
        sk_chip.SetActive(false);
        sq_chip.SetActive(false);
        sj_chip.SetActive(false);
        dk_chip.SetActive(false);
        dq_chip.SetActive(false);
        dj_chip.SetActive(false);
        ck_chip.SetActive(false);
        cq_chip.SetActive(false);
        cj_chip.SetActive(false);
        hj_chip.SetActive(false);
        hq_chip.SetActive(false);
        hk_chip.SetActive(false);
        // Persisting after zeroing leaves each "xx_point" key at 0.
        setpointPrefs();
        updateTicketPrice();
    }

    /// <summary>
    /// Works on the label texts, which are what updateTicketPrice and Buy read, so the total and
    /// the request follow the doubled values: 15 becomes 30. The int stake fields take the doubled
    /// values too, so later clicks add to them.
    /// </summary>
    public void Dubble()
    {
        // Parsing the label and writing back through the assignment expression keeps the field and
        // the label equal; for example, a label "25" sets both to 50. Markers and "xx_point" keys
        // are not touched, and a card at 0 stays 0 and hidden. int.Parse throws on a label that is
        // not an integer.
        sj_chip_text.text = (sj_chip_point = int.Parse(sj_chip_text.text) * 2).ToString();
        sq_chip_text.text = (sq_chip_point = int.Parse(sq_chip_text.text) * 2).ToString();
        sk_chip_text.text = (sk_chip_point = int.Parse(sk_chip_text.text) * 2).ToString();
        dj_chip_text.text = (dj_chip_point = int.Parse(dj_chip_text.text) * 2).ToString();
        dq_chip_text.text = (dq_chip_point = int.Parse(dq_chip_text.text) * 2).ToString();
        dk_chip_text.text = (dk_chip_point = int.Parse(dk_chip_text.text) * 2).ToString();
        cj_chip_text.text = (cj_chip_point = int.Parse(cj_chip_text.text) * 2).ToString();
        cq_chip_text.text = (cq_chip_point = int.Parse(cq_chip_text.text) * 2).ToString();
        ck_chip_text.text = (ck_chip_point = int.Parse(ck_chip_text.text) * 2).ToString();
        hj_chip_text.text = (hj_chip_point = int.Parse(hj_chip_text.text) * 2).ToString();
        hq_chip_text.text = (hq_chip_point = int.Parse(hq_chip_text.text) * 2).ToString();
        hk_chip_text.text = (hk_chip_point = int.Parse(hk_chip_text.text) * 2).ToString();
        // Recomputes from the doubled labels, so a summed total of 40 becomes 80.
        updateTicketPrice();
    }

    /// <summary>
    /// Adds one chip to each of the four king cards (sk, dk, ck, hk) through the same
    /// label-then-marker steps as the single-card handlers. It then rewrites all twelve "xx_point"
    /// keys in one setpointPrefs call. On an empty board with chipvalue 10, the four stakes become
    /// 10 each and the total shows 30, because the hk label is not summed.
    /// </summary>
    public void AllKings()
    {
        sk_chip_point += chipvalue;
        sk_chip_text.text = sk_chip_point.ToString();
        sk_chip.SetActive(true);
        dk_chip_point += chipvalue;
        dk_chip_text.text = dk_chip_point.ToString();
        dk_chip.SetActive(true);
        ck_chip_point += chipvalue;
        ck_chip_text.text = ck_chip_point.ToString();
        ck_chip.SetActive(true);
        hk_chip_point += chipvalue;
        hk_chip_text.text = hk_chip_point.ToString();
        hk_chip.SetActive(true);

        setpointPrefs();
        updateTicketPrice();
    }

    /// <summary>
    /// Adds one chip to sq, dq, cq and hq, then saves all twelve keys. With chipvalue 5 on an empty
    /// board the total shows 15, because hq is not among the summed labels.
    /// </summary>
    public void AllQueens()
    {
        sq_chip_point += chipvalue;
        sq_chip_text.text = sq_chip_point.ToString();
        sq_chip.SetActive(true);
        dq_chip_point += chipvalue;
        dq_chip_text.text = dq_chip_point.ToString();
        dq_chip.SetActive(true);
        cq_chip_point += chipvalue;
        cq_chip_text.text = cq_chip_point.ToString();
        cq_chip.SetActive(true);
        hq_chip_point += chipvalue;
        hq_chip_text.text = hq_chip_point.ToString();
        hq_chip.SetActive(true);

        setpointPrefs();
        updateTicketPrice();
    }

    /// <summary>
    /// Turns whole seconds since the Unix epoch into a DateTime of kind Utc; for example, 3600
    /// gives one hour past the epoch. Buy and RePrint call ToLocalTime on the result before
    /// printing. Negative inputs give times before the epoch.
    /// </summary>
    public static DateTime UnixTimeStampToDateTime(Int64 unixTimeStamp)
    {
        System.DateTime dateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
        dateTime = dateTime.AddSeconds(unixTimeStamp);
        return dateTime;
    }

    /// <summary>
    /// Adds one chip to sj, dj, cj and hj. All four are summed labels, so with chipvalue 50 the
    /// total rises by 200.
    /// </summary>
    public void AllJocky()
    {
        sj_chip_point += chipvalue;
        sj_chip_text.text = sj_chip_point.ToString();
        sj_chip.SetActive(true);
        dj_chip_point += chipvalue;
        dj_chip_text.text = dj_chip_point.ToString();
        dj_chip.SetActive(true);
        cj_chip_point += chipvalue;
        cj_chip_text.text = cj_chip_point.ToString();
        cj_chip.SetActive(true);
        hj_chip_point += chipvalue;
        hj_chip_text.text = hj_chip_point.ToString();
        hj_chip.SetActive(true);

        setpointPrefs();
        updateTicketPrice();
    }

    /// <summary>
    /// Adds one chip to sj, sq and sk, then saves all twelve keys; with chipvalue 10 the total
    /// rises by 30.
    /// </summary>
    public void AllSpread()
    {
        sj_chip_point += chipvalue;
        sj_chip_text.text = sj_chip_point.ToString();
        sj_chip.SetActive(true);
        sq_chip_point += chipvalue;
        sq_chip_text.text = sq_chip_point.ToString();
        sq_chip.SetActive(true);
        sk_chip_point += chipvalue;
        sk_chip_text.text = sk_chip_point.ToString();
        sk_chip.SetActive(true);

        setpointPrefs();
        updateTicketPrice();
    }

    /// <summary>
    /// Adds one chip to dj, dq and dk, then saves all twelve keys; all three are summed, so the
    /// total rises by three chips.
    /// </summary>
    public void AllDiamond()
    {
        dj_chip_point += chipvalue;
        dj_chip_text.text = dj_chip_point.ToString();
        dj_chip.SetActive(true);
        dq_chip_point += chipvalue;
        dq_chip_text.text = dq_chip_point.ToString();
        dq_chip.SetActive(true);
        dk_chip_point += chipvalue;
        dk_chip_text.text = dk_chip_point.ToString();
        dk_chip.SetActive(true);

        setpointPrefs();
        updateTicketPrice();
    }

    /// <summary>
    /// Adds one chip to cj, cq and ck, then saves all twelve keys; with chipvalue 100 the total
    /// rises by 300.
    /// </summary>
    public void AllClubs()
    {
        cj_chip_point += chipvalue;
        cj_chip_text.text = cj_chip_point.ToString();
        cj_chip.SetActive(true);
        cq_chip_point += chipvalue;
        cq_chip_text.text = cq_chip_point.ToString();
        cq_chip.SetActive(true);
        ck_chip_point += chipvalue;
        ck_chip_text.text = ck_chip_point.ToString();
        ck_chip.SetActive(true);

        setpointPrefs();
        updateTicketPrice();
    }

    /// <summary>
    /// Adds one chip to hj, hq and hk, then saves all twelve keys. Only hj is a summed label, so
    /// with chipvalue 5 the total rises by 5.
    /// </summary>
    public void AllHearts()
    {
        hj_chip_point += chipvalue;
        hj_chip_text.text = hj_chip_point.ToString();
        hj_chip.SetActive(true);
        hq_chip_point += chipvalue;
        hq_chip_text.text = hq_chip_point.ToString();
        hq_chip.SetActive(true);
        hk_chip_point += chipvalue;
        hk_chip_text.text = hk_chip_point.ToString();
        hk_chip.SetActive(true);

        setpointPrefs();
        updateTicketPrice();
    }

    /// <summary>
    /// Writes all twelve stakes to their "xx_point" keys. PlayerPrefs keeps them in memory, and
    /// Unity writes them to disk on PlayerPrefs.Save or on a normal quit.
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
    }

    /// <summary>
    /// Replaces the board with a random pick whose shape depends on a. A value of 2 places two
    /// chips and 4 places four; 8 and 10 fill a fixed set of cards with one chip each and then
    /// knock some out; any other value leaves the board cleared. Random.Range with int arguments
    /// excludes its maximum, so Range(1, 4) yields 1, 2 or 3. Only labels, ints and markers are set
    /// here, so the "xx_point" keys keep the zeros Clear wrote.
    /// </summary>
    public void RandomCard(int a)
    {
        // Starting from a clean board means the pick never stacks on earlier stakes, and the a==8
        // and a==10 branches can assign instead of adding.
        Clear();
        // These first draws are used unchanged by a==8 (rand3, 8 to 10) and by a==10 (rand1, 1 to
        // 3; rand2, 4 to 7). The a==2 and a==4 branches redraw the values they need.
        int rand1 = UnityEngine.Random.Range(1, 4);
        int rand2 = UnityEngine.Random.Range(4, 8);
        int rand3 = UnityEngine.Random.Range(8, 11);
        int rand4 = UnityEngine.Random.Range(8, 10);

        // Makes two picks. rand1 (1 to 5) chooses among dk, sk, ck, cq and sq, and rand2 (6 to 10)
        // among cq, dq, sj, cj and dj. cq is in both lists, so rand1 4 with rand2 6 puts two chips
        // on cq, 10 with chipvalue 5, and one card is marked instead of two.
        if (a == 2)
        {
            rand1 = UnityEngine.Random.Range(1, 6);
            rand2 = UnityEngine.Random.Range(6, 11);

            if (rand1 == 1)
            {
                dk_chip.SetActive(true);
                dk_chip_point += chipvalue;
                dk_chip_text.text = dk_chip_point.ToString();
            }
            if (rand1 == 2)
            {
                sk_chip.SetActive(true);
                sk_chip_point += chipvalue;
                sk_chip_text.text = sk_chip_point.ToString();
            }
            if (rand1 == 3)
            {
                ck_chip.SetActive(true);
                ck_chip_point += chipvalue;
                ck_chip_text.text = ck_chip_point.ToString();
            }
            if (rand1 == 4)
            {
                cq_chip.SetActive(true);
                cq_chip_point += chipvalue;
                cq_chip_text.text = cq_chip_point.ToString();
            }
            if (rand1 == 5)
            {
                sq_chip.SetActive(true);
                sq_chip_point += chipvalue;
                sq_chip_text.text = sq_chip_point.ToString();
            }

            if (rand2 == 6)
            {
                cq_chip.SetActive(true);
                cq_chip_point += chipvalue;
                cq_chip_text.text = cq_chip_point.ToString();
            }
            if (rand2 == 7)
            {
                dq_chip.SetActive(true);
                dq_chip_point += chipvalue;
                dq_chip_text.text = dq_chip_point.ToString();
            }
            if (rand2 == 8)
            {
                sj_chip.SetActive(true);
                sj_chip_point += chipvalue;
                sj_chip_text.text = sj_chip_point.ToString();
            }
            if (rand2 == 9)
            {
                cj_chip.SetActive(true);
                cj_chip_point += chipvalue;
                cj_chip_text.text = cj_chip_point.ToString();
            }
            if (rand2 == 10)
            {
                dj_chip.SetActive(true);
                dj_chip_point += chipvalue;
                dj_chip_text.text = dj_chip_point.ToString();
            }
        }

        // Makes four picks from separate ranges: rand1 (1 to 3) picks dk, sk or ck; rand2 (4 to 6)
        // picks cq, sq or cq again, so cq comes up two times in three; rand3 (7 or 8) picks dq or
        // sj; rand4 (9 or 10) picks cj or dj. The lists do not overlap, so four different cards
        // get one chip. With chipvalue 10 and draws 2, 5, 8 and 10, those are sk, sq, sj and dj,
        // total 40.
        if (a == 4)
        {
            rand1 = UnityEngine.Random.Range(1, 4);
            rand2 = UnityEngine.Random.Range(4, 7);
            rand3 = UnityEngine.Random.Range(7, 9);
            rand4 = UnityEngine.Random.Range(9, 11);

            if (rand1 == 1)
            {
                dk_chip.SetActive(true);
                dk_chip_point += chipvalue;
                dk_chip_text.text = dk_chip_point.ToString();
            }
            if (rand1 == 2)
            {
                sk_chip.SetActive(true);
                sk_chip_point += chipvalue;
                sk_chip_text.text = sk_chip_point.ToString();
            }
            if (rand1 == 3)
            {
                ck_chip.SetActive(true);
                ck_chip_point += chipvalue;
                ck_chip_text.text = ck_chip_point.ToString();
            }

            if (rand2 == 4)
            {
                cq_chip.SetActive(true);
                cq_chip_point += chipvalue;
                cq_chip_text.text = cq_chip_point.ToString();
            }
            if (rand2 == 5)
            {
                sq_chip.SetActive(true);
                sq_chip_point += chipvalue;
                sq_chip_text.text = sq_chip_point.ToString();
            }
            if (rand2 == 6)
            {
                cq_chip.SetActive(true);
                cq_chip_point += chipvalue;
                cq_chip_text.text = cq_chip_point.ToString();
            }

            if (rand3 == 7)
            {
                dq_chip.SetActive(true);
                dq_chip_point += chipvalue;
                dq_chip_text.text = dq_chip_point.ToString();
            }
            if (rand3 == 8)
            {
                sj_chip.SetActive(true);
                sj_chip_point += chipvalue;
                sj_chip_text.text = sj_chip_point.ToString();
            }

            if (rand4 == 9)
            {
                cj_chip.SetActive(true);
                cj_chip_point += chipvalue;
                cj_chip_text.text = cj_chip_point.ToString();
            }
            if (rand4 == 10)
            {
                dj_chip.SetActive(true);
                dj_chip_point += chipvalue;
                dj_chip_text.text = dj_chip_point.ToString();
            }
        }

        // Sets ten cards, all except hq and hk, to one chip, then clears one card from each of
        // three groups. rand1 (1 to 3) clears sj, sk or ck; rand2 (4 to 7) clears cq, cj, hj or
        // sq; rand3 from the first draw (8 to 10) clears dq, dj or dk. The groups do not overlap,
        // so seven cards remain, and with chipvalue 50 the total is 350.
        if (a == 8)
        {
            rand1 = UnityEngine.Random.Range(1, 4);
            rand2 = UnityEngine.Random.Range(4, 8);

            sk_chip.SetActive(true);
            dk_chip.SetActive(true);
            ck_chip.SetActive(true);
            sq_chip.SetActive(true);
            dq_chip.SetActive(true);
            cq_chip.SetActive(true);
            sj_chip.SetActive(true);
            dj_chip.SetActive(true);
            hj_chip.SetActive(true);
            cj_chip.SetActive(true);

            // Plain assignment, not +=, so each of these stakes ends at exactly one chip.
            sk_chip_point = chipvalue;
            sq_chip_point = chipvalue;
            sj_chip_point = chipvalue;
            dk_chip_point = chipvalue;
            dq_chip_point = chipvalue;
            dj_chip_point = chipvalue;
            hj_chip_point = chipvalue;
            ck_chip_point = chipvalue;
            cq_chip_point = chipvalue;
            cj_chip_point = chipvalue;

            sk_chip_text.text = sk_chip_point.ToString();
            sq_chip_text.text = sq_chip_point.ToString();
            sj_chip_text.text = sj_chip_point.ToString();
            dk_chip_text.text = dk_chip_point.ToString();
            dq_chip_text.text = dq_chip_point.ToString();
            dj_chip_text.text = dj_chip_point.ToString();
            hj_chip_text.text = hj_chip_point.ToString();
            ck_chip_text.text = ck_chip_point.ToString();
            cq_chip_text.text = cq_chip_point.ToString();
            cj_chip_text.text = cj_chip_point.ToString();

            if (rand1 == 1)
            {
                sj_chip.SetActive(false);
                sj_chip_point = 0;
                sj_chip_text.text = "0";
            }
            if (rand1 == 2)
            {
                sk_chip.SetActive(false);
                sk_chip_point = 0;
                sk_chip_text.text = "0";
            }
            if (rand1 == 3)
            {
                ck_chip.SetActive(false);
                ck_chip_point = 0;
                ck_chip_text.text = "0";
            }

            if (rand2 == 4)
            {
                cq_chip.SetActive(false);
                cq_chip_point = 0;
                cq_chip_text.text = "0";
            }
            if (rand2 == 5)
            {
                cj_chip.SetActive(false);
                cj_chip_point = 0;
                cj_chip_text.text = "0";
            }
            if (rand2 == 6)
            {
                hj_chip.SetActive(false);
                hj_chip_point = 0;
                hj_chip_text.text = "0";
            }
            if (rand2 == 7)
            {
                sq_chip.SetActive(false);
                sq_chip_point = 0;
                sq_chip_text.text = "0";
            }

            if (rand3 == 8)
            {
                dq_chip.SetActive(false);
                dq_chip_point = 0;
                dq_chip_text.text = "0";
            }
            if (rand3 == 9)
            {
                dj_chip.SetActive(false);
                dj_chip_point = 0;
                dj_chip_text.text = "0";
            }
            if (rand3 == 10)
            {
                dk_chip.SetActive(false);
                dk_chip_point = 0;
                dk_chip_text.text = "0";
            }
        }

        // Sets all twelve cards to one chip, then clears two using the first draws: rand1 (1 to 3)
        // clears dk, sk or ck, and rand2 (4 to 7) clears cq, hk, hq or sq, leaving ten. With
        // chipvalue 10 the displayed total is 80 when rand2 clears cq or sq, and 90 when it clears
        // hk or hq, since those two are not summed.
        if (a == 10)
        {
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

            if (rand1 == 1)
            {
                dk_chip.SetActive(false);
                dk_chip_point = 0;
                dk_chip_text.text = "0";
            }
            if (rand1 == 2)
            {
                sk_chip.SetActive(false);
                sk_chip_point = 0;
                sk_chip_text.text = "0";
            }
            if (rand1 == 3)
            {
                ck_chip.SetActive(false);
                ck_chip_point = 0;
                ck_chip_text.text = "0";
            }

            if (rand2 == 4)
            {
                cq_chip.SetActive(false);
                cq_chip_point = 0;
                cq_chip_text.text = "0";
            }
            if (rand2 == 5)
            {
                hk_chip.SetActive(false);
                hk_chip_point = 0;
                hk_chip_text.text = "0";
            }
            if (rand2 == 6)
            {
                hq_chip.SetActive(false);
                hq_chip_point = 0;
                hq_chip_text.text = "0";
            }
            if (rand2 == 7)
            {
                sq_chip.SetActive(false);
                sq_chip_point = 0;
                sq_chip_text.text = "0";
            }
        }

        // Runs after every branch so the shown total matches the new labels, including "$ 0" for a
        // value of a that no branch handles.
        updateTicketPrice();
    }

    /// <summary>
    /// Computes total by parsing ten labels: sj, sq, sk, dj, dq, dk, cj, cq, ck and hj; the hq and
    /// hk labels are not read. For example, sj "10", dk "5" and the others "0" give 15 and the text
    /// "$ 15". int.Parse throws FormatException on an empty or non-numeric label, so every label
    /// must hold digits before this runs; Clear ensures that at Start.
    /// </summary>
    public void updateTicketPrice()
    {
        total = int.Parse(sj_chip_text.text) + int.Parse(sq_chip_text.text) + int.Parse(sk_chip_text.text) + int.Parse(dj_chip_text.text) + int.Parse(dq_chip_text.text) + int.Parse(dk_chip_text.text) + int.Parse(cj_chip_text.text) + int.Parse(cq_chip_text.text) + int.Parse(ck_chip_text.text) + int.Parse(hj_chip_text.text);
        ticketpriceText.text = "$ " + total.ToString();
    }

    /// <summary>
    /// Gatekeeper for a purchase. It refreshes the balance through the first init12card in the
    /// scene, then reads the "balance" PlayerPrefs string. If that key is missing, GetString
    /// returns an empty string, int.Parse throws and nothing below runs. A zero total shows
    /// "Invalid", and a total above the balance shows "Low balance", for example balance 100
    /// against total 120.
    /// </summary>
    public void BuyTicket()
    {
        // FindObjectOfType searches the scene on every call and returns null when no init12card
        // exists, in which case this line throws NullReferenceException.
        GameObject.FindObjectOfType<init12card>().UpdateBalance();
        WinamountText.text = "Win 0";
        Debug.Log("bet button clicked");
        int bal = int.Parse(PlayerPrefs.GetString("balance"));
        if (total != 0)
        {
            // The game id is taken from the on-screen label at purchase time. It is kept in
            // drawtime for the request, the snapshot and the printed draw time.
            drawtime = gameidText.text;
            if (bal >= total && drawtime != null)
            {
                // Disabling the Button component blocks a second request for the same stakes. Buy
                // re-enables it once the reply is handled, unless an exception ends the coroutine
                // first.
                BuyBtn.enabled = false;
                Debug.Log("Bet Button Disable");
                StartCoroutine(Buy());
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
    /// Coroutine that performs the purchase. It builds the request from the labels and snapshots
    /// them with StorePoints before sending, then yields until the reply arrives. On "success" it
    /// stores the ticket id and new balance, prints on Windows when PrinterOn is set, shows the
    /// success text for one second and clears the board. Any other message shows "Failed", and a
    /// network or HTTP error is only logged; in both cases the board keeps its stakes.
    /// </summary>
    IEnumerator Buy()
    {
        Debug.Log("Corutine Started ");
        // Sets the process-wide protocol for ServicePointManager-based .NET connections to TLS 1.2
        // before any request is made.
        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
        // Sends the ten summed labels as no1 to no10, fixed zeros as no11 and no12, and total,
        // which is the same ten-label sum. For example, sj "10" with everything else "0" sends
        // no1=10 and total=10.
        string url = StaticStrings.baseURL + "numberapi.php?method=buyticket&player=" + PlayerPrefs.GetString("uname") + "&gameid=" + drawtime + "&no1=" + sj_chip_text.text + "&no2=" + sq_chip_text.text + "&no3=" + sk_chip_text.text + "&no4=" + dj_chip_text.text + "&no5=" + dq_chip_text.text + "&no6=" + dk_chip_text.text + "&no7=" + cj_chip_text.text + "&no8=" + cq_chip_text.text + "&no9=" + ck_chip_text.text + "&no10=" + hj_chip_text.text + "&no11=0&no12=0&total=" + total;
        // The snapshot is taken before sending, so it holds these stakes even if the request then
        // fails.
        StorePoints();

        // The using block disposes the request when the coroutine leaves it, which on success
        // comes after the one-second wait.
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            // Suspends the coroutine until the response or a transport error arrives; frames and
            // other input keep running in the meantime.
            yield return www.SendWebRequest();

            // The error path only logs, leaving the board unchanged so the player can press Buy
            // again.
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);

            }
            else
            {
                Debug.Log(www.downloadHandler.text);
                // The parsed node is indexed by key to read "message", "ticketid" and "balance"
                // below.
                var N = JSON.Parse(www.downloadHandler.text);

                // Only the exact message "success" commits the purchase locally; any other reply
                // goes to the "Failed" branch.
                if (N["message"] == "success")
                {

                    betsuccesstext.SetActive(true);
                    // The ticket id is used for the barcode below and saved under "ticket_id",
                    // which RePrint reads for a duplicate.
                    string ticket_id = (string)N["ticketid"];
                    PlayerPrefs.SetString("ticket_id", ticket_id);
                    // The server's balance replaces the stored one, so the next BuyTicket checks
                    // against it.
                    PlayerPrefs.SetString("balance", (string)N["balance"]);
                    TicketIDText.text = "Ticket ID:" + (string)N["ticketid"];
                    betsuccess.Play();
                    balanceText.text = N["balance"].ToString();
                    // PDF creation and shell printing happen only in the Windows player or editor,
                    // and only with PrinterOn; elsewhere the purchase completes without a ticket
                    // file.
                    if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
                    {
                        if (PrinterOn)
                        {
                            // Deleting first matters because FileMode.OpenOrCreate does not
                            // truncate: a shorter PDF written over an older, longer file would
                            // keep the old file's trailing bytes.
                            if (System.IO.File.Exists(path))
                            {
                                System.IO.File.Delete(path);
                            }
                            using (FileStream stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write))
                            {
                                // A8 page with zero margins on every side, so content runs to the
                                // page edges.
                                Document doc = new Document(PageSize.A8, 0, 0, 0, 0);
                                PdfWriter writer = PdfWriter.GetInstance(doc, stream);
                                //Open the PDF

                                doc.Open();
                                //Create New Page

                                doc.NewPage();

                                BaseFont.CreateFont(BaseFont.HELVETICA_BOLD, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);

                                // Three bold sizes are used: 7 for small lines, 9 for ids and
                                // total, and 13 for the heading.
                                iTextSharp.text.Font fontb = FontFactory.GetFont("Arial", 7, iTextSharp.text.Font.BOLD);
                                iTextSharp.text.Font fontb1 = FontFactory.GetFont("Arial", 9, iTextSharp.text.Font.BOLD);
                                iTextSharp.text.Font fontb2 = FontFactory.GetFont("Arial", 13, iTextSharp.text.Font.BOLD);
                                Paragraph para = new Paragraph("For Amusement Only", fontb);
                                para.Alignment = Element.ALIGN_CENTER;
                                doc.Add(para);

                                Paragraph para2 = new Paragraph("Jackpot", fontb2);
                                para2.Alignment = Element.ALIGN_CENTER;
                                doc.Add(para2);

                                Paragraph para3 = new Paragraph("Game : Number Game", fontb);
                                para3.Alignment = Element.ALIGN_CENTER;
                                doc.Add(para3);

                                Paragraph para4 = new Paragraph(string.Format("TID : {0}    Agent:{1}", ticket_id, PlayerPrefs.GetString("uname")), fontb1);
                                para4.Alignment = Element.ALIGN_CENTER;
                                doc.Add(para4);

                                Paragraph para5 = new Paragraph(string.Format("Game ID : {0}", drawtime), fontb1);
                                para5.Alignment = Element.ALIGN_CENTER;
                                doc.Add(para5);

                                string tt = "Draw Time : {0}";
                                // The game id is read as Unix seconds. int.Parse throws if
                                // drawtime is not an integer, which ends the coroutine before the
                                // button is re-enabled.
                                System.DateTime dateTimes = UnixTimeStampToDateTime(int.Parse(drawtime));
                                dateTimes = dateTimes.ToLocalTime();
                                // hh gives a 12-hour clock and tt the AM/PM designator; the "||"
                                // characters have no format meaning and print as they are.
                                Paragraph para6 = new Paragraph(string.Format(tt, dateTimes.ToString("dd/MM/yy || hh:mm:tt")), fontb);
                                para6.Alignment = Element.ALIGN_CENTER;
                                doc.Add(para6);

                                string tt1 = "Ticket Time : {0}";
                                // DateTime.Now is already of local kind, so ToLocalTime leaves it
                                // unchanged.
                                dateTimes = System.DateTime.Now;
                                dateTimes = dateTimes.ToLocalTime();
                                Paragraph para7 = new Paragraph(string.Format(tt1, dateTimes.ToString("dd/MM/yy || hh:mm:tt")), fontb);
                                para7.Alignment = Element.ALIGN_CENTER;
                                doc.Add(para7);

                                Paragraph para8 = new Paragraph(string.Format("Total : {0}", total), fontb1);
                                para8.Alignment = Element.ALIGN_CENTER;
                                doc.Add(para8);


                                // Builds the stake list: one entry for each nonzero stake among
                                // the ten summed cards, labelled "No 0" to "No 9" in the order sj,
                                // sq, sk, dj, dq, dk, cj, cq, ck, hj. The test reads the int
                                // field, but the printed amount comes from the label. count
                                // numbers the entries written so far, and a new line starts
                                // whenever count is a multiple of 3.
                                string bill = "";
                                count = 0;

                                // sj has no newline branch because, when present, it is always the
                                // first entry. Any other card that comes first sees count 0 and
                                // opens with a newline.
                                if (sj_chip_point != 0)
                                {
                                    bill += string.Format(" {0}  Pt : {1},", "No 0", sj_chip_text.text);
                                    count = count + 1;
                                }
                                if (sq_chip_point != 0)
                                {
                                    // Worked layout: stakes on sq, dj, dk and cq put sq on a new
                                    // line at count 0, dj and dk on the same line at counts 1 and
                                    // 2, and cq on the next line at count 3.
                                    if (count % 3 == 0)
                                    {
                                        bill += string.Format("\n {0}  Pt : {1},", "No 1", sq_chip_text.text);
                                    }
                                    else
                                    {
                                        bill += string.Format("  {0}  Pt : {1},", "No 1", sq_chip_text.text);
                                    }
                                    count = count + 1;
                                }
                                if (sk_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        bill += string.Format("\n {0}  Pt : {1},", "No 2", sk_chip_text.text);
                                    }
                                    else
                                    {
                                        bill += string.Format("  {0}  Pt : {1},", "No 2", sk_chip_text.text);
                                    }
                                    count = count + 1;
                                }
                                if (dj_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        bill += string.Format("\n {0}  Pt : {1},", "No 3", dj_chip_text.text);
                                    }
                                    else
                                    {
                                        bill += string.Format("  {0}  Pt : {1},", "No 3", dj_chip_text.text);
                                    }
                                    count = count + 1;
                                }
                                if (dq_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        bill += string.Format("\n {0}  Pt : {1},", "No 4", dq_chip_text.text);
                                    }
                                    else
                                    {
                                        bill += string.Format("  {0}  Pt : {1},", "No 4", dq_chip_text.text);
                                    }
                                    count = count + 1;
                                }
                                if (dk_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        bill += string.Format("\n {0}  Pt : {1},", "No 5", dk_chip_text.text);
                                    }
                                    else
                                    {
                                        bill += string.Format("  {0}  Pt : {1},", "No 5", dk_chip_text.text);
                                    }
                                    count = count + 1;
                                }
                                if (cj_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        bill += string.Format("\n {0}  Pt : {1},", "No 6", cj_chip_text.text);
                                    }
                                    else
                                    {
                                        bill += string.Format("  {0}  Pt : {1},", "No 6", cj_chip_text.text);
                                    }
                                    count = count + 1;
                                }
                                if (cq_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        bill += string.Format("\n {0}  Pt : {1},", "No 7", cq_chip_text.text);
                                    }
                                    else
                                    {
                                        bill += string.Format("  {0}  Pt : {1},", "No 7", cq_chip_text.text);
                                    }
                                    count = count + 1;
                                }
                                if (ck_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        bill += string.Format("\n {0}  Pt : {1},", "No 8", ck_chip_text.text);
                                    }
                                    else
                                    {
                                        bill += string.Format("  {0}  Pt : {1},", "No 8", ck_chip_text.text);
                                    }
                                    count = count + 1;
                                }
                                if (hj_chip_point != 0)
                                {
                                    if (count % 3 == 0)
                                    {
                                        bill += string.Format("\n {0}  Pt : {1},", "No 9", hj_chip_text.text);
                                    }
                                    else
                                    {
                                        bill += string.Format("  {0}  Pt : {1},", "No 9", hj_chip_text.text);
                                    }
                                    count = count + 1;
                                }
                                Paragraph para9 = new Paragraph(bill, fontb);
                                para9.Alignment = Element.ALIGN_CENTER;
                                doc.Add(para9);
                                // The barcode is drawn through the writer's direct content, so it
                                // relies on the writer created above.
                                PdfContentByte cb = writer.DirectContent;
                                Barcode128 code128 = new Barcode128();
                                code128.TextAlignment = Element.ALIGN_CENTER;
                                // Encodes the id the server returned, so scanning the ticket gives
                                // back the value stored under "ticket_id".
                                code128.Code = ticket_id;
                                code128.StartStopText = false;
                                code128.CodeType = Barcode.CODE128;
                                code128.Extended = true;
                                // Bars and human-readable text are both drawn in black.
                                iTextSharp.text.Image img = code128.CreateImageWithBarcode(cb, iTextSharp.text.BaseColor.BLACK, iTextSharp.text.BaseColor.BLACK);
                                img.Alignment = Element.ALIGN_CENTER;
                                doc.Add(img);
                                Paragraph para10 = new Paragraph("**Ticket Not for Sale**", fontb);
                                para10.Alignment = Element.ALIGN_CENTER;
                                PlayerPrefs.SetString("re_ticket", para10.ToString());
                                doc.Add(para10);
                                //Close the master file and writer object
                                doc.Close();
                                writer.Close();
                            }
                            // Called after the using block so the FileStream is closed and the PDF
                            // is complete on disk before the shell opens it.
                            PrintFiles();
                        }
                    }
                    // The success text stays up for one second before the board is cleared, and
                    // the button stays disabled during this wait.
                    yield return new WaitForSeconds(1f);
                    betsuccesstext.SetActive(false);
                    // Clearing empties the board for the next ticket; the bought stakes survive
                    // only in the StorePoints snapshot.
                    Clear();

                }
                else
                {
                    // The board keeps its stakes, so the same bet can be retried.
                    ticketpriceText.text = "Failed";
                    betsuccesstext.SetActive(false);
                }
            }
            // Reached after every reply, whether success, failure or network error, so the button
            // comes back once the request ends.
            BuyBtn.enabled = true;
        }
    }

    /// <summary>
    /// Snapshot of the stakes being bought, plus the total and the game id, read back by Repeate and
    /// RePrint.
    /// </summary>
    public void StorePoints()
    {
        // Reads the labels, not the int fields, so the snapshot matches exactly what Buy sends.
        // The hq_chip_point and hk_chip_point keys are not written here.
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
        PlayerPrefs.SetInt("total", total);
        // The game id is saved as a string; RePrint falls back to the on-screen id when this key
        // has never been written.
        PlayerPrefs.SetString("drawtime", drawtime);
    }

    /// <summary>
    /// Hands printType and LogoPath to a new SmartPrinter; the returned result is kept only in a
    /// local variable.
    /// </summary>
    public void Printpage(string printType)
    {
        var printer = new SmartPrinter();
        var result = printer.PrintDocument(printType, LogoPath);
    }


    /// <summary>
    /// Prints the ticket PDF through the Windows shell. With UseShellExecute on, the "print" verb
    /// runs whatever print command is registered for .pdf files, in a hidden window. It logs and
    /// returns early when path is unset or the file is missing. If no application registers that
    /// verb, Process.Start throws.
    /// </summary>
    void PrintFiles()
    {
        Debug.Log(path);
        if (path == null)
        {
            return;
        }

        if (System.IO.File.Exists(path))
            Debug.Log("file found");
        else
        {
            Debug.Log("file not found");
            return;
        }

        System.Diagnostics.Process pdfprocess = new System.Diagnostics.Process()
        {
            StartInfo = new System.Diagnostics.ProcessStartInfo
            {
                CreateNoWindow = true,
                WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden,
                UseShellExecute = true,
                FileName = path,
                Verb = "print"
            }
        };

        pdfprocess.Start();
        // Dispose releases only this Process object's resources; the program doing the printing
        // keeps running.
        pdfprocess.Dispose();
    }

    /// <summary>
    /// Restores the last bought stakes into the labels and the int stake fields; keys never written
    /// read as 0. Markers are only switched on for positive stakes, never off.
    /// </summary>
    public void Repeate()
    {
        // Snapshot values go into the labels first and then into the int fields, so both agree
        // afterwards. This replaces whatever is on the board rather than adding to it.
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
        // Unlike updateTicketPrice, this writes the bare number with no "$ " prefix, for example
        // "120".
        ticketpriceText.text = PlayerPrefs.GetInt("total").ToString();
        total = PlayerPrefs.GetInt("total");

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
    }

    /// <summary>
    /// Rebuilds the last ticket from the stored snapshot and "ticket_id" and prints it marked
    /// "Duplicate Copy". The game id comes from the snapshot (the current gameidText before any
    /// purchase).
    /// </summary>
    public void RePrint()
    {
        // Loading the snapshot overwrites the board: stakes placed since the last purchase are
        // replaced by the bought ones and stay on screen afterwards.
        drawtime = PlayerPrefs.GetString("drawtime", gameidText.text);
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
        // total comes from the snapshot, but the displayed price label is left as it was.
        total = PlayerPrefs.GetInt("total");
        // Read from the last successful Buy; an empty string if no purchase has succeeded yet.
        ticket_id_new = PlayerPrefs.GetString("ticket_id");
        // Unlike Buy there is no platform check here, so the file is written and printed whenever
        // PrinterOn is set.
        if (PrinterOn)
        {
            // Same delete-then-write as Buy, needed for the same OpenOrCreate reason.
            if (System.IO.File.Exists(path))
            {
                System.IO.File.Delete(path);
            }
            using (FileStream stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write))
            {
                Document doc = new Document(PageSize.A8, 0, 0, 0, 0);
                PdfWriter writer = PdfWriter.GetInstance(doc, stream);
                //Open the PDF

                doc.Open();
                //Create New Page

                doc.NewPage();

                BaseFont.CreateFont(BaseFont.HELVETICA_BOLD, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);

                iTextSharp.text.Font fontb = FontFactory.GetFont("Arial", 7, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font fontb1 = FontFactory.GetFont("Arial", 9, iTextSharp.text.Font.BOLD);
                iTextSharp.text.Font fontb2 = FontFactory.GetFont("Arial", 13, iTextSharp.text.Font.BOLD);
                Paragraph para = new Paragraph("For Amusement Only", fontb);
                para.Alignment = Element.ALIGN_CENTER;
                doc.Add(para);

                // This line is the only content that differs from the ticket Buy writes; layout,
                // stake list and barcode are built the same way.
                Paragraph para0 = new Paragraph("Duplicate Copy ", fontb);
                para0.Alignment = Element.ALIGN_CENTER;
                doc.Add(para0);

                Paragraph para2 = new Paragraph("Jackpot", fontb2);
                para2.Alignment = Element.ALIGN_CENTER;
                doc.Add(para2);

                Paragraph para3 = new Paragraph("Game : Number Game", fontb);
                para3.Alignment = Element.ALIGN_CENTER;
                doc.Add(para3);

                Paragraph para4 = new Paragraph(string.Format("TID : {0}    Agent:{1}", ticket_id_new, PlayerPrefs.GetString("uname")), fontb1);
                para4.Alignment = Element.ALIGN_CENTER;
                doc.Add(para4);

                Paragraph para5 = new Paragraph(string.Format("Game ID : {0}", drawtime), fontb1);
                para5.Alignment = Element.ALIGN_CENTER;
                doc.Add(para5);

                string tt = "Draw Time : {0}";
                // drawtime is the snapshot's game id here, parsed as Unix seconds as in Buy.
                System.DateTime dateTimes = UnixTimeStampToDateTime(int.Parse(drawtime));
                dateTimes = dateTimes.ToLocalTime();
                Paragraph para6 = new Paragraph(string.Format(tt, dateTimes.ToString("dd/MM/yy || hh:mm:tt")), fontb);
                para6.Alignment = Element.ALIGN_CENTER;
                doc.Add(para6);

                string tt1 = "Ticket Time : {0}";
                // Ticket Time is the moment of reprinting, not of the original purchase.
                dateTimes = System.DateTime.Now;
                dateTimes = dateTimes.ToLocalTime();
                Paragraph para7 = new Paragraph(string.Format(tt1, dateTimes.ToString("dd/MM/yy || hh:mm:tt")), fontb);
                para7.Alignment = Element.ALIGN_CENTER;
                doc.Add(para7);

                Paragraph para8 = new Paragraph(string.Format("Total : {0}", total), fontb1);
                para8.Alignment = Element.ALIGN_CENTER;
                doc.Add(para8);


                // Same three-per-line stake list as in Buy, now filled from the snapshot just
                // loaded.
                string bill = "";
                count = 0;

                if (sj_chip_point != 0)
                {
                    bill += string.Format(" {0}  Pt : {1},", "No 0", sj_chip_text.text);
                    count = count + 1;
                }
                if (sq_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        bill += string.Format("\n {0}  Pt : {1},", "No 1", sq_chip_text.text);
                    }
                    else
                    {
                        bill += string.Format("  {0}  Pt : {1},", "No 1", sq_chip_text.text);
                    }
                    count = count + 1;
                }
                if (sk_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        bill += string.Format("\n {0}  Pt : {1},", "No 2", sk_chip_text.text);
                    }
                    else
                    {
                        bill += string.Format("  {0}  Pt : {1},", "No 2", sk_chip_text.text);
                    }
                    count = count + 1;
                }
                if (dj_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        bill += string.Format("\n {0}  Pt : {1},", "No 3", dj_chip_text.text);
                    }
                    else
                    {
                        bill += string.Format("  {0}  Pt : {1},", "No 3", dj_chip_text.text);
                    }
                    count = count + 1;
                }
                if (dq_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        bill += string.Format("\n {0}  Pt : {1},", "No 4", dq_chip_text.text);
                    }
                    else
                    {
                        bill += string.Format("  {0}  Pt : {1},", "No 4", dq_chip_text.text);
                    }
                    count = count + 1;
                }
                if (dk_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        bill += string.Format("\n {0}  Pt : {1},", "No 5", dk_chip_text.text);
                    }
                    else
                    {
                        bill += string.Format("  {0}  Pt : {1},", "No 5", dk_chip_text.text);
                    }
                    count = count + 1;
                }
                if (cj_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        bill += string.Format("\n {0}  Pt : {1},", "No 6", cj_chip_text.text);
                    }
                    else
                    {
                        bill += string.Format("  {0}  Pt : {1},", "No 6", cj_chip_text.text);
                    }
                    count = count + 1;
                }
                if (cq_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        bill += string.Format("\n {0}  Pt : {1},", "No 7", cq_chip_text.text);
                    }
                    else
                    {
                        bill += string.Format("  {0}  Pt : {1},", "No 7", cq_chip_text.text);
                    }
                    count = count + 1;
                }
                if (ck_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        bill += string.Format("\n {0}  Pt : {1},", "No 8", ck_chip_text.text);
                    }
                    else
                    {
                        bill += string.Format("  {0}  Pt : {1},", "No 8", ck_chip_text.text);
                    }
                    count = count + 1;
                }
                if (hj_chip_point != 0)
                {
                    if (count % 3 == 0)
                    {
                        bill += string.Format("\n {0}  Pt : {1},", "No 9", hj_chip_text.text);
                    }
                    else
                    {
                        bill += string.Format("  {0}  Pt : {1},", "No 9", hj_chip_text.text);
                    }
                    count = count + 1;
                }
                Paragraph para9 = new Paragraph(bill, fontb);
                para9.Alignment = Element.ALIGN_CENTER;
                doc.Add(para9);
                PdfContentByte cb = writer.DirectContent;
                Barcode128 code128 = new Barcode128();
                code128.TextAlignment = Element.ALIGN_CENTER;
                // The barcode carries the stored id, so the duplicate scans the same as the
                // original.
                code128.Code = ticket_id_new;
                code128.StartStopText = false;
                code128.CodeType = Barcode.CODE128;
                code128.Extended = true;
                iTextSharp.text.Image img = code128.CreateImageWithBarcode(cb, iTextSharp.text.BaseColor.BLACK, iTextSharp.text.BaseColor.BLACK);
                img.Alignment = Element.ALIGN_CENTER;
                doc.Add(img);
                Paragraph para10 = new Paragraph("**Ticket Not for Sale**", fontb);
                para10.Alignment = Element.ALIGN_CENTER;
                PlayerPrefs.SetString("re_ticket", para10.ToString());
                doc.Add(para10);
                //Close the master file and writer object
                doc.Close();
                writer.Close();
            }
            // Printed through the same shell path as the original ticket.
            PrintFiles();

        }
    }

    /// <summary>
    /// Denomination added or removed by every card handler. It starts at 5, the first selector
    /// value, and setchipvalue changes it.
    /// </summary>
    public int chipvalue = 5;
    /// <summary>
    /// True by default, so tickets print unless Toggelprint(false) is called.
    /// </summary>
    public bool PrinterOn = true;

    /// <summary>
    /// Holds a string together with a width and a height; the constructor copies its three
    /// arguments into the fields.
    /// </summary>
    class Content
    {
        public string content;
        public int width;
        public int height;

        public Content(string content, int width, int height)
        {
            this.content = content;
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>
    /// Shows "$ " plus the total, or one of the status words "Invalid", "Low balance" and "Failed".
    /// </summary>
    public Text ticketpriceText;
    public Text WinamountText;
    public Text balanceText;
    public Text TicketIDText;
    /// <summary>
    /// Its text is the game id a purchase uses; Buy and RePrint parse that id as Unix seconds for
    /// the printed draw time.
    /// </summary>
    public Text gameidText;
    /// <summary>
    /// Sum of the ten summed labels as of the last updateTicketPrice call; Repeate and RePrint load
    /// it from the snapshot instead.
    /// </summary>
    public int total;
    /// <summary>
    /// Written by Update every frame.
    /// </summary>
    public int ClickBtn;
    /// <summary>
    /// Disabled by BuyTicket while a purchase request is outstanding, and re-enabled by Buy.
    /// </summary>
    public Button BuyBtn;
    public AudioSource betsuccess;
    public GameObject chip5;
    public GameObject chip10;
    public GameObject chip50;
    public GameObject chip100;
    public GameObject chip500;
    /// <summary>
    /// Shown for one second after a successful purchase.
    /// </summary>
    public GameObject betsuccesstext;
    /// <summary>
    /// Per-card stakes. Each has a label and a marker below, and every change here must be mirrored
    /// into the label before the total is recomputed.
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

    /// <summary>
    /// Labels mirroring the stakes. updateTicketPrice, Buy, StorePoints and Dubble read these
    /// instead of the ints, so they must always hold integer text.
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

    /// <summary>
    /// Marker objects shown on a card once it holds a stake.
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

    /// <summary>
    /// Counter for the three-per-line layout of the printed stake list, reset to 0 before each list
    /// is built.
    /// </summary>
    public int count;
    /// <summary>
    /// LogoPath is passed to SmartPrinter by Printpage. drawtime holds the game id of the ticket
    /// being bought or reprinted. ticket_id_new holds the stored ticket id during a reprint.
    /// </summary>
    public string LogoPath, drawtime, ticket_id_new;
}
