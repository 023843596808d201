// Stand-in for Unity's rendering assets and renderers (Texture, Texture2D, Sprite, Mesh, Renderer,
// SpriteRenderer, SortingLayer), written from the game's callers: they hold their values.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Stand-in: an image asset of a size in pixels.</summary>
    public class Texture : Object
    {
        public virtual int width { get; set; }

        public virtual int height { get; set; }
    }

    /// <summary>Stand-in: a 2D image asset (e.g. a cursor image loaded from Resources).</summary>
    public class Texture2D : Texture
    {
        /// <summary>For the engine's blank placeholders.</summary>
        private Texture2D()
        {
        }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>Stand-in: a 2D image asset.</summary>
    public class Sprite : Object
    {
    }

    /// <summary>Stand-in: a mesh asset.</summary>
    public class Mesh : Object
    {
    }

    /// <summary>Stand-in: something drawn in the scene, on a sorting layer.</summary>
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;

        public int sortingLayerID { get; set; }

        public int sortingOrder { get; set; }
    }

    /// <summary>Stand-in: draws a sprite in a colour.</summary>
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }

        public Color color { get; set; } = Color.white;
    }

    /// <summary>Stand-in: sorting layers, known by name; each name gets a fixed id.</summary>
    public static class SortingLayer
    {
        private static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        public static int NameToID(string name)
        {
            lock (ids)
            {
                if (!ids.TryGetValue(name, out int id))
                {
                    id = ids.Count + 1;
                    ids[name] = id;
                }
                return id;
            }
        }
    }
}
