// Stand-in for Anima2D's SpriteMeshInstance (the renderer of a SpriteMesh; SpriteMesh itself is in
// src, which the stubs cannot see), written from the game's callers: it holds its colour and sorting.
using UnityEngine;

namespace Anima2D
{
    /// <summary>Stand-in: draws a sprite mesh in a colour, on a sorting layer.</summary>
    public class SpriteMeshInstance : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;

        public int sortingLayerID { get; set; }

        public int sortingOrder { get; set; }
    }
}
