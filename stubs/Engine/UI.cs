// Stand-in for Unity's UI components (UnityEngine.UI): state only, plus the toggle group rule.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public float fillAmount = 1;
        public Texture mainTexture => sprite?.texture;
        public void SetNativeSize()
        {
            if (sprite != null) ((RectTransform)transform).sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }

    public class Text : Behaviour
    {
        public string text = string.Empty;
        public Font font;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class ToggleGroup : Behaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();
    }

    public class Toggle : Behaviour
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged { get; } = new ToggleEvent();
        bool on;
        ToggleGroup toggleGroup;

        public ToggleGroup group
        {
            get => toggleGroup;
            set { toggleGroup?.toggles.Remove(this); toggleGroup = value; toggleGroup?.toggles.Add(this); }
        }

        /// <summary>A new value fires onValueChanged; turning on turns the group's others off first.</summary>
        public bool isOn
        {
            get => on;
            set
            {
                // There is no allowSwitchOff here, so turning off a group's only toggle that is on
                // simply works. Unity's default group turns it back on.
                if (value == on) return;
                if (value && toggleGroup != null)
                    foreach (var other in toggleGroup.toggles.ToArray())
                        if (other != this) other.isOn = false;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ScrollRect : Behaviour
    {
        public RectTransform content;
        public bool horizontal;
        public bool vertical;
    }
}
