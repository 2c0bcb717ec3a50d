// Stand-in for the Unity engine's input, platform, resources and settings (the engine is not
// rebuilt): only the members that the game calls, and what the host sets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition;
        static int pressed = -1, released = -1;

        public static bool GetMouseButtonDown(int button) => pressed == Time.frameCount;
        public static bool GetMouseButtonUp(int button) => released == Time.frameCount;

        // The host: the pointer goes down, or up, at that point in the next frame.
        public static void Press(Vector3 at) { mousePosition = at; pressed = Time.frameCount + 1; }
        public static void Release(Vector3 at) { mousePosition = at; released = Time.frameCount + 1; }
        // The host: a key goes up in the next frame, as an event for OnGUI.
        public static void Key(KeyCode key) => keyUp = new Event { type = EventType.KeyUp, keyCode = key };
        internal static Event keyUp;
    }

    public enum EventType { Ignore, KeyUp, Used }

    public enum KeyCode { None, Escape, Home, Menu }

    // Set only while OnGUI runs.
    public class Event
    {
        public static Event current;
        public EventType type;
        public KeyCode keyCode;
        public void Use() => type = EventType.Used;
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        public static readonly List<Action> levels = new();
        internal static int? loading;
        public static bool hasQuit;

        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static void Quit() => hasQuit = true;
        // The scene is rebuilt at the end of the frame.
        public static void LoadLevel(int index) => loading = index;
    }

    public static class Screen
    {
        public static int width = 960, height = 540;
    }

    // Reads the game's Resources folder, copied beside the program: .mat files are materials,
    // the rest textures.
    public static class Resources
    {
        public static Object Load(string path)
        {
            var file = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").FirstOrDefault();
            if (file == null)
                return null;
            return file.EndsWith(".mat") ? new Material { name = path } : new Texture { name = path };
        }
    }

    // Kept in a file of key=value lines, so they last between starts of the program.
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "pepa", "PlayerPrefs.txt");

        static Dictionary<string, string> Read() =>
            File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new();

        public static int GetInt(string key) => Read().TryGetValue(key, out var v) ? int.Parse(v) : 0;

        public static void SetInt(string key, int value)
        {
            var all = Read();
            all[key] = value.ToString();
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, all.Select(p => p.Key + "=" + p.Value));
        }
    }
}
