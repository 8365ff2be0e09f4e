// Stand-in for the card games' server (not the real one): in-memory rounds, tickets and balances served over HTTP.
using System.Collections.Specialized;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;

namespace GameServer;

public sealed class ServerSettings
{
    public int RoundSeconds { get; set; } = 120;
    public long StartingBalance { get; set; } = 10000;
    public int Seed { get; set; } = 1;
    public double CommissionRate { get; set; } = 0.10;
}

public sealed class Server : IDisposable
{
    private sealed class Round
    {
        public long Id;
        public int Result;
        public int Ratio = 1;
        public bool Drawn;
    }

    private sealed class Ticket
    {
        public long Id;
        public string Player = "";
        public Round Round = null!;
        public int[] Stakes = [];
        public long Total;
        public long Win;
    }

    private sealed class Game
    {
        public int N;
        public Random Rng = null!;
        public Round Open = null!;
        public List<Round> Drawn = [];   // newest first
        public List<Ticket> Tickets = []; // oldest first
    }

    private const string ApiPath = "/cp/api/";

    private readonly ServerSettings settings;
    private readonly Func<DateTimeOffset> clock;
    private readonly HttpListener listener = new();
    private readonly object gate = new();
    private readonly Dictionary<string, Game> games = [];
    private readonly Dictionary<string, long> balances = [];
    private long nextTicketId = 1;
    private Thread? thread;

    public Server(ServerSettings settings, Func<DateTimeOffset> clock, int port = 0)
    {
        this.settings = settings;
        this.clock = clock;
        if (port == 0)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        BaseUrl = $"http://127.0.0.1:{port}{ApiPath}";
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");

        var now = clock().ToUnixTimeSeconds();
        var open = (now / settings.RoundSeconds + 1) * settings.RoundSeconds;
        var numbers = NewGame(10, 0, open);
        games["numberapi.php"] = numbers;
        games["12cardapi.php"] = numbers;
        games["16cardapi.php"] = NewGame(16, 1, open);
        games["52cardapi.php"] = NewGame(52, 2, open);
    }

    public string BaseUrl { get; }

    public void Start()
    {
        listener.Start();
        thread = new Thread(Listen) { IsBackground = true };
        thread.Start();
    }

    public void Dispose() => listener.Close();

    private Game NewGame(int n, int seedOffset, long open)
    {
        var game = new Game { N = n, Rng = new Random(settings.Seed + seedOffset) };
        game.Open = new Round { Id = open - 16L * settings.RoundSeconds };
        for (var k = 0; k < 16; k++)
            Draw(game);
        return game;
    }

    private void Draw(Game game)
    {
        var round = game.Open;
        round.Result = game.Rng.Next(1, game.N + 1);
        round.Ratio = game.Rng.Next(10) == 0 ? 2 : 1;
        round.Drawn = true;
        foreach (var ticket in game.Tickets.Where(t => t.Round == round))
        {
            ticket.Win = ticket.Stakes[round.Result - 1] * (long)game.N * round.Ratio;
            balances[ticket.Player] = Balance(ticket.Player) + ticket.Win;
        }
        game.Drawn.Insert(0, round);
        game.Open = new Round { Id = round.Id + settings.RoundSeconds };
    }

    private long Balance(string player)
    {
        if (!balances.TryGetValue(player, out var balance))
            balances[player] = balance = settings.StartingBalance;
        return balance;
    }

    private void Listen()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = listener.GetContext();
            }
            catch (Exception e) when (e is HttpListenerException or ObjectDisposedException or InvalidOperationException)
            {
                return;
            }
            try
            {
                Handle(context);
            }
            catch (Exception e) when (e is HttpListenerException or ObjectDisposedException or IOException)
            {
            }
        }
    }

    private void Handle(HttpListenerContext context)
    {
        var response = context.Response;
        var path = context.Request.Url!.AbsolutePath;
        var game = path.StartsWith(ApiPath) ? games.GetValueOrDefault(path[ApiPath.Length..]) : null;
        if (game == null)
        {
            response.StatusCode = 404;
            response.Close();
            return;
        }
        Dictionary<string, object> reply;
        lock (gate)
        {
            var now = clock();
            foreach (var g in games.Values.Distinct())
                while (now >= DateTimeOffset.FromUnixTimeSeconds(g.Open.Id))
                    Draw(g);
            reply = Reply(game, context.Request.QueryString, now);
        }
        response.ContentType = "application/json";
        response.Close(Encoding.UTF8.GetBytes(JsonSerializer.Serialize(reply)), false);
    }

    private static Dictionary<string, object> Message(string message) => new() { ["message"] = message };

    private long Won(Game game, string player, Round? round) =>
        game.Tickets.Where(t => t.Player == player && t.Round == round).Sum(t => t.Win);

    private static DateTimeOffset LocalTime(long id) => DateTimeOffset.FromUnixTimeSeconds(id).ToLocalTime();

    private Dictionary<string, object> Reply(Game game, NameValueCollection query, DateTimeOffset now)
    {
        var reply = Message("success");
        switch (query["method"])
        {
            case "gameid":
            {
                var last = game.Drawn[0];
                reply["gameid"] = game.Open.Id;
                reply["timeleft"] = (long)Math.Ceiling((DateTimeOffset.FromUnixTimeSeconds(game.Open.Id) - now).TotalSeconds) + 10;
                reply["result"] = last.Result;
                reply["ratio"] = last.Ratio;
                reply["won"] = Won(game, query["uname"] ?? "", last);
                return reply;
            }
            case "getresult":
                for (var k = 1; k <= 16; k++)
                {
                    var round = game.Drawn[k - 1];
                    reply[$"r{k}"] = round.Result;
                    reply[$"t{k}"] = LocalTime(round.Id).ToString("hh:mm tt", CultureInfo.InvariantCulture);
                    reply[$"x{k}"] = round.Ratio;
                }
                return reply;
            case "getbalance":
            {
                var player = query["uname"] ?? "";
                reply["balance"] = Balance(player);
                reply["ticketno"] = game.Tickets.Count(t => t.Player == player);
                return reply;
            }
            case "buyticket":
                return BuyTicket(game, query);
            case "lastwon":
            {
                var player = query["uname"] ?? "";
                var round = long.TryParse(query["gid"], out var gid) ? game.Drawn.FirstOrDefault(r => r.Id < gid) : game.Drawn[0];
                reply["won"] = round == null ? 0L : Won(game, player, round);
                return reply;
            }
            case "getallresult":
                reply["results"] = game.Drawn.Prepend(game.Open)
                    .Select(r => new Dictionary<string, object> { ["game_id"] = r.Id, ["result"] = r.Result, ["ratio"] = r.Ratio })
                    .ToList();
                return reply;
            case "getusertickets":
            {
                var player = query["dealer"] ?? "";
                reply["tickets"] = game.Tickets.Where(t => t.Player == player).Reverse().Select(t =>
                {
                    var item = new Dictionary<string, object> { ["id"] = t.Id };
                    for (var k = 1; k <= game.N; k++)
                        item[$"no{k}"] = t.Stakes[k - 1];
                    item["total"] = t.Total;
                    item["win_amount"] = t.Win;
                    item["result"] = t.Round.Result;
                    item["xratio"] = t.Round.Ratio;
                    item["game_id"] = t.Round.Id;
                    return item;
                }).ToList();
                return reply;
            }
            case "getreport":
            {
                var player = query["player"] ?? "";
                if (!DateTime.TryParseExact(query["startdate"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var start)
                    || !DateTime.TryParseExact(query["endate"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var end))
                    return Message("invalid date");
                var tickets = game.Tickets
                    .Where(t => t.Player == player && t.Round.Drawn)
                    .Where(t => LocalTime(t.Round.Id).Date >= start && LocalTime(t.Round.Id).Date <= end)
                    .ToList();
                var sales = tickets.Sum(t => t.Total);
                var wins = tickets.Sum(t => t.Win);
                var commission = Math.Round(sales * settings.CommissionRate, 2);
                reply["tsales"] = sales;
                reply["twins"] = wins;
                reply["end"] = sales - wins;
                reply["tcomission"] = commission;
                reply["ntp"] = sales - wins - commission;
                return reply;
            }
            case "cancleticket":
            {
                var player = query["dealer"] ?? "";
                var ticket = long.TryParse(query["ticketid"], out var id)
                    ? game.Tickets.Find(t => t.Id == id && t.Player == player && !t.Round.Drawn)
                    : null;
                if (ticket == null)
                    return Message("cannot cancel");
                game.Tickets.Remove(ticket);
                balances[player] = Balance(player) + ticket.Total;
                reply["balance"] = balances[player];
                return reply;
            }
            default:
                return Message("unknown method");
        }
    }

    private Dictionary<string, object> BuyTicket(Game game, NameValueCollection query)
    {
        var player = query["player"] ?? "";
        if (!long.TryParse(query["gameid"], out var gameId) || gameId != game.Open.Id)
            return Message("round closed");
        var stakes = new int[game.N];
        for (var k = 1; k <= game.N; k++)
        {
            var text = query[$"no{k}"];
            if (text != null && (!int.TryParse(text, out stakes[k - 1]) || stakes[k - 1] < 0))
                return Message("invalid ticket");
        }
        if (!int.TryParse(query["total"], out var total) || total <= 0 || total != stakes.Sum(s => (long)s))
            return Message("invalid ticket");
        if (total > Balance(player))
            return Message("low balance");

        var ticket = new Ticket { Id = nextTicketId++, Player = player, Round = game.Open, Stakes = stakes, Total = total };
        game.Tickets.Add(ticket);
        balances[player] -= total;
        var reply = Message("success");
        reply["ticketid"] = ticket.Id;
        reply["balance"] = balances[player];
        return reply;
    }
}
