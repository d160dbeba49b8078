// Stand-in for UnityEngine.UI.Button (Unity 5 UI): onClick is a UnityEvent; the host presses a button by
// invoking it (onClick.Invoke()), as a tap would.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } }
    }
}
