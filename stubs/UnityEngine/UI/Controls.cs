// Stand-in for Unity's UI controls (Selectable, Button, Slider, Toggle, ScrollRect), written from
// the game's callers: they hold their values and fire their events.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>Stand-in: a control that can be made non-interactable.</summary>
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    /// <summary>Stand-in: a button; the host calls onClick.Invoke() when it is clicked.</summary>
    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        private ButtonClickedEvent onClick_ = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get => onClick_;
            set => onClick_ = value;
        }
    }

    /// <summary>
    /// Stand-in: a slider. The value stays between minValue and maxValue (whole when wholeNumbers)
    /// and a change of the value fires onValueChanged.
    /// </summary>
    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        private float minValue_;
        private float maxValue_ = 1f;
        private bool wholeNumbers_;
        private float value_;
        private SliderEvent onValueChanged_ = new SliderEvent();

        public SliderEvent onValueChanged
        {
            get => onValueChanged_;
            set => onValueChanged_ = value;
        }

        public float minValue
        {
            get => minValue_;
            set { minValue_ = value; Set(value_); }
        }

        public float maxValue
        {
            get => maxValue_;
            set { maxValue_ = value; Set(value_); }
        }

        public bool wholeNumbers
        {
            get => wholeNumbers_;
            set { wholeNumbers_ = value; Set(value_); }
        }

        public float value
        {
            get => value_;
            set => Set(value);
        }

        private void Set(float input)
        {
            float low = Math.Min(minValue_, maxValue_);
            float high = Math.Max(minValue_, maxValue_);
            float next = Mathf.Clamp(input, low, high);
            if (wholeNumbers_) next = Mathf.Round(next);
            if (next == value_) return;
            value_ = next;
            onValueChanged_?.Invoke(next);
        }
    }

    /// <summary>Stand-in: an on/off toggle; a change of isOn fires onValueChanged.</summary>
    public class Toggle : Selectable
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        private bool isOn_ = true;
        private ToggleEvent onValueChanged_ = new ToggleEvent();

        public ToggleEvent onValueChanged
        {
            get => onValueChanged_;
            set => onValueChanged_ = value;
        }

        public bool isOn
        {
            get => isOn_;
            set
            {
                if (isOn_ == value) return;
                isOn_ = value;
                onValueChanged_?.Invoke(value);
            }
        }
    }

    /// <summary>Stand-in: a scroll view; holds its scroll position.</summary>
    public class ScrollRect : UIBehaviour
    {
        public Vector2 normalizedPosition { get; set; }
    }
}
