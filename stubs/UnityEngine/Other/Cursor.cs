// Stand-in for Unity's Cursor, written from the game's callers: it records the cursor it is given.
namespace UnityEngine
{
    public enum CursorMode
    {
        Auto,
        ForceSoftware,
    }

    /// <summary>Stand-in: the mouse cursor; only records what it is asked.</summary>
    public static class Cursor
    {
        public static bool visible { get; set; } = true;

        /// <summary>Stand-in only: the texture last set (null for the system cursor).</summary>
        public static Texture2D currentTexture { get; private set; }

        /// <summary>Stand-in only: the hotspot last set.</summary>
        public static Vector2 currentHotspot { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
            currentTexture = texture;
            currentHotspot = hotspot;
        }
    }
}
