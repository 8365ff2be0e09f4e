// Plays the scene's part for the game scripts (the Unity scenes are not among the files): builds a
// game's objects in code, fills every serialized field with a fresh object named after the field,
// wires the shared ones and gives each public handler a button.
using System.Reflection;
using EasyUI.PickerWheelUI;
using TMPro;
using UI.Dates;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CardTerminal;

public sealed class Scene
{
    /// <summary>
    /// Describes one game scene. Screen, Board and History are the script types that go on three
    /// children of Root. Buy names the board handler that reuses the shared BuyBtn instead of a new
    /// button. TicketRowChildren and TicketRowButton size the ticket row prefab: for "16" that is
    /// 25 children with the Button at index 22 and Text at every other index, and for "52" the
    /// Button is at index 0.
    /// </summary>
    private sealed record Game(Type Screen, Type Board, Type History, string Buy, int TicketRowChildren, int TicketRowButton);

    /// <summary>
    /// The keys are the game names the start accepts. "dropdown" is not among them: Names appends
    /// it, and the constructor branches on it before indexing this table, so any other unknown name
    /// throws KeyNotFoundException at Games[name].
    /// </summary>
    private static readonly Dictionary<string, Game> Games = new()
    {
        ["number"] = new(typeof(init12card), typeof(NumButtonController), typeof(NumHistoryController), "BuyTicket", 19, 16),
        ["16"] = new(typeof(init16card), typeof(Card16ButtonController), typeof(Card16HistoryController), "BuyTicket", 25, 22),
        ["52"] = new(typeof(init52Card), typeof(card52buttoncon), typeof(Card52HistoryController), "BET", 58, 0),
    };

    /// <summary>The window-like objects visible when the scene opens; the others start hidden.</summary>
    private static readonly HashSet<string> ShownAtStart = ["timercanvas", "gameidcanvas", "resultcanvas", "Wheel", "Arrow", "ResultView", "chip5"];

    public static IEnumerable<string> Names => Games.Keys.Append("dropdown");

    /// <summary>Each public handler's button, its script and method.</summary>
    public Dictionary<string, (Button Button, MonoBehaviour Script, MethodInfo Method)> Handlers { get; } = [];

    public GameObject Root { get; }
    /// <summary>
    /// Stays null for the dropdown scene, which builds no history script.
    /// </summary>
    public MonoBehaviour History { get; }

    /// <summary>The argument of the click being handled, for handlers that take one (a chip value, a switch).</summary>
    public string Argument { get; set; }

    public Scene(string name)
    {
        // Root starts inactive, so the Engine.Wake calls made by AddComponent and SetParent return
        // early and no Awake runs while the fields are still empty. The SetActive(true) at the end
        // wakes every script at once, after wiring and Fill.
        Root = new GameObject("Scene");
        Root.SetActive(false);
        // The prefab holder is inactive and has no parent. Its rows never wake and are not under
        // Root, so Terminal's Find and Show never see them.
        var prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        if (name == "dropdown")
        {
            var sample = Add<DropdownSample>(Root);
            Fill(sample);
            // Runs before Root is activated, so the value is already in place when the sample's
            // Awake runs.
            Field<TMP_Dropdown>(sample, "dropdownWithPlaceholder").value = -1;
            AddHandlers(sample, null);
        }
        else
        {
            var game = Games[name];
            var screen = Add(Root, game.Screen);
            var board = Add(Root, game.Board);
            History = Add(Root, game.History);
            History.gameObject.SetActive(false);
            var wheel = Child<PickerWheel>(Root, "pickerWheel");

            // Every Set in this block runs before Fill. The wired fields are therefore non-null,
            // and Fill skips them instead of giving them separate fresh objects.
            var buyButton = Child<Button>(board.gameObject, "BuyBtn");
            Set(board, "BuyBtn", buyButton);
            // The board's BuyBtn and the screen's BetBtn are the same Button. Whatever the screen
            // does to BetBtn also affects the button that the board's buy handler listens on.
            Set(screen, "BetBtn", buyButton);
            Text gameid = Child<Text>(screen.gameObject, "gameid");
            Set(screen, "gameid", gameid);
            Set(board, "gameidText", gameid);
            Set(History, "gameidText", gameid);
            // HistoryWindow is the history script's own object, so toggling it shows or hides the
            // whole history subtree, ResultView and TicketView included.
            Set(screen, "HistoryWindow", History.gameObject);
            Set(History, "HistoryWindow", History.gameObject);
            Set(screen, "pickerWheel", wheel);
            // Binds the screen's VisResult method by name. If the screen type has no such instance
            // method, CreateDelegate throws ArgumentException.
            wheel.onSpinEnd.AddListener((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), screen, "VisResult"));
            // ResultView starts active and TicketView inactive. Each view gets its own holder:
            // ResultView gets resultlistitemHolder and TicketView gets ticketlistitemHolder.
            foreach (string view in new[] { "ResultView", "TicketView" })
            {
                var viewObject = Child(History.gameObject, view);
                viewObject.SetActive(view == "ResultView");
                Set(History, view, viewObject);
                Set(History, view == "ResultView" ? "resultlistitemHolder" : "ticketlistitemHolder", Child(viewObject, view == "ResultView" ? "resultlistitemHolder" : "ticketlistitemHolder").transform);
            }
            // The result row has 3 Text children and no Button, because index -1 never matches.
            Set(History, "resultlistitemprefab", Row(prefabs, "resultlistitemprefab", 3, -1));
            Set(History, "ticketlistitemprefab", Row(prefabs, "ticketlistitemprefab", game.TicketRowChildren, game.TicketRowButton));

            foreach (var script in new[] { screen, board, History })
            {
                Fill(script);
                // Only the board receives the (Buy, buyButton) pair. The screen and the history
                // script get a fresh button for every handler.
                AddHandlers(script, script == board ? (game.Buy, buyButton) : null);
            }
        }
        // SetActive(true) runs Awake on all scripts under Root. Start follows in the next
        // Engine.Step.
        Root.SetActive(true);
    }

    private static T Add<T>(GameObject parent) where T : MonoBehaviour, new() => Child(parent, typeof(T).Name).AddComponent<T>();

    /// <summary>
    /// AddComponent needs a compile-time type argument. This looks up the generic Add&lt;T&gt; (one
    /// type parameter, one GameObject parameter) and closes it over the runtime script type.
    /// </summary>
    private static MonoBehaviour Add(GameObject parent, Type script) =>
        (MonoBehaviour)typeof(Scene).GetMethod(nameof(Add), 1, BindingFlags.NonPublic | BindingFlags.Static, null, [typeof(GameObject)], null)!
            .MakeGenericMethod(script).Invoke(null, [parent]);

    private static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    private static T Child<T>(GameObject parent, string name) where T : Component, new() => Child(parent, name).AddComponent<T>();

    /// <summary>A list row prefab: Text children, and a Button child at the given index.</summary>
    private static GameObject Row(GameObject prefabs, string name, int children, int buttonIndex)
    {
        var row = Child(prefabs, name);
        for (int i = 0; i < children; i++)
        {
            if (i == buttonIndex)
                Child<Button>(row, i.ToString());
            else
                Child<Text>(row, i.ToString());
        }
        return row;
    }

    /// <summary>
    /// DeclaredOnly means only fields declared on the script's own type are returned. Serialized
    /// fields inherited from a base script are never filled.
    /// </summary>
    private static IEnumerable<FieldInfo> SerializedFields(MonoBehaviour script) =>
        script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
            .Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField)));

    /// <summary>
    /// A name the script type does not declare makes GetField return null, which ends in a
    /// NullReferenceException. The same holds for Set.
    /// </summary>
    private static T Field<T>(MonoBehaviour script, string name) => (T)script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)!.GetValue(script);

    private static void Set(MonoBehaviour script, string name, object value) =>
        script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)!.SetValue(script, value);

    /// <summary>Gives every empty serialized field of an engine type a fresh object named after the field.</summary>
    private static void Fill(MonoBehaviour script)
    {
        GameObject owner = script.gameObject;
        foreach (FieldInfo field in SerializedFields(script).Where(f => f.GetValue(script) == null))
        {
            Type type = field.FieldType;
            object value;
            if (type == typeof(GameObject))
            {
                var window = Child(owner, field.Name);
                window.SetActive(ShownAtStart.Contains(field.Name));
                value = window;
            }
            else if (type == typeof(Transform))
                value = Child(owner, field.Name).transform;
            else if (type == typeof(Sprite))
                value = new Sprite { name = field.Name };
            else if (typeof(Component).IsAssignableFrom(type))
                value = typeof(Scene).GetMethod(nameof(Child), 1, BindingFlags.NonPublic | BindingFlags.Static, null, [typeof(GameObject), typeof(string)], null)!
                    .MakeGenericMethod(type).Invoke(null, [owner, field.Name]);
            else
                continue;
            // Labels whose field name ends in chip_text start at "0" rather than empty.
            if (value is Text label && field.Name.EndsWith("chip_text"))
                label.text = "0";
            // Background music starts looping and playing at build time, so Show lists it as
            // playing.
            if (value is AudioSource music && field.Name == "backgroundsound")
            {
                music.loop = true;
                music.Play();
            }
            field.SetValue(script, value);
        }
    }

    /// <summary>A button for each public handler (a void method with at most one int, bool or string argument).</summary>
    private void AddHandlers(MonoBehaviour script, (string Method, Button Button)? buy)
    {
        var buttons = Child(script.gameObject, "buttons");
        foreach (MethodInfo method in script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            var parameters = method.GetParameters();
            if (method.ReturnType != typeof(void) || parameters.Length > 1 || parameters.Any(p => p.ParameterType != typeof(int) && p.ParameterType != typeof(bool) && p.ParameterType != typeof(string)))
                continue;
            // On the board, the handler named by Buy (for example BET for "52") listens on the
            // shared BuyBtn. Every other handler gets its own button under "buttons".
            Button button = buy?.Method == method.Name ? buy.Value.Button : Child<Button>(buttons, method.Name);
            // Argument is read when the click runs, not when the listener is added. For example, a
            // typed "5" for an int parameter becomes 5 through Convert.ChangeType. A missing
            // argument for an int or bool parameter throws there.
            button.onClick.AddListener(() => method.Invoke(script, parameters.Length == 0 ? null : [Convert.ChangeType(Argument, parameters[0].ParameterType)]));
            Handlers[method.Name] = (button, script, method);
        }
    }
}
