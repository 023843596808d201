// Stand-in for Unity's editor-facing parts that the game's code names (CreateAssetMenu,
// ExecuteInEditMode, Gizmos), written from the game's callers: no editor runs, so they do nothing.
using System;

namespace UnityEngine
{
    /// <summary>Stand-in: puts a ScriptableObject type in the editor's Create menu.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }

        public string menuName { get; set; }
    }

    /// <summary>Stand-in: lets a script run in the editor.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditModeAttribute : Attribute
    {
    }

    /// <summary>Stand-in: editor drawing aids; nothing is drawn.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }
    }
}
