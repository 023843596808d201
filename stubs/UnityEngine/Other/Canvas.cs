// Stand-in for Unity's Canvas and CanvasGroup, written from the game's callers: they hold their
// sorting and raycast settings (the host reads blocksRaycasts when it delivers input).
namespace UnityEngine
{
    /// <summary>Stand-in: the root of a UI; holds its sorting.</summary>
    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }

        public int sortingLayerID { get; set; }

        public bool overrideSorting { get; set; }
    }

    /// <summary>Stand-in: alpha and input settings of a UI subtree.</summary>
    public class CanvasGroup : Behaviour
    {
        private float alpha_ = 1f;

        /// <summary>Kept between 0 and 1.</summary>
        public float alpha
        {
            get => alpha_;
            set => alpha_ = Mathf.Clamp01(value);
        }

        public bool interactable { get; set; } = true;

        public bool blocksRaycasts { get; set; } = true;
    }
}
