using EasyUI.PickerWheelUI;
using UnityEngine;
using Xunit;

namespace Game.Tests;

/// <summary>The 52-card game: init52Card, card52buttoncon, Card52HistoryController.</summary>
public class Card52GameTests
{
    /// <summary>A result's card name as the history writes it: rank and suit (spades, diamonds, clubs, hearts).</summary>
    private static string Card(int result) =>
        new[] { "A", "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K" }[(result - 1) % 13] + "SDCH"[(result - 1) / 13];

    /// <summary>The suit sprite init52Card.GetCards picks: s1 spades, s4 diamonds, s3 clubs, s2 hearts.</summary>
    private static string Sprite(int result) => "s" + "1432"[(result - 1) / 13];

    /// <summary>
    /// Formats a round id, which is in Unix seconds, as local time in the same format the screen
    /// uses.
    /// </summary>
    private static string Local(long id, string format) => DateTimeOffset.FromUnixTimeSeconds(id).ToLocalTime().ToString(format);

    /// <summary>
    /// The set removes duplicate lines, so tests using it can only check that a line is present,
    /// not how many times it appears.
    /// </summary>
    private static HashSet<string> Shown(Harness game) => game.Terminal.Show().Split('\n').Select(line => line.Trim()).ToHashSet();

    [Fact]
    public void OpeningTheScreenShowsPlayerBalanceRoundAndTheLast16Results()
    {
        // The timer reads 00:48 because the Harness waits 2 s after opening and the draw comes at
        // 50 s.
        using var game = new Harness("52");
        var screen = Harness.Find<init52Card>();
        var results = game.Ask("52cardapi.php?method=getresult");
        var shown = Shown(game);

        Assert.Equal("tester", screen.username.text);
        Assert.Equal("Point: 10000", screen.balance.text);
        Assert.Equal(game.FirstDraw.ToString(), screen.gameid.text);
        Assert.Equal("Next Draw:\n" + Local(game.FirstDraw, "hh:mm:tt"), screen.nextdraw.text);
        Assert.Equal("00:48", screen.timer.text);
        for (int k = 1; k <= 16; k++)
        {
            // The getresult reply holds the last 16 rounds as r1..r16 (result), x1..x16 (ratio)
            // and t1..t16 (time), with r1 the newest.
            int result = results.GetProperty("r" + k).GetInt32(), ratio = results.GetProperty("x" + k).GetInt32();
            Assert.Contains($"r{k}: [{Sprite(result)}]", shown);
            // The value line drops the suit letter. For example, result 14 gives Card "AD", so the
            // line reads "v1: A".
            Assert.Contains($"v{k}: {Card(result)[..^1]}", shown);
            Assert.Contains($"t{k}: {results.GetProperty("t" + k).GetString()}", shown);
            // A ratio of 1 shows no x line, so FirstOrDefault returns null. Any other ratio, for
            // example 3, must show "x1: 3 X".
            Assert.Equal(ratio == 1 ? null : $"x{k}: {ratio} X", shown.FirstOrDefault(line => line.StartsWith($"x{k}:")));
        }
        // The wheel starts resting on the newest result and its ratio.
        Assert.Equal(results.GetProperty("r1").GetInt32(), Harness.Find<PickerWheel>().Result);
        Assert.Equal(results.GetProperty("x1").GetInt32(), Harness.Find<PickerWheel>().Multiplier);
    }

    [Fact]
    public void TheRoundLocksBetsClearsTheBoardSpinsToTheDrawAndShowsTheWin()
    {
        using var game = new Harness("52");
        var screen = Harness.Find<init52Card>();
        var board = Harness.Find<card52buttoncon>();
        // With the starting chip of 5, each of the four suit-wide buttons stakes 13 × 5 = 65, so
        // every card is covered and the ticket costs 260.
        game.Do("ALLSpread", "ALLDiamonds", "ALLheart", "ALLClubs", "BET");

        // At 20.5 s, which is 29.5 s before the draw, the last-chance window is open.
        game.WaitUntil(20.5);
        Assert.True(screen.LastChanceWindow.activeSelf);
        // By 39 s, 11 s before the draw, betting is locked and the result text is showing.
        game.WaitUntil(39);
        Assert.Equal("00:11", screen.timer.text);
        Assert.False(screen.BetBtn.interactable);
        Assert.True(screen.ResultShowText.activeSelf);
        game.Do("S1CardClick", "BET");
        Assert.Contains("BuyBtn is not clickable now", game.Output.ToString());
        // The locked click still puts 5 on the board; only the BET is refused.
        Assert.Equal("$ 5", board.ticketpriceText.text);

        // Just after the draw the board is empty, the draw time shows the round just drawn, and
        // the game id has moved on by one 60 s round.
        game.WaitUntil(50.5);
        Assert.Equal("0", board.s1chip_text.text);
        Assert.Equal("$ 0", board.ticketpriceText.text);
        Assert.Equal("Draw Time\n" + Local(game.FirstDraw, "hh:mm:tt"), screen.livedrawtime.text);
        Assert.Equal((game.FirstDraw + Harness.RoundSeconds).ToString(), screen.gameid.text);
        Assert.False(screen.timercanvas.activeSelf);
        Assert.True(screen.BetBtn.interactable);

        game.WaitUntil(55);
        Assert.True(Harness.Find<PickerWheel>().IsSpinning);
        var last = game.Ask("52cardapi.php?method=gameid&uname=tester");
        // Every card was staked, so whatever the result, the ticket wins something.
        long won = last.GetProperty("won").GetInt64();
        Assert.True(won > 0);
        // The win is credited while the wheel is still spinning: 10000 − 260 + won.
        Assert.Equal("Point: " + (10000 - 260 + won), screen.balance.text);
        Assert.Equal(Sprite(last.GetProperty("result").GetInt32()), screen.r1.sprite.name);

        game.WaitUntil(59);
        // One spin: 00:00 comes at the draw, so the round fetched then is the next one.
        Assert.Equal(2, game.Log.Count(line => line == "get Result Called"));
        Assert.Equal(last.GetProperty("result").GetInt32(), Harness.Find<PickerWheel>().Result);
        Assert.Equal("You Won " + won, screen.alertwinText.text);
        Assert.True(screen.WonAlertWindow.activeSelf);
        Assert.True(screen.timercanvas.activeSelf);
        // The win alert closes itself within a second.
        game.Wait(1);
        Assert.False(screen.WonAlertWindow.activeSelf);
    }

    [Fact]
    public void BettingFollowsTheChipTheClicksAndTheGroupButtons()
    {
        using var game = new Harness("52");
        var board = Harness.Find<card52buttoncon>();

        // With chip 10, five clicks (h1 twice) stake 5 × 10 = 50.
        game.Do("setchipvalue 10", "S1CardClick", "d1CardClick", "c1CardClick", "h1CardClick", "h1CardClick");
        Assert.True(board.chip10.activeSelf);
        Assert.False(board.chip5.activeSelf);
        Assert.Equal("$ 50", board.ticketpriceText.text);
        // A right-click handler acts only on the right button.
        game.Do("s1cardRightClick", "ALL_S_R");
        Assert.Equal("$ 50", board.ticketpriceText.text);
        // Each suit takes off the current chip; the marker goes only at exactly 0.
        game.Do("right s1cardRightClick", "right c1cardRigctClick", "right h1cardRightClick");
        Assert.False(board.s1chip.activeSelf);
        Assert.False(board.c1chip.activeSelf);
        Assert.True(board.h1chip.activeSelf);
        Assert.Equal("10", board.h1chip_text.text);
        // A chip larger than the stake takes off the stake, no more.
        game.Do("setchipvalue 50", "right d1cardRightclick");
        Assert.Equal("0", board.d1chip_text.text);
        Assert.False(board.d1chip.activeSelf);
        Assert.Equal("$ 10", board.ticketpriceText.text);

        // Trace at chip 5: the four suits give 4 × 65 = 260, ALL_1 and ALL_13 add 5 on the four
        // cards of each rank, giving 300, and c13 holds 5 + 5 = 10.
        game.Do("Clear", "setchipvalue 5", "ALLSpread", "ALLDiamonds", "ALLheart", "ALLClubs", "ALL_1", "ALL_13");
        Assert.Equal("$ 300", board.ticketpriceText.text);
        Assert.Equal("10", board.c13chip_text.text);
        // Each suit-wide right-click takes 5 off all 13 cards, which removes 260. The eight cards
        // that held 10 keep 5 each (40 in all), and single-staked cards such as h7 drop to 0 and
        // lose their marker.
        game.Do("right ALL_S_R", "right ALL_D_R", "right ALL_C_R", "right ALL_H_R");
        Assert.Equal("$ 40", board.ticketpriceText.text);
        Assert.Equal("5", board.s1chip_text.text);
        Assert.Equal("0", board.h7chip_text.text);
        Assert.False(board.h7chip.activeSelf);
        // Double doubles every stake on the board: 40 → 80, and d13 goes 5 → 10.
        game.Do("Double");
        Assert.Equal("$ 80", board.ticketpriceText.text);
        Assert.Equal("10", board.d13chip_text.text);
        game.Do("d13CardClick");
        Assert.Equal("15", board.d13chip_text.text);
        game.Do("Clear");
        Assert.Equal("$ 0", board.ticketpriceText.text);
        Assert.False(board.s1chip.activeSelf);
        // With only the ace staked, a suit-wide right-click takes off the ace and leaves the rest at 0.
        game.Do("S1CardClick", "right ALL_S_R");
        Assert.Equal("$ 0", board.ticketpriceText.text);
        Assert.False(board.s2chip.activeSelf);

        // Eight random picks with chip 10 must land on eight different cards, since exactly eight
        // chip texts read 10.
        game.Do("setchipvalue 10", "CallRandomFunctions 8");
        Assert.Equal("$ 80", board.ticketpriceText.text);
        Assert.Equal(8, Shown(game).Count(line => line.Contains("chip_text: 10")));
        game.Do("CallRandomFunctions 3");
        Assert.Equal("$ 0", board.ticketpriceText.text);
    }

    [Fact]
    public void BettingSendsTheStakesAtTheirPositionsAndShowsTheTicketAndBalance()
    {
        using var game = new Harness("52");
        var board = Harness.Find<card52buttoncon>();
        // Counts balance replies already logged, so the check below sees the one extra refresh
        // that BET makes.
        int balanceReplies = game.Log.Count(line => line.Contains("\"balance\":10000"));
        game.Do("BET");
        Assert.Equal("Invalid", board.ticketpriceText.text);
        // BET refreshes the screen's balance even when it refuses the ticket.
        Assert.Equal(balanceReplies + 1, game.Log.Count(line => line.Contains("\"balance\":10000")));
        // Chip 500 on 26 cards is 13000, more than the balance of 10000.
        game.Do("setchipvalue 500", "ALLSpread", "ALLDiamonds", "BET");
        Assert.Equal("Low balance", board.ticketpriceText.text);

        // Five stakes of 50 make a total of 250. The ticket sends each stake at position suit × 13
        // + rank: S13 → 13, d1 → 14, c13 → 39, h1 → 40, h13 → 52.
        game.Do("Clear", "setchipvalue 50", "S13CardClick", "d1CardClick", "c13CardClick", "h1CardClick", "h13CardClick", "BET");
        Assert.Equal("Ticket ID:1", board.TicketIDText.text);
        Assert.True(board.betsuccesstext.activeSelf);
        var ticket = game.Ask("52cardapi.php?method=getusertickets&dealer=tester").GetProperty("tickets")[0];
        Assert.Equal(250, ticket.GetProperty("total").GetInt32());
        foreach (int position in new[] { 13, 14, 39, 40, 52 })
            Assert.Equal(50, ticket.GetProperty("no" + position).GetInt32());
        // A second later the balance reads 10000 − 250 = 9750, and the board and success message
        // are cleared.
        game.Wait(1);
        Assert.Equal("9750", board.balanceText.text);
        Assert.Equal("$ 0", board.ticketpriceText.text);
        Assert.False(board.h13chip.activeSelf);
        Assert.False(board.betsuccesstext.activeSelf);
    }

    [Fact]
    public void RepeatRestoresTheLastTicketAndBuysItAgain()
    {
        using var game = new Harness("52");
        var board = Harness.Find<card52buttoncon>();
        // At chip 5, s1 gets 10 and h13 gets 5, so the saved ticket totals 15.
        game.Do("S1CardClick", "S1CardClick", "h13CardClick", "BET");
        game.Wait(1);
        game.Do("Repeate");
        Assert.Equal("10", board.s1chip_text.text);
        Assert.True(board.h13chip.activeSelf);
        Assert.Equal("$ 15", board.ticketpriceText.text);
        game.Do("BET");
        // The repeated ticket is a new purchase with the next id, sending the same stakes at
        // positions 1 and 52.
        Assert.Equal("Ticket ID:2", board.TicketIDText.text);
        var ticket = game.Ask("52cardapi.php?method=getusertickets&dealer=tester").GetProperty("tickets")[0];
        Assert.Equal(15, ticket.GetProperty("total").GetInt32());
        Assert.Equal(10, ticket.GetProperty("no1").GetInt32());
        Assert.Equal(5, ticket.GetProperty("no52").GetInt32());

        game.Wait(1);
        // A click after Repeate adds to the restored stake.
        game.Do("Repeate", "S1CardClick");
        Assert.Equal("15", board.s1chip_text.text);
        // After ClearSavedData, Repeate leaves an empty board, replacing the stakes placed just
        // before.
        game.Do("ClearSavedData", "Repeate");
        Assert.Equal("$ 0", board.ticketpriceText.text);
        Assert.Equal("0", board.s1chip_text.text);
    }

    [Fact]
    public void HistoryListsResultsAndTicketsCancelsOpenTicketsAndReportsDrawnSales()
    {
        using var game = new Harness("52");
        var screen = Harness.Find<init52Card>();
        game.Do("setchipvalue 10", "d1CardClick", "h1CardClick", "BET");
        game.Wait(1);
        game.Do("Openhistory", "OpenTicketView");
        var history = Harness.Find<Card52HistoryController>();
        // Each ticket row lists id at cell 1 and total at cell 4. A card at position p sits at
        // cell p + 5, so AD (14) is at cell 19 and AH (40) at cell 45.
        var row = Harness.Rows(history.ticketlistitemHolder).Single();
        Assert.Equal(("id: 1", "Total: 20", "AD: 10", "AH: 10"), (row[1], row[4], row[19], row[45]));
        // Cancelling an open ticket removes it on the server and refunds its 20.
        game.Do("cancel 1");
        Assert.Empty(Harness.Rows(history.ticketlistitemHolder));
        Assert.Equal("Point: 10000", screen.balance.text);
        Assert.Equal(0, game.Ask("52cardapi.php?method=getusertickets&dealer=tester").GetProperty("tickets").GetArrayLength());

        game.Do("d1CardClick", "h1CardClick", "BET");
        // Waits past the draw at 50 s so that ticket 2 belongs to a drawn round.
        game.WaitUntil(51);
        game.Do("Openhistory", "OpenResultView", "OpenTicketView");
        var drawn = game.Ask("52cardapi.php?method=getallresult").GetProperty("results")[1];
        var first = Harness.Rows(history.resultlistitemHolder)[0];
        // The first result row pairs the draw time with the full card name of the server's
        // results[1].
        Assert.Equal(Local(game.FirstDraw, "dd/MM/yy || hh:mm:tt"), first[0]);
        Assert.Equal(Card(drawn.GetProperty("result").GetInt32()), first[1]);
        Assert.Equal(17, history.resultlistitemHolder.childCount);
        // A ticket whose round is drawn cannot be cancelled: ticket 2 stays listed and the refusal
        // is logged.
        game.Do("cancel 1");
        Assert.Equal("id: 2", Harness.Rows(history.ticketlistitemHolder).Single()[1]);
        Assert.Contains("Test idcannot cancel", game.Log);

        long won = game.Ask("52cardapi.php?method=gameid&uname=tester").GetProperty("won").GetInt64();
        game.Do("OpenReportView");
        // The report counts only ticket 2's 20 in sales; the cancelled ticket adds nothing.
        Assert.Equal(("tester", "20", won.ToString(), "2"), (history.name.text, history.sales.text, history.win.text, history.comm.text));
        // A From date long past still includes today's sale. A To date long past excludes it, and
        // a To date of today brings it back.
        game.Do("ShowReport", "set FromDate 2000-01-01", "ShowReport");
        Assert.Equal("20", history.sales.text);
        game.Do("set ToDate 2000-01-02", "ShowReport");
        Assert.Equal("0", history.sales.text);
        string today = Local(game.FirstDraw, "yyyy-MM-dd");
        game.Do($"set ToDate {today}", "ShowReport");
        Assert.Equal("20", history.sales.text);

        // PrintReport writes the date range and the sales and win figures into Ticket.pdf. The log
        // must also hold a line starting with Win32Exception.
        game.Do("PrintReport");
        string pdf = game.PdfText();
        Assert.Contains("(Date From: 2000-01-01  Date To: ", pdf);
        Assert.Contains($"(Sales: 20         Win: {won})", pdf);
        Assert.Contains(game.Log, line => line.StartsWith("Win32Exception"));
    }

    [Fact]
    public void ScreenControlsSwitchSoundOpenAndCloseHistoryAndGoBackToTheMenu()
    {
        using var game = new Harness("52");
        var screen = Harness.Find<init52Card>();
        // SoundControll false leaves the music playing, while each true call switches it off or
        // back on.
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

        // Leaving with the history still open loads the Menu scene and removes the game screen.
        game.Do("Openhistory");
        Assert.Equal("Menu", game.SceneLoadedBy("gotoMenu"));
        Assert.Null(Harness.Find<init52Card>());
    }
}
