// The typed commands of the start: clicks on the buttons wired to the scene scripts' handlers, on list
// rows and pickers, and what the screen shows.
using System.Globalization;
using System.Text;
using EasyUI.PickerWheelUI;
using TMPro;
using UI.Dates;
using UnityEngine;
using UnityEngine.UI;

namespace CardTerminal;

public sealed class Terminal(Scene scene, TextWriter output)
{
    public Scene Scene => scene;

    /// <summary>
    /// One command: <c>Method [arg]</c> (a left click on that handler's button), <c>right Method [arg]</c>,
    /// <c>cancel N</c> (the button of ticket row N), <c>set FromDate|ToDate yyyy-MM-dd</c>,
    /// <c>set dropdownName N</c>, <c>show</c>. The clicks are handled in the next frame.
    /// </summary>
    public void Execute(string line)
    {
        // Repeated spaces produce no empty words, so "right  chip 5" gives ["right", "chip", "5"].
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        switch (words[0])
        {
            case "show":
                output.Write(Show());
                break;
            // The guards fall through to default when they fail. A bare "right", or "cancel x"
            // with a non-number, is looked up as a handler named "right" or "cancel".
            case "right" when words.Length > 1:
                Click(words[1], 1, words.ElementAtOrDefault(2));
                break;
            case "cancel" when words.Length > 1 && int.TryParse(words[1], out int row):
                CancelRow(row);
                break;
            case "set" when words.Length > 2:
                Set(words[1], words[2]);
                break;
            default:
                // The first word is the handler name and the second, if any, is its argument. Any
                // further words are ignored.
                Click(words[0], 0, words.ElementAtOrDefault(1));
                break;
        }
    }

    /// <summary>
    /// The mouse button only reaches Engine.Click, which marks it down for the frame the click runs
    /// in. The same handler method runs for a left or right click.
    /// </summary>
    private void Click(string method, int mouseButton, string argument)
    {
        if (!scene.Handlers.TryGetValue(method, out var handler))
            output.WriteLine("no button for " + method);
        else
            Press(handler.Button, mouseButton, argument);
    }

    private void CancelRow(int row)
    {
        Transform holder = Find<Transform>("ticketlistitemHolder");
        // Rows count from 1, so "cancel 1" is the holder's first child. Find takes the first
        // ticketlistitemHolder under Root, and the row's first child with a Button is pressed.
        Button button = holder != null && row >= 1 && row <= holder.childCount ? Children(holder.GetChild(row - 1)).Select(c => c.GetComponent<Button>()).FirstOrDefault(b => b != null) : null;
        if (button == null)
            output.WriteLine("no ticket row " + row);
        else
            Press(button, 0, null);
    }

    /// <summary>A click reaches the button only while it is shown, enabled and interactable.</summary>
    private void Press(Button button, int mouseButton, string argument)
    {
        // The clickability check runs inside the queued callback, so it sees the scene as it is in
        // the next frame, not at typing time. Argument is set just before each invoke, so clicks
        // queued in the same frame each carry their own argument.
        Engine.Click(mouseButton, () =>
        {
            if (!button.gameObject.activeInHierarchy || !button.enabled || !button.interactable)
            {
                output.WriteLine(button.name + " is not clickable now");
                return;
            }
            scene.Argument = argument;
            button.onClick.Invoke();
        });
    }

    private void Set(string name, string value)
    {
        // The value is a yyyy-MM-dd date or "none", which clears that end of the range. Any other
        // date text makes ParseExact throw FormatException.
        if (name is "FromDate" or "ToDate")
        {
            var range = Find<DatePicker_DateRange>("dateRange");
            DateTime? date = value == "none" ? null : DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            if (name == "FromDate")
                range.FromDate = date;
            else
                range.ToDate = date;
        }
        else if (Find<TMP_Dropdown>(name) is TMP_Dropdown dropdown)
            dropdown.value = int.Parse(value);
        else
            output.WriteLine("no picker " + name);
    }

    /// <summary>
    /// Searches pre-order, with a parent before its children and children in order. Inactive
    /// objects are searched too. The first object with that name that has a T component wins.
    /// </summary>
    private T Find<T>(string name) where T : Component => Descendants(scene.Root.transform).Where(t => t.gameObject.name == name).Select(t => t.GetComponent<T>()).FirstOrDefault(c => c != null);

    private static IEnumerable<Transform> Children(Transform node) => Enumerable.Range(0, node.childCount).Select(node.GetChild);

    /// <summary>
    /// For Root with children A (which has child B) and C, this yields A, B, C.
    /// </summary>
    private static IEnumerable<Transform> Descendants(Transform node) => Children(node).SelectMany(c => Descendants(c).Prepend(c));

    /// <summary>Every active window and label with its field name, images with their sprites, list rows, sounds playing.</summary>
    public string Show()
    {
        var text = new StringBuilder();
        Describe(scene.Root.transform, 0, text);
        return text.ToString();
    }

    /// <summary>
    /// Inactive objects and the "buttons" holders are skipped, so handler buttons never appear.
    /// Rows under an object whose name ends in "Holder" are numbered from 1, one line each, with
    /// cells joined by " | ". A Button cell shows [button] or [button off], and every other cell
    /// shows its Text.
    /// </summary>
    private static void Describe(Transform node, int depth, StringBuilder text)
    {
        int row = 0;
        foreach (Transform child in Children(node).Where(c => c.gameObject.activeInHierarchy && c.gameObject.name != "buttons"))
        {
            string indent = new string(' ', depth * 2);
            if (node.gameObject.name.EndsWith("Holder"))
            {
                text.Append(indent).Append(++row).Append(". ")
                    .AppendLine(string.Join(" | ", Children(child).Select(c => c.GetComponent<Button>() is Button button ? (button.enabled ? "[button]" : "[button off]") : c.GetComponent<Text>().text)));
                continue;
            }
            string line = Describe(child.gameObject);
            // A null line (an empty label or an unlocked button) prints nothing, but the recursion
            // below still runs, so the object's children are still listed.
            if (line != null)
                text.Append(indent).AppendLine(line);
            Describe(child, depth + 1, text);
        }
    }

    private static string Describe(GameObject item)
    {
        string name = item.name;
        // The first MonoBehaviour decides the line. A wheel or date range shows its state, and any
        // other script shows its type name in brackets. An object with no MonoBehaviour is
        // described by its first Behaviour: text, sprite, playing sound, dropdown value, or a
        // button only when it is locked. An object with no Behaviour at all prints "shown".
        return item.GetComponent<MonoBehaviour>() switch
        {
            PickerWheel wheel => wheel.IsSpinning ? name + ": spinning" : $"{name}: result {wheel.Result} (value {wheel.Value}, card {wheel.Card}, ratio {wheel.Multiplier})",
            DatePicker_DateRange range => $"{name}: from {range.FromDate:yyyy-MM-dd} to {range.ToDate:yyyy-MM-dd}",
            MonoBehaviour script => "[" + script.GetType().Name + "]",
            null => item.GetComponent<Behaviour>() switch
            {
                Text label => label.text == "" ? null : $"{name}: {label.text.Replace("\n", " ")}",
                TextMeshProUGUI label => label.text == "" ? null : $"{name}: {label.text.Replace("\n", " ")}",
                Image image => image.sprite == null ? null : $"{name}: [{image.sprite.name}]",
                AudioSource sound => sound.isPlaying ? name + ": playing" : null,
                TMP_Dropdown dropdown => $"{name}: value {dropdown.value}",
                Button button => button.enabled && button.interactable ? null : name + ": locked",
                null => name + ": shown",
                _ => null,
            },
        };
    }
}
