/*
 * Drives the 16-card screen and its board and history controllers through a Harness that opens
 * scene "16" as player "tester", sends UI commands with Do, moves game time with Wait and
 * WaitUntil, and asks the game server directly with Ask. Wherever a value depends on the draw, the
 * expected value comes from the same server the screen reads, so the tests hold for any result.
 * Round times are counted from when the harness starts: bets lock shortly before the draw at 50 s,
 * the board clears and the wheel spins after 60 s, and the win shows by about 65 s. Each test
 * builds and disposes its own Harness.
 */
using EasyUI.PickerWheelUI;
using UnityEngine;
using Xunit;

namespace Game.Tests;

/// <summary>The 16-card game: init16card, Card16ButtonController, Card16HistoryController.</summary>
public class Card16GameTests
{
    /// <summary>
    /// The board's 16 card codes in ticket order: a card's index plus one names its ticket field,
    /// so SQ (index 1) is no2, DK (5) is no6, SA (12) is no13 and HA (15) is no16, as the buying
    /// and repeat tests check.
    /// </summary>
    private static readonly string[] Cards = ["SJ", "SQ", "SK", "DJ", "DQ", "DK", "CJ", "CQ", "CK", "HJ", "HQ", "HK", "SA", "DA", "CA", "HA"];

    /// <summary>The card markers the start's "show" lists as shown.</summary>
    private static int ChipsShown(Harness game) => game.Terminal.Show().Split('\n').Count(line => line.Trim().EndsWith("_chip: shown"));

    /// <summary>Waits until the countdown shows this text, then half a second more.</summary>
    private static void WaitForTimer(Harness game, init16card screen, string text)
    {
        // Polls in 0.1 s steps for at most 50 steps, about 5 s of game time; if the text never
        // shows up, the assert below fails and shows the text the timer has instead.
        for (int frame = 0; frame < 50 && screen.timer.text != text; frame++)
            game.Wait(0.1);
        Assert.Equal(text, screen.timer.text);
        // The extra half second runs more frames of the same second, so a warning sound started at
        // its first frame and then restarted would be caught playing by the isPlaying checks that
        // follow.
        game.Wait(0.5);
    }

    [Fact]
    public void OpeningTheScreenShowsPlayerBalanceRoundAndLastResults()
    {
        using var game = new Harness("16");
        var screen = Harness.Find<init16card>();
        // Fetched here so that the eight result slots can be checked against whatever the server
        // last drew.
        var results = game.Ask("16cardapi.php?method=getresult");

        Assert.Equal("tester", screen.username.text);
        Assert.Equal("Point: 10000", screen.balance.text);
        Assert.Equal(game.FirstDraw.ToString(), screen.gameid.text);
        Assert.Equal("Next Draw:\n" + DateTimeOffset.FromUnixTimeSeconds(game.FirstDraw).ToLocalTime().ToString("hh:mm:tt"), screen.nextdraw.text);
        // The server's timeleft is taken whole: ten seconds more than the 12-card screen's "00:48".
        Assert.Equal("00:58", screen.timer.text);
        var images = new[] { screen.r1, screen.r2, screen.r3, screen.r4, screen.r5, screen.r6, screen.r7, screen.r8 };
        var times = new[] { screen.t1, screen.t2, screen.t3, screen.t4, screen.t5, screen.t6, screen.t7, screen.t8 };
        var ratios = new[] { screen.x1, screen.x2, screen.x3, screen.x4, screen.x5, screen.x6, screen.x7, screen.x8 };
        // Slot k shows rk as sprite "s" plus the result number, tk as its time, and xk as its
        // ratio; a ratio of 1 shows empty text, so 2 shows "2 X".
        for (int k = 1; k <= 8; k++)
        {
            Assert.Equal("s" + results.GetProperty("r" + k).GetInt32(), images[k - 1].sprite.name);
            Assert.Equal(results.GetProperty("t" + k).GetString(), times[k - 1].text);
            int ratio = results.GetProperty("x" + k).GetInt32();
            Assert.Equal(ratio == 1 ? "" : ratio + " X", ratios[k - 1].text);
        }
        // On opening, the wheel is set to the newest result, r1, without waiting for a spin.
        Assert.Equal(results.GetProperty("r1").GetInt32(), Harness.Find<PickerWheel>().Result);
    }

    [Fact]
    public void TheRoundLocksBetsClearsTheBoardSpinsToTheDrawAndShowsTheWin()
    {
        using var game = new Harness("16");
        var screen = Harness.Find<init16card>();
        var board = Harness.Find<Card16ButtonController>();
        // The default chip is 5: one click on each of the 16 cards, then a buy, makes ticket 1.
        game.Do(Cards.Select(card => card + "CardClick").Append("BuyTicket").ToArray());
        Assert.Equal("Ticket ID:1", board.TicketIDText.text);
        game.Wait(1);
        // Placed after the board has reset from the first buy, so SJ holds an unbought stake of 5
        // when the draw comes.
        game.Do("SJCardClick");

        game.WaitUntil(30);
        Assert.True(screen.LastChanceWindow.activeSelf);
        // Each warning sounds once, not again on every frame of its second.
        WaitForTimer(game, screen, "00:29");
        Assert.False(screen.fewtime.isPlaying);
        // Its countdown runs ten seconds late: 00:11 comes two seconds before the draw (at 50 s).
        game.WaitUntil(48.5);
        Assert.Equal("00:11", screen.timer.text);
        Assert.False(screen.BetBtn.interactable);
        Assert.True(screen.ResultShowText.activeSelf);
        // Bets are locked by now, so the buy is refused and the pending SJ stake still prices at
        // "$ 5".
        game.Do("BuyTicket");
        Assert.Contains("BuyBtn is not clickable now", game.Output.ToString());
        Assert.Equal("$ 5", board.ticketpriceText.text);
        WaitForTimer(game, screen, "00:10");
        Assert.False(screen.no_bid.isPlaying);

        // Its 00:00 comes ten seconds after the draw: the board clears and the countdown restarts.
        game.WaitUntil(59.6);
        // The SJ stake that was never bought is wiped when the board clears.
        Assert.Equal("0", board.sj_chip_text.text);
        Assert.False(screen.timercanvas.activeSelf);
        Assert.True(screen.BetBtn.interactable);
        // The round id moves on by exactly one round length.
        Assert.Equal((game.FirstDraw + Harness.RoundSeconds).ToString(), screen.gameid.text);
        game.WaitUntil(60.5);
        Assert.True(Harness.Find<PickerWheel>().IsSpinning);

        game.WaitUntil(65.5);
        // The server's record for this player gives the drawn result and the win that the wheel,
        // the first result slot and the alert must show.
        var last = game.Ask("16cardapi.php?method=gameid&uname=tester");
        Assert.Equal(last.GetProperty("result").GetInt32(), Harness.Find<PickerWheel>().Result);
        Assert.Equal("s" + last.GetProperty("result").GetInt32(), screen.r1.sprite.name);
        Assert.Equal("You Won " + last.GetProperty("won").GetInt64(), screen.alertwontext.text);
        Assert.True(screen.alertwaitwindow.activeSelf);
        Assert.True(screen.timercanvas.activeSelf);
        Assert.Equal("Point: " + game.Ask("16cardapi.php?method=getbalance&uname=tester").GetProperty("balance").GetInt64(), screen.balance.text);
        // The win alert closes again within about a second.
        game.Wait(1.2);
        Assert.False(screen.alertwaitwindow.activeSelf);
    }

    [Fact]
    public void BettingFollowsTheChipAndTheClicks()
    {
        using var game = new Harness("16");
        var board = Harness.Find<Card16ButtonController>();

        // With chip 10, two clicks make 20; SJCardRightClick without the "right" prefix leaves it
        // at 20, and each "right" one then takes off 10: 20, then 10, then 0, when the chip marker
        // hides.
        game.Do("setchipvalue 10", "SJCardClick", "SJCardClick", "SJCardRightClick");
        Assert.True(board.chip10.activeSelf);
        Assert.False(board.chip5.activeSelf);
        Assert.Equal("20", board.sj_chip_text.text);
        Assert.Equal("$ 20", board.ticketpriceText.text);
        game.Do("right SJCardRightClick");
        Assert.Equal("$ 10", board.ticketpriceText.text);
        game.Do("right SJCardRightClick");
        Assert.Equal("0", board.sj_chip_text.text);
        Assert.False(board.sj_chip.activeSelf);
        // A right click takes off no chip larger than the stake.
        game.Do("setchipvalue 5", "SJCardClick", "setchipvalue 10", "right SJCardRightClick");
        // The stake of 5 is kept because the chip of 10 is larger than it.
        Assert.Equal(("5", "$ 5"), (board.sj_chip_text.text, board.ticketpriceText.text));
        game.Do("Clear");

        // The chip is still 10: four rank patterns of four cards each put 10 on all 16 cards, so
        // 16 × 10 = 160.
        game.Do("AllKings", "AllQueens", "AllJocky", "AllAce");
        Assert.Equal("$ 160", board.ticketpriceText.text);
        // The four suit patterns cover the same 16 cards again, making 20 each and $ 320 in all.
        game.Do("AllSpread", "AllDiamond", "AllClubs", "AllHearts");
        Assert.Equal(("20", "20"), (board.sa_chip_text.text, board.hk_chip_text.text));
        Assert.Equal("$ 320", board.ticketpriceText.text);
        Assert.Equal(16, ChipsShown(game));
        game.Do("Dubble");
        // Doubling gives 40 per card and $ 640 in all.
        Assert.Equal("40", board.dq_chip_text.text);
        Assert.Equal("$ 640", board.ticketpriceText.text);
        // Clicks go on from the doubled stakes.
        game.Do("DQCardClick", "right SACardRightClick");
        // 40 + 10 = 50 on DQ, and 40 − 10 = 30 on SA.
        Assert.Equal(("50", "30"), (board.dq_chip_text.text, board.sa_chip_text.text));
        game.Do("Clear");
        Assert.Equal("$ 0", board.ticketpriceText.text);
        Assert.Equal(0, ChipsShown(game));

        // Each pattern puts one chip on exactly that many cards.
        game.Do("RandomCard 8");
        // With chip 10, eight cards give $ 80.
        Assert.Equal("$ 80", board.ticketpriceText.text);
        Assert.Equal(8, ChipsShown(game));
    }

    [Fact]
    public void BuyingSendsTheStakesAndShowsTheTicketAndBalance()
    {
        using var game = new Harness("16");
        var board = Harness.Find<Card16ButtonController>();
        game.Do("BuyTicket");
        // An empty board is refused before any balance check.
        Assert.Equal("Invalid", board.ticketpriceText.text);
        game.Do("setchipvalue 20000", "SJCardClick", "BuyTicket");
        // One chip of 20000 is more than the 10000 balance.
        Assert.Equal("Low balance", board.ticketpriceText.text);

        game.Do("Clear", "setchipvalue 50", "SQCardClick", "HACardClick", "BuyTicket");
        Assert.Equal("Ticket ID:1", board.TicketIDText.text);
        // Two stakes of 50 cost 100: 10000 − 100 = 9900.
        Assert.Equal("9900", board.balanceText.text);
        Assert.True(board.betsuccesstext.activeSelf);
        var ticket = game.Ask("16cardapi.php?method=getusertickets&dealer=tester").GetProperty("tickets")[0];
        Assert.Equal(50, ticket.GetProperty("no2").GetInt32());
        Assert.Equal(50, ticket.GetProperty("no16").GetInt32());
        Assert.Equal(100, ticket.GetProperty("total").GetInt32());
        game.Wait(1);
        // A second after a buy, the board resets and the success note hides.
        Assert.Equal("$ 0", board.ticketpriceText.text);
        Assert.False(board.betsuccesstext.activeSelf);
        Assert.Equal(0, ChipsShown(game));
    }

    [Fact]
    public void RepeatRestoresTheLastTicketAndBuysItAgain()
    {
        using var game = new Harness("16");
        var board = Harness.Find<Card16ButtonController>();
        game.Do("DKCardClick", "DKCardClick", "SACardClick", "BuyTicket");
        game.Wait(1);
        game.Do("Repeate");
        Assert.Equal("10", board.dk_chip_text.text);
        // The restored total shows without the "$ " prefix: 10 on DK plus 5 on SA.
        Assert.Equal("15", board.ticketpriceText.text);
        Assert.True(board.sa_chip.activeSelf);
        game.Do("BuyTicket");
        Assert.Equal("Ticket ID:2", board.TicketIDText.text);
        game.Wait(1);
        game.Do("SetOldChipPoint");
        Assert.Equal("5", board.sa_chip_text.text);
        game.Do("BuyTicket");
        Assert.Equal("Ticket ID:3", board.TicketIDText.text);
        // Three tickets of 15 each: 10000 − 45 = 9955.
        Assert.Equal("9955", board.balanceText.text);
        var tickets = game.Ask("16cardapi.php?method=getusertickets&dealer=tester").GetProperty("tickets");
        Assert.All(tickets.EnumerateArray(), t => Assert.Equal((15, 10, 5), (t.GetProperty("total").GetInt32(), t.GetProperty("no6").GetInt32(), t.GetProperty("no13").GetInt32())));

        // The restored stakes are the board's own: clicks go on from them.
        game.Wait(1);
        game.Do("Repeate", "DKCardClick");
        // The restored 10 on DK plus one chip of 5 gives 15.
        Assert.Equal("15", board.dk_chip_text.text);
        game.Do("Clear", "SetOldChipPoint", "right SACardRightClick");
        // The restored 5 on SA minus one chip of 5 gives 0.
        Assert.Equal("0", board.sa_chip_text.text);
    }

    [Fact]
    public void ReprintWritesTheDuplicateTicketWithAcesAndPrintpagePrints()
    {
        using var game = new Harness("16");
        // Printing is turned off before the buy and the first reprint, so no ticket PDF is
        // written.
        game.Do("Toggelprint false", "SJCardClick", "SACardClick", "SACardClick", "BuyTicket");
        game.Wait(1);
        game.Do("RePrint");
        Assert.False(File.Exists(game.TicketPdf));

        // After the draw, the duplicate still shows the ticket's own id and round.
        game.WaitUntil(61);
        game.Do("Toggelprint true", "RePrint");
        string pdf = game.PdfText();
        Assert.Contains("(Duplicate Copy )", pdf);
        Assert.Contains("(Game : 16 CARD)", pdf);
        Assert.Contains("(TID : 1    Agent:tester)", pdf);
        Assert.Contains("(Game ID : " + game.FirstDraw + ")", pdf);
        Assert.Contains("(Total : 15)", pdf);
        // On the ticket, cards are written value first: SJ shows as JS with 5, and SA as AS with
        // 10.
        Assert.Contains("JS  Pt : 5,", pdf);
        Assert.Contains("AS  Pt : 10,", pdf);
        // The test also expects a Win32Exception entry in the log once the PDF has been written.
        Assert.Contains(game.Log, line => line.StartsWith("Win32Exception"));

        game.Do("Printpage hello");
        Assert.Equal("hello\n", File.ReadAllText(Path.Combine(Application.dataPath, "Printer.txt")));
    }

    [Fact]
    public void HistoryListsResultsAndTicketsCancelsBeforeTheDrawAndReports()
    {
        using var game = new Harness("16");
        var screen = Harness.Find<init16card>();
        var history = (Card16HistoryController)game.Terminal.Scene.History;
        game.Do("SACardClick", "BuyTicket");
        game.Wait(1);
        game.Do("setchipvalue 50", "SACardClick", "BuyTicket", "Openhistory");
        // The history's first row is checked against element 1 of the server's list, not element
        // 0.
        var drawn = game.Ask("16cardapi.php?method=getallresult").GetProperty("results")[1];
        var results = Harness.Rows(history.resultlistitemHolder);
        Assert.Equal(16, results.Count);
        Assert.Equal(DateTimeOffset.FromUnixTimeSeconds(drawn.GetProperty("game_id").GetInt64()).ToLocalTime().ToString("dd/MM/yy || hh:mm:tt"), results[0][0]);
        Assert.Equal(history.getCard(drawn.GetProperty("result").GetInt32()), results[0][1]);
        // Any ratio above 1 shows as "2 X"; otherwise the row shows "N".
        Assert.Equal(drawn.GetProperty("ratio").GetInt32() > 1 ? "2 X" : "N", results[0][2]);

        game.Do("OpenTicketView");
        var tickets = Harness.Rows(history.ticketlistitemHolder);
        // Rows list the newest ticket first; column 1 is the ticket id, column 14 the SA stake
        // (field no13), and columns 19 and 20 the total and the win.
        Assert.Equal(("2", "50", "TOTAL: 50", "WON: 0"), (tickets[0][1], tickets[0][14], tickets[0][19], tickets[0][20]));
        Assert.Equal(("1", "TOTAL: 5"), (tickets[1][1], tickets[1][19]));
        game.Do("cancel 2");
        Assert.Equal("2", Assert.Single(Harness.Rows(history.ticketlistitemHolder))[1]);
        // Cancelling ticket 2 refunds its 50: 10000 − 5 − 50 + 50 = 9950.
        Assert.Equal("Point: 9950", screen.balance.text);
        game.Do("OpenReportView");
        Assert.Equal(("tester", "0"), (history.name.text, history.sales.text));

        game.WaitUntil(52);
        game.Do("OpenTicketView", "cancel 1");
        // Past the draw at 50 s, cancelling is refused, and ticket 1 stays both on screen and on
        // the server.
        Assert.Contains("Test idcannot cancel", game.Log);
        Assert.Single(Harness.Rows(history.ticketlistitemHolder));
        Assert.Single(game.Ask("16cardapi.php?method=getusertickets&dealer=tester").GetProperty("tickets").EnumerateArray());

        string today = DateTime.Now.ToString("yyyy-MM-dd");
        var report = game.Ask($"16cardapi.php?method=getreport&player=tester&startdate={today}&endate={today}");
        // With only the start date set, sales still show 0; after the end date is set as well, the
        // figures match the server's report for today.
        game.Do("set FromDate " + today, "ShowReport");
        Assert.Equal("0", history.sales.text);
        game.Do("set ToDate " + today, "ShowReport");
        Assert.Equal(("50", report.GetProperty("twins").ToString(), report.GetProperty("ntp").ToString()), (history.sales.text, history.win.text, history.ntp.text));
        game.Do("OpenReportView");
        Assert.Equal("50", history.sales.text);

        game.Do("PrintReport");
        Assert.Contains("(Sales: 50         Win: " + history.win.text + ")", game.PdfText());
        Assert.Contains(game.Log, line => line.StartsWith("Win32Exception"));
    }

    [Fact]
    public void ScreenControlsSwitchSoundHistoryAndMenu()
    {
        using var game = new Harness("16");
        var screen = Harness.Find<init16card>();
        Assert.True(screen.backgroundsound.isPlaying);
        // The sound stops after "true", stays stopped after "false", and plays again after a
        // second "true".
        game.Do("SoundControll true");
        Assert.False(screen.backgroundsound.isPlaying);
        game.Do("SoundControll false");
        Assert.False(screen.backgroundsound.isPlaying);
        game.Do("SoundControll true");
        Assert.True(screen.backgroundsound.isPlaying);

        game.Do("Openhistory");
        Assert.True(screen.HistoryWindow.activeSelf);
        game.Do("CloseHistory");
        Assert.False(screen.HistoryWindow.activeSelf);

        Assert.Equal("Menu", game.SceneLoadedBy("gotoMenu"));
        // Loading the menu removes the 16-card screen from the scene.
        Assert.Null(Harness.Find<init16card>());
    }

    [Fact]
    public void TheBalanceIsFetchedOncePerResultFetchNotInAnEndlessChain()
    {
        using var game = new Harness("16");
        game.Wait(20);
        // Over 20 s, the balance reply is logged at most three times, which rules out a fetch that
        // keeps triggering itself.
        Assert.InRange(game.Log.Count(line => line.StartsWith("{\"message\":\"success\",\"balance\"")), 1, 3);
    }
}
