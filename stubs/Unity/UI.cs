// Stand-in for Unity's UI, events, scene management and TextMesh Pro (not Unity itself): the members
// the scripts use. The namespaces imported but unused by the scripts are declared empty.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction listener in listeners.ToArray())
                listener();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene changes at the end of the frame; the current one is unloaded then.</summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text { get; set; } = "";
    }

    public class TMP_Dropdown : UnityEngine.UI.Selectable
    {
        /// <summary>The index of the selected option; -1 shows the placeholder (no selection).</summary>
        public int value { get; set; }
    }
}

namespace UnityEngine.Audio { }

namespace UnityEngine.Windows { }

namespace DG.Tweening { }
