// Stand-in for the Unity engine (not the engine itself): materials, renderers, sound, input,
// saved preferences, time, logging and the inspector attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Material
    {
        public Color color = new Color(1, 1, 1);
        public Material() { }
        public Material(Material source) { color = source.color; }
    }

    public class MeshRenderer : Component
    {
        public Material sharedMaterial;
        bool own;

        /// <summary>Gives this renderer its own copy of its material on first use.</summary>
        public Material material
        {
            get
            {
                if (!own)
                {
                    sharedMaterial = new Material(sharedMaterial);
                    own = true;
                }
                return sharedMaterial;
            }
        }
    }

    public class LineRenderer : Component
    {
        public Material material;
        readonly List<Vector3> points = new List<Vector3>();

        public int positionCount
        {
            get => points.Count;
            set { while (points.Count < value) points.Add(Vector3.zero); points.RemoveRange(value, points.Count - value); }
        }

        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public Vector3 GetPosition(int index) => points[index];
        /// <summary>
        /// Ignores both widths; Unity's SetWidth sets the start and end width of the line.
        /// </summary>
        public void SetWidth(float start, float end) { }
    }

    /// <summary>Plays no sound: its time moves on by the frame time while it plays and is enabled.</summary>
    public class AudioSource : Behaviour
    {
        public float time;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            time = 0;
            isPlaying = true;
        }
    }

    public class Camera : Behaviour { }

    public class Animator : Behaviour { }

    /// <summary>Kept in a file: read on first use, written when the host quits.</summary>
    public static class PlayerPrefs
    {
        public static string Path = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, string>();
                    if (File.Exists(Path))
                        foreach (var line in File.ReadAllLines(Path))
                            prefs[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
                }
                return prefs;
            }
        }

        public static float GetFloat(string key) => Prefs.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0;
        public static void SetFloat(string key, float value) => Prefs[key] = value.ToString("R", CultureInfo.InvariantCulture);
        public static int GetInt(string key) => Prefs.TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : 0;
        public static void SetInt(string key, int value) => Prefs[key] = value.ToString(CultureInfo.InvariantCulture);

        public static void Save()
        {
            if (prefs != null)
                File.WriteAllLines(Path, prefs.Select(p => p.Key + "\t" + p.Value));
        }

        internal static void Unload() => prefs = null;
    }

    public enum KeyCode { Space, A, D, F, R, S, UpArrow, DownArrow, LeftArrow, RightArrow, Mouse0 }

    /// <summary>What the host pressed for this frame.</summary>
    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static bool GetMouseButtonDown(int button) => button == 0 && down.Contains(KeyCode.Mouse0);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName, int order = 0) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class HideInInspector : Attribute { }
    public class TextAreaAttribute : Attribute { public TextAreaAttribute(int minLines, int maxLines) { } }
    public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    public class ExecuteInEditMode : Attribute { }
    public class SelectionBaseAttribute : Attribute { }
    /// <summary>
    /// These attributes do nothing here; in Unity, RequireComponent makes AddComponent also add the
    /// required component if it is missing.
    /// </summary>
    public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
}

namespace UnityEngine.Serialization
{
    public class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}
