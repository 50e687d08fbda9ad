// Stand-in for Unity's UI and events (UnityEngine.UI.dll): Button with its onClick UnityEvent, Image
// and Text. Nothing is drawn; the host presses buttons and prints what they show.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) Engine.Guard(() => call());
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
