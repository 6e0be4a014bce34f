// Stand-in for the Unity engine's services that the game's scripts use: time, log, application,
// saved prefs, physics and audio components, and the social platform's local user.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float unscaledDeltaTime;
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// Written to standard output just like Log, without the error level and stack trace that
        /// Unity records.
        /// </summary>
        public static void LogError(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public static class Application
    {
        public static int targetFrameRate;

        // The language of the machine's UI culture.
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                while (!culture.IsNeutralCulture && culture.Parent.Name != "")
                {
                    culture = culture.Parent;
                }
                SystemLanguage language;
                return Enum.TryParse(culture.EnglishName, out language) ? language : SystemLanguage.Unknown;
            }
        }

        // PERSISTENT_DATA_PATH, else save/device in the working folder.
        public static string persistentDataPath
        {
            get { return Path.GetFullPath(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? "save/device"); }
        }
    }

    // PlayerPrefs, kept in a file of the data folder that survives a restart of the player.
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> data;

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        static Dictionary<string, string> Data
        {
            get { return data ?? (data = DataFile.Read(FilePath)); }
        }

        public static bool HasKey(string key)
        {
            return Data.ContainsKey(key);
        }

        public static void SetInt(string key, int value)
        {
            Data[key] = value.ToString();
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Data.ContainsKey(key) && int.TryParse(Data[key], out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Data[key] = value;
        }

        public static string GetString(string key, string defaultValue)
        {
            return Data.ContainsKey(key) ? Data[key] : defaultValue;
        }

        public static void Save()
        {
            DataFile.Write(FilePath, Data);
        }
    }

    // A file of named entries, as JSON; the save stand-ins keep their data in such files.
    internal static class DataFile
    {
        internal static Dictionary<string, string> Read(string path)
        {
            return File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
        }

        internal static void Write(string path, Dictionary<string, string> entries)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonSerializer.Serialize(entries));
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        // A force over one physics step of 0.02 s on a mass of 1.
        public void AddForce(Vector2 force)
        {
            velocity += force * 0.02f;
        }
    }

    public class BoxCollider : Behaviour
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool isPlaying;

        /// <summary>
        /// Only marks the source as playing, and isPlaying then stays true. Unity plays the clip
        /// and clears isPlaying when it ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }
    }

    public static class Social
    {
        public static LocalUser localUser = new LocalUser();
    }
}

namespace UnityEngine.SocialPlatforms
{
    // The player signed in to the platform's games service: GOOGLE_PLAY_ID, else sign-in fails.
    public class LocalUser
    {
        public string id = "";

        public void Authenticate(Action<bool> callback)
        {
            string playerId = Environment.GetEnvironmentVariable("GOOGLE_PLAY_ID");
            if (!string.IsNullOrEmpty(playerId))
            {
                id = playerId;
            }
            callback(!string.IsNullOrEmpty(playerId));
        }
    }
}

namespace UnityEngine.UI
{
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static string activeScene = "";

        // Loads at the end of the frame, as Unity does.
        public static void LoadScene(string sceneName)
        {
            Host.sceneToLoad = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = activeScene };
        }
    }
}
