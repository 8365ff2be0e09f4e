using System.Text;
using System.Text.Json;
using CardTerminal;
using GameServer;
using UnityEngine;
using Xunit;

// The engine's state is static, as in Unity, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests;

/// <summary>
/// A game opened as the start opens it (the same scene and commands), against the game server stand-in,
/// on simulated time: the server's clock is the engine's. The first open round is drawn 50 s after the
/// scene opens; rounds last 60 s.
/// </summary>
public sealed class Harness : IDisposable
{
    public const int RoundSeconds = 60;

    public readonly Server Server;
    public readonly Terminal Terminal;
    public readonly List<string> Log = [];
    public readonly StringWriter Output = new();
    public readonly long FirstDraw = (DateTimeOffset.Now.ToUnixTimeSeconds() / RoundSeconds + 1) * RoundSeconds;
    public readonly string Player;

    public Harness(string game, string player = "tester")
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Engine.SimulatedTime = true;
        DateTimeOffset start = DateTimeOffset.FromUnixTimeSeconds(FirstDraw - 50);
        Server = new Server(new ServerSettings { RoundSeconds = RoundSeconds }, () => start.AddSeconds(Time.time));
        Server.Start();
        StaticStrings.baseURL = Server.BaseUrl;
        Application.dataPath = Directory.CreateTempSubdirectory("card-tests").FullName;
        Application.logMessageReceived += OnLog;
        Player = player;
        PlayerPrefs.SetString("uname", player);
        Terminal = new Terminal(new Scene(game), Output);
        Wait(2);
    }

    private void OnLog(string message, string stackTrace, LogType type) => Log.Add(message);

    public string TicketPdf => Path.Combine(Application.dataPath, "Ticket.pdf");

    /// <summary>Runs frames of 0.1 s until the time has passed.</summary>
    public void Wait(double seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds * 10); frame++)
            Engine.Step(0.1f);
    }

    /// <summary>Waits until the engine clock reads this many seconds since the scene opened.</summary>
    public void WaitUntil(double time) => Wait(time - Time.time);

    /// <summary>Typed commands, each given a few frames (the click, the request, its reply).</summary>
    public void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Terminal.Execute(command);
            Wait(0.3);
        }
    }

    /// <summary>The scene loaded at the end of the frame of this command, or null.</summary>
    public string SceneLoadedBy(string command)
    {
        string scene = null;
        Action<string> loaded = name => scene = name;
        Engine.SceneLoaded += loaded;
        Do(command);
        Engine.SceneLoaded -= loaded;
        return scene;
    }

    public static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    /// <summary>A reply of the game server stand-in, asked directly.</summary>
    public JsonElement Ask(string query)
    {
        using var client = new HttpClient();
        return JsonDocument.Parse(client.GetStringAsync(Server.BaseUrl + query).Result).RootElement.Clone();
    }

    /// <summary>The text drawn on the first page of Ticket.pdf.</summary>
    public string PdfText() => Encoding.Latin1.GetString(new iTextSharp.text.pdf.PdfReader(TicketPdf).GetPageContent(1));

    /// <summary>The rows of a list holder, each as its children's texts.</summary>
    public static List<string[]> Rows(Transform holder) =>
        Enumerable.Range(0, holder.childCount).Select(i => holder.GetChild(i))
            .Select(row => Enumerable.Range(0, row.childCount).Select(i => row.GetChild(i).GetComponent<UnityEngine.UI.Text>()?.text).ToArray()).ToList();

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        Engine.Reset();
        Server.Dispose();
    }
}
