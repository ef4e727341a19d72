// Stand-in for the Unity engine: saved data, the application, input, camera, assets, sound and animation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept only in memory; Unity's PlayerPrefs keeps values between runs.
        /// </summary>
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public enum SystemLanguage
    {
        Chinese,
        ChineseSimplified,
        ChineseTraditional,
        English,
        Japanese,
        Korean
    }

    public static class Application
    {
        /// <summary>
        /// Fixed to English; Unity reports the device's language.
        /// </summary>
        public static SystemLanguage systemLanguage = SystemLanguage.English;

        public static void OpenURL(string url)
        {
            Console.WriteLine("open url: " + url);
        }
    }

    public enum KeyCode
    {
        D
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool mouseUp;
        internal static KeyCode? keyDown;

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && mouseUp;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keyDown == key;
        }
    }

    public class Camera
    {
        public static Camera main = new Camera();

        /// <summary>
        /// Returns its input unchanged; Unity maps it through the camera's projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public string text;

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute, isPlaying;

        /// <summary>
        /// Only records the state and prints the clip name; Unity plays the sound.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("sound: " + clip?.name + (mute ? " (muted)" : ""));
        }

        public void Pause()
        {
            isPlaying = false;
        }
    }

    public class Animator : Behaviour
    {
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool interactable = true, blocksRaycasts = true;
    }
}
