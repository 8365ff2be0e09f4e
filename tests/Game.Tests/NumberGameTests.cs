using EasyUI.PickerWheelUI;
using UnityEngine;
using Xunit;

namespace Game.Tests;

/// <summary>The number game on the 12-card screen: init12card, NumButtonController, NumHistoryController.</summary>
public class NumberGameTests
{
    [Fact]
    public void OpeningTheScreenShowsPlayerBalanceRoundAndLastResults()
    {
        using var game = new Harness("number");
        var screen = Harness.Find<init12card>();
        var results = game.Ask("12cardapi.php?method=getresult");

        Assert.Equal("tester", screen.username.text);
        Assert.Equal("Point: 10000", screen.balance.text);
        Assert.Equal(game.FirstDraw.ToString(), screen.gameid.text);
        Assert.Equal("Next Draw:\n" + DateTimeOffset.FromUnixTimeSeconds(game.FirstDraw).ToLocalTime().ToString("hh:mm:tt"), screen.nextdraw.text);
        // The timer shows 48 s because the Harness waits 2 s and the draw comes at 50 s.
        Assert.Equal("00:48", screen.timer.text);
        // Result sprites are named "s" plus the result number. A ratio of 1 leaves the x label
        // empty, and any other ratio reads like "3 X".
        Assert.Equal("s" + results.GetProperty("r8").GetInt32(), screen.r8.sprite.name);
        Assert.Equal(results.GetProperty("t8").GetString(), screen.t8.text);
        Assert.Equal(results.GetProperty("x3").GetInt32() == 1 ? "" : results.GetProperty("x3").GetInt32() + " X", screen.x3.text);
        Assert.Equal(results.GetProperty("r1").GetInt32(), Harness.Find<PickerWheel>().Result);
    }

    [Fact]
    public void TheRoundLocksBetsClearsTheBoardSpinsToTheDrawAndShowsTheWin()
    {
        using var game = new Harness("number");
        var screen = Harness.Find<init12card>();
        var board = Harness.Find<NumButtonController>();
        // At chip 5, ten clicks make a ticket of 50, bought before the extra SJ click that stays
        // on the board.
        game.Do("SJCardClick", "SQCardClick", "SKCardClick", "DJCardClick", "DQCardClick", "DKCardClick", "CJCardClick", "CQCardClick", "CKCardClick", "HJCardClick", "BuyTicket");
        game.Wait(1);
        game.Do("SJCardClick");

        // At 20.5 s the last-chance window is open, but its warning sound is not playing.
        game.WaitUntil(20.5);
        Assert.True(screen.LastChanceWindow.activeSelf);
        Assert.False(screen.fewtime.isPlaying);
        // At 39.5 s betting is locked and the no-bid sound stays silent.
        game.WaitUntil(39.5);
        Assert.False(screen.BetBtn.interactable);
        Assert.True(screen.ResultShowText.activeSelf);
        Assert.False(screen.no_bid.isPlaying);
        game.Do("BuyTicket");
        // The refused purchase leaves the SJ stake of 5 on the board.
        Assert.Equal("$ 5", board.ticketpriceText.text);

        // One second after the draw the board is cleared, the wheel is spinning and the game id
        // has moved on by one round.
        game.WaitUntil(51);
        Assert.Equal("0", board.sj_chip_text.text);
        Assert.True(Harness.Find<PickerWheel>().IsSpinning);
        Assert.False(screen.timercanvas.activeSelf);
        Assert.Equal((game.FirstDraw + Harness.RoundSeconds).ToString(), screen.gameid.text);

        game.WaitUntil(56.2);
        // One spin: 00:00 comes at the draw, so the round fetched then is the next one.
        Assert.Equal(2, game.Log.Count(line => line.StartsWith("Result")));
        var last = game.Ask("12cardapi.php?method=gameid&uname=tester");
        Assert.Equal(last.GetProperty("result").GetInt32(), Harness.Find<PickerWheel>().Result);
        Assert.Equal("You Won " + last.GetProperty("won").GetInt64(), screen.alertwinText.text);
        Assert.True(screen.WonAlertWindow.activeSelf);
        Assert.True(screen.timercanvas.activeSelf);
        // The balance label matches the server balance once the win has been paid.
        Assert.Equal("Point: " + game.Ask("12cardapi.php?method=getbalance&uname=tester").GetProperty("balance").GetInt64(), screen.balance.text);
        game.Wait(1);
        Assert.False(screen.WonAlertWindow.activeSelf);
    }

    [Fact]
    public void BettingFollowsTheChipAndTheClicks()
    {
        using var game = new Harness("number");
        var board = Harness.Find<NumButtonController>();

        // A plain click on the right-click handler changes nothing, so the total stays at 10.
        game.Do("setchipvalue 10", "SJCardClick", "SJCardRightClick");
        Assert.True(board.chip10.activeSelf);
        Assert.False(board.chip5.activeSelf);
        Assert.Equal("$ 10", board.ticketpriceText.text);
        game.Do("right SJCardRightClick");
        Assert.Equal("10", board.sj_chip_text.text);
        game.Do("SJCardClick", "SJCardClick", "right SJCardRightClick");
        Assert.Equal("20", board.sj_chip_text.text);

        game.Do("AllKings", "AllQueens");
        Assert.Equal("$ 80", board.ticketpriceText.text);
        // SJ belongs to both the jack and spade groups, so it goes 20 → 30 → 40.
        game.Do("AllJocky", "AllSpread", "AllDiamond", "AllClubs", "AllHearts");
        Assert.Equal("40", board.sj_chip_text.text);
        Assert.Equal("$ 220", board.ticketpriceText.text);
        // Doubling gives 220 → 440 and SJ 80, and a further click at chip 10 makes SJ 90.
        game.Do("Dubble");
        Assert.Equal("$ 440", board.ticketpriceText.text);
        game.Do("SJCardClick");
        Assert.Equal("90", board.sj_chip_text.text);
        game.Do("Clear");
        Assert.Equal("$ 0", board.ticketpriceText.text);
        Assert.False(board.sj_chip.activeSelf);

        // Whatever the random picks stake, the shown price follows the board's total field.
        game.Do("RandomCard 10");
        Assert.InRange(board.total, 60, 100);
        Assert.Equal("$ " + board.total, board.ticketpriceText.text);
    }

    [Fact]
    public void BuyingSendsTheStakesAndShowsTheTicketAndBalance()
    {
        using var game = new Harness("number");
        var board = Harness.Find<NumButtonController>();
        game.Do("BuyTicket");
        Assert.Equal("Invalid", board.ticketpriceText.text);
        // A chip of 20000 on one card exceeds the starting balance of 10000.
        game.Do("setchipvalue 20000", "SJCardClick", "BuyTicket");
        Assert.Equal("Low balance", board.ticketpriceText.text);

        // Counts purchase replies already logged, so exactly one more must appear after this buy.
        int balanceReplies = game.Log.Count(line => line.Contains("\"ticketno\""));
        // Two stakes of 50 make 100, sent as no2 for SQ and no10 for HJ, which leaves 10000 − 100
        // = 9900.
        game.Do("Clear", "setchipvalue 50", "SQCardClick", "HJCardClick", "BuyTicket");
        Assert.Equal(balanceReplies + 1, game.Log.Count(line => line.Contains("\"ticketno\"")));
        Assert.Equal("Ticket ID:1", board.TicketIDText.text);
        Assert.Equal("9900", board.balanceText.text);
        Assert.True(board.betsuccesstext.activeSelf);
        var ticket = game.Ask("numberapi.php?method=getusertickets&dealer=tester").GetProperty("tickets")[0];
        Assert.Equal(50, ticket.GetProperty("no2").GetInt32());
        Assert.Equal(50, ticket.GetProperty("no10").GetInt32());
        Assert.Equal(100, ticket.GetProperty("total").GetInt32());
        game.Wait(1);
        Assert.Equal("$ 0", board.ticketpriceText.text);
        Assert.False(board.betsuccesstext.activeSelf);
    }

    [Fact]
    public void ATicketTheServerRefusesShowsFailed()
    {
        using var game = new Harness("number");
        var board = Harness.Find<NumButtonController>();
        // The balance is spent elsewhere, so the stored balance the board checks is stale.
        game.Ask($"16cardapi.php?method=buyticket&player=tester&gameid={game.FirstDraw}&no1=9990&total=9990");
        game.Do("SJCardClick", "SJCardClick", "SJCardClick", "BuyTicket");
        Assert.Equal("Failed", board.ticketpriceText.text);
        Assert.True(board.BuyBtn.enabled);
    }

    [Fact]
    public void RepeatRestoresTheLastTicketAndBuysItAgain()
    {
        using var game = new Harness("number");
        var board = Harness.Find<NumButtonController>();
        // At chip 5, DK gets 10 and CQ gets 5, so the saved ticket totals 15.
        game.Do("DKCardClick", "DKCardClick", "CQCardClick", "BuyTicket");
        game.Wait(1);
        game.Do("Repeate");
        Assert.Equal("10", board.dk_chip_text.text);
        // After Repeate the price reads "15" with no "$ " prefix.
        Assert.Equal("15", board.ticketpriceText.text);
        Assert.True(board.cq_chip.activeSelf);
        game.Do("DKCardClick");
        Assert.Equal("15", board.dk_chip_text.text);
        // The right-click takes DK back from 15 to 10, so the new ticket again totals 15, with DK
        // sent as no6.
        game.Do("right DKCardRightClick", "BuyTicket");
        Assert.Equal("Ticket ID:2", board.TicketIDText.text);
        var tickets = game.Ask("numberapi.php?method=getusertickets&dealer=tester").GetProperty("tickets");
        Assert.Equal(15, tickets[0].GetProperty("total").GetInt32());
        Assert.Equal(10, tickets[0].GetProperty("no6").GetInt32());
    }

    [Fact]
    public void ReprintWritesTheDuplicateTicketAndPrintpagePrints()
    {
        using var game = new Harness("number");
        game.Do("SJCardClick", "BuyTicket");
        game.WaitUntil(52); // the ticket's round has been drawn
        // With printing switched off, RePrint creates no Ticket.pdf.
        game.Do("Toggelprint false", "RePrint");
        Assert.False(File.Exists(game.TicketPdf));

        game.Do("Toggelprint true", "RePrint");
        string pdf = game.PdfText();
        Assert.Contains("(Duplicate Copy )", pdf);
        Assert.Contains("(Game ID : " + game.FirstDraw + ")", pdf);
        // The SJ stake of 5 is printed under number 0.
        Assert.Contains("No 0  Pt : 5,", pdf);
        Assert.Contains("(TID : 1    Agent:tester)", pdf);
        Assert.Contains(game.Log, line => line.StartsWith("Win32Exception"));

        // Printpage writes its text and a newline to Printer.txt in the data folder.
        game.Do("Printpage hello");
        Assert.Equal("hello\n", File.ReadAllText(Path.Combine(Application.dataPath, "Printer.txt")));
    }

    [Fact]
    public void HistoryListsResultsAndTicketsCancelsAndReports()
    {
        using var game = new Harness("number");
        var screen = Harness.Find<init12card>();
        // Two tickets are bought: ticket 1 with SJ at 5, then ticket 2 with SQ at 10.
        game.Do("SJCardClick", "BuyTicket");
        game.Wait(1);
        game.Do("SQCardClick", "SQCardClick", "BuyTicket");
        game.Wait(1);
        game.Do("Openhistory");
        var history = Harness.Find<NumHistoryController>();
        var drawn = game.Ask("numberapi.php?method=getallresult").GetProperty("results")[1];
        var results = Harness.Rows(history.resultlistitemHolder);
        Assert.Equal(16, results.Count);
        // The result list shows the result minus one. Any ratio above 1 is shown as "2 X" and a
        // ratio of 1 as "N".
        Assert.Equal((drawn.GetProperty("result").GetInt32() - 1).ToString(), results[0][1]);
        Assert.Equal(drawn.GetProperty("ratio").GetInt32() > 1 ? "2 X" : "N", results[0][2]);

        // The SQ ticket is refunded, so only ticket 1 (stake 5) remains and the balance is 10000 −
        // 5 − 10 + 10 = 9995.
        game.Do("OpenTicketView", "cancel 1");
        string[] ticket = Harness.Rows(history.ticketlistitemHolder).Single();
        Assert.Equal(["1", "5", "0"], ticket[..3]);
        Assert.Equal("5", ticket[13]);
        Assert.Equal("Point: 9995", screen.balance.text);

        // After the draw the remaining ticket cannot be cancelled; it stays listed and the refusal
        // is logged.
        game.WaitUntil(52);
        game.Do("Openhistory", "OpenTicketView", "cancel 1");
        Assert.Single(Harness.Rows(history.ticketlistitemHolder));
        Assert.Contains("Test idcannot cancel", game.Log);

        string today = DateTime.Now.ToString("yyyy-MM-dd");
        var report = game.Ask($"numberapi.php?method=getreport&player=tester&startdate={today}&endate={today}");
        game.Do("OpenReportView");
        // Sales count only the uncancelled 5; ntp and wins are compared with the server's own
        // report for today.
        Assert.Equal("5", history.sales.text);
        Assert.Equal(report.GetProperty("ntp").ToString(), history.ntp.text);
        game.Do("ShowReport", "set FromDate " + today, "ShowReport");
        // Setting only the From date does not change formdate; it reads today once the To date is
        // also set and the report is shown again.
        Assert.NotEqual(today, history.formdate);
        game.Do("set ToDate " + today, "ShowReport");
        Assert.Equal(today, history.formdate);
        Assert.Equal(report.GetProperty("twins").ToString(), history.win.text);

        game.Do("PrintReport");
        Assert.Contains("(Sales: 5         Win: " + history.win.text + ")", game.PdfText());
        Assert.Contains(game.Log, line => line.StartsWith("Win32Exception"));
    }

    [Fact]
    public void ScreenControlsSwitchSoundHistoryRoundAndMenu()
    {
        using var game = new Harness("number");
        var screen = Harness.Find<init12card>();
        Assert.True(screen.backgroundsound.isPlaying);
        game.Do("SoundControll false");
        Assert.True(screen.backgroundsound.isPlaying);
        game.Do("SoundControll true");
        Assert.False(screen.backgroundsound.isPlaying);
        game.Do("SoundControll true");
        Assert.True(screen.backgroundsound.isPlaying);

        game.Do("Openhistory");
        Assert.True(screen.HistoryWindow.activeSelf);
        game.Do("CloseHistory");
        Assert.False(screen.HistoryWindow.activeSelf);

        int rounds = game.Log.Count(line => line.Contains("\"timeleft\""));
        // GetDetailsNow fetches the round details once more, adding exactly one reply that carries
        // timeleft to the log.
        game.Do("GetDetailsNow");
        Assert.Equal(rounds + 1, game.Log.Count(line => line.Contains("\"timeleft\"")));

        Assert.Equal("Menu", game.SceneLoadedBy("gotoMenu"));
        Assert.Null(Harness.Find<init12card>());
    }
}
