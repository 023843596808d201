// Stand-in for Unity's UI graphics (Graphic, MaskableGraphic, Text, Image, Shadow,
// GraphicRaycaster), written from the game's callers: they hold their values.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>Stand-in: a UI element that draws something in a colour.</summary>
    public class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }

    /// <summary>Stand-in: a graphic that a mask may clip.</summary>
    public class MaskableGraphic : Graphic
    {
    }

    /// <summary>Stand-in: a UI label; holds its string.</summary>
    public class Text : MaskableGraphic
    {
        private string text_ = "";

        public virtual string text
        {
            get => text_;
            set => text_ = value ?? "";
        }
    }

    /// <summary>Stand-in: a UI image; holds its sprite and fill.</summary>
    public class Image : MaskableGraphic
    {
        private float fillAmount_ = 1f;

        public Sprite sprite { get; set; }

        /// <summary>Kept between 0 and 1.</summary>
        public float fillAmount
        {
            get => fillAmount_;
            set => fillAmount_ = Mathf.Clamp01(value);
        }

        public bool fillClockwise { get; set; } = true;
    }

    /// <summary>Stand-in: a drop shadow effect on a graphic (only switched on and off).</summary>
    public class Shadow : UIBehaviour
    {
    }

    /// <summary>Stand-in: lets a canvas receive pointer events (the host delivers them).</summary>
    public class GraphicRaycaster : UIBehaviour
    {
    }
}
