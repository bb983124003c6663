// A stand-in for the Unity engine, not the engine itself: the input of the current frame, as the
// host fed it, and the player's saved settings in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began
    }

    public enum KeyCode
    {
        Escape
    }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        static readonly List<Touch> touches = new List<Touch>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static int touchCount => touches.Count;

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        // The host's side: input for the next frame only.
        public static void AddTouch(Touch touch)
        {
            touches.Add(touch);
        }

        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }

        internal static void Clear()
        {
            touches.Clear();
            keysDown.Clear();
        }
    }

    // Kept as a JSON object in the file that PLAYERPREFS_FILE names, else in the user's
    // application data folder.
    public static class PlayerPrefs
    {
        static string filePath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                            "dots-and-boxes", "playerprefs.json");
        static Dictionary<string, object> values;

        // Setting it reads the values again from the new file.
        public static string FilePath
        {
            get => filePath;
            set
            {
                filePath = value;
                values = null;
            }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(filePath))
                    {
                        using JsonDocument saved = JsonDocument.Parse(File.ReadAllText(filePath));
                        foreach (JsonProperty entry in saved.RootElement.EnumerateObject())
                        {
                            values[entry.Name] = entry.Value.ValueKind == JsonValueKind.Number
                                ? entry.Value.GetInt32() : (object)entry.Value.GetString();
                        }
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public static string GetString(string key)
        {
            return Values.TryGetValue(key, out object value) && value is string text ? text : "";
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        /// <summary>
        /// Only Save writes the file in this stub. Unity also writes preferences when the
        /// application quits, so an unsaved value is lost when this program ends.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
            File.WriteAllText(filePath, JsonSerializer.Serialize(Values));
        }
    }
}
