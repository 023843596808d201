// Stand-in for Unity's Cursor, written from the game's callers: nothing is drawn.
namespace UnityEngine
{
    public enum CursorMode
    {
        Auto,
        ForceSoftware,
    }

    /// <summary>Stand-in: the mouse cursor; it holds whether it is visible.</summary>
    public static class Cursor
    {
        public static bool visible { get; set; } = true;

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
        }
    }
}
