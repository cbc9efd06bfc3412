// Stand-in for Unity's Resources, PlayerPrefs and Application (not the engine): files under Resources, prefs in memory, scene loading.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
    public static class Resources {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object {
            if (!assets.TryGetValue(path, out var asset))
                assets[path] = asset = Read(Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path), path);
            return asset as T;
        }

        /// <summary>
        /// Gives at most the one asset at the path, whereas Unity loads every asset in the folder.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object {
            var asset = Load<T>(path);
            return asset == null ? new T[0] : new[] { asset };
        }

        static Object Read(string file, string path) {
            if (File.Exists(file + ".png")) {
                var png = File.ReadAllBytes(file + ".png");
                return new Sprite { name = path, rect = new Rect(0, 0, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20))) };
            }
            if (!File.Exists(file + ".wav"))
                return null;
            var wav = File.ReadAllBytes(file + ".wav");
            return new AudioClip { name = path, length = (wav.Length - 44f) / BitConverter.ToInt32(wav, 28) };
        }
    }

    public static class PlayerPrefs {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out var value) ? value : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        /// <summary>
        /// Does nothing, and prefs live only in memory, whereas Unity writes them to disk.
        /// </summary>
        public static void Save() { }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Application {
        public static int loadedLevel { get { return Host.level; } }
        public static string loadedLevelName { get { return Host.scenes[Host.level].Key; } }
        public static void LoadLevel(int index) { Host.pending = index; }
        public static void LoadLevel(string name) { Host.pending = Host.scenes.FindIndex(s => s.Key == name); }
    }
}
