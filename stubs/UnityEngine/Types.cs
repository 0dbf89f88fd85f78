// Stand-in for Unity's engine: vectors, time, input, prefs and the components the scripts use. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return a + (b - a) * t;
        }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 for every frame, where Unity reports the measured time of the last frame;
        /// Game's wait command counts frames by this value.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public enum KeyCode { Mouse0 }

    public static class Input
    {
        /// <summary>
        /// Only the left mouse button is known here and it reads Engine.mouse, where Unity tracks
        /// every key on the frame it goes down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Mouse0 && Engine.mouse;
    }

    public static class Screen
    {
        /// <summary>
        /// Always 800, where Unity reports the real window width.
        /// </summary>
        public static int width => 800;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Application
    {
        public static void Quit() => Engine.Quit();
    }

    public static class Resources
    {
        public static Object Load(string path, Type type) => Engine.Load(path);
    }

    // Kept in a plain text file in the working directory, one "key, type, value" a line.
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, object> values = File.Exists(path)
            ? File.ReadAllLines(path).Select(line => line.Split('\t', 3)).ToDictionary(f => f[0], f => Parse(f[1], f[2]))
            : new Dictionary<string, object>();

        static object Parse(string type, string value) => type switch
        {
            "int" => int.Parse(value, CultureInfo.InvariantCulture),
            "float" => float.Parse(value, CultureInfo.InvariantCulture),
            _ => value,
        };

        static T Get<T>(string key, T fallback) => values.TryGetValue(key, out var v) && v is T t ? t : fallback;

        public static int GetInt(string key) => Get(key, 0);
        public static float GetFloat(string key) => Get(key, 0f);
        public static string GetString(string key) => Get(key, "");
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;

        public static void Save() => File.WriteAllLines(path, values.Select(p => string.Join('\t', p.Key,
            p.Value is int ? "int" : p.Value is float ? "float" : "string", Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Component
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public bool enabled = true;

        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Collider2D : Component { }

    public class StateMachineBehaviour { }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component { }
}

namespace UnityEngine.SceneManagement
{
    // Nothing of it is called; PanelManegerDlg only names the namespace.
    internal static class SceneManager { }
}
