// The start: dotnet run --project example/Terminal -- <number|16|52|dropdown> [player]
// Starts the game server stand-in on a free loopback port (or uses the URL in GAME_SERVER_URL), sets the
// player the menu scene would have set, builds the game's scene and runs the engine loop in real time,
// reading one command a line from standard input (see Terminal.Execute; also "wait <seconds>", "quit").
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using CardTerminal;
using GameServer;
using UnityEngine;

if (args.Length == 0 || !Scene.Names.Contains(args[0]))
{
    Console.WriteLine("usage: dotnet run --project example/Terminal -- <" + string.Join("|", Scene.Names) + "> [player]");
    return 1;
}
string player = args.Length > 1 ? args[1] : "player1";
string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
using Server server = url == null ? new Server(new ServerSettings(), () => DateTimeOffset.Now) : null;
if (server != null)
{
    server.Start();
    url = server.BaseUrl;
}
StaticStrings.baseURL = url;
Application.dataPath = Path.Combine(Path.GetTempPath(), "card-terminal");
Directory.CreateDirectory(Application.dataPath);
Application.logMessageReceived += (message, _, type) => Console.Error.WriteLine("[" + type + "] " + message);
PlayerPrefs.SetString("uname", player);
Console.WriteLine("server " + url + ", data folder " + Application.dataPath + ", player " + player);

var lines = new BlockingCollection<string>();
new Thread(() =>
{
    string line;
    while ((line = Console.ReadLine()) != null)
        lines.Add(line.Trim());
    lines.CompleteAdding();
}) { IsBackground = true }.Start();

bool atMenu = false;
Engine.SceneLoaded += scene =>
{
    atMenu = true;
    Console.WriteLine("scene " + scene + ": back at the menu; type a game (" + string.Join(", ", Scene.Names) + ") or quit");
};
var terminal = new Terminal(new Scene(args[0]), Console.Out);
var clock = Stopwatch.StartNew();
double last = 0, waitUntil = 0;
while (true)
{
    double now = clock.Elapsed.TotalSeconds;
    if (now >= waitUntil && lines.TryTake(out string command))
    {
        if (command == "quit")
            break;
        if (atMenu && Scene.Names.Contains(command))
        {
            atMenu = false;
            terminal = new Terminal(new Scene(command), Console.Out);
        }
        else if (command.StartsWith("wait "))
            waitUntil = now + double.Parse(command[5..], CultureInfo.InvariantCulture);
        else if (atMenu)
            Console.WriteLine("at the menu: type a game (" + string.Join(", ", Scene.Names) + ") or quit");
        else
            terminal.Execute(command);
    }
    else if (now >= waitUntil && lines.IsCompleted)
        break;
    Engine.Step((float)(now - last));
    last = now;
    Thread.Sleep(1000 / 30);
}
return 0;
