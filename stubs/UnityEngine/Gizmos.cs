// Stand-in for the editor's gizmos (UnityEngine.Gizmos) as the detectors call them: nothing is
// drawn; each line is kept with its colour in `Lines` (stand-in only) until ClearLines.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Gizmos
    {
        public struct Line
        {
            public Vector3 from, to;
            public Color color;
        }

        public static Color color = Color.white;
        public static readonly List<Line> Lines = new List<Line>();

        public static void DrawLine(Vector3 from, Vector3 to) => Lines.Add(new Line { from = from, to = to, color = color });
        public static void ClearLines() => Lines.Clear();
    }

    /// <summary>The engine's listener: hears nothing here.</summary>
    public sealed class AudioListener : Behaviour
    {
        public static float volume = 1;
        public static bool pause;
    }
}
