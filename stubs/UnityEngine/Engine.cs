// Stand-in for Unity's engine services the scripts call: Time, Application, scene loading,
// Resources, PlayerPrefs (in memory), Debug, Input, Screen, RenderSettings and Social.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>
        /// A fixed value, where Unity returns the application's bundle identifier.
        /// </summary>
        public static string identifier => "com.example.game";
        /// <summary>
        /// OpenURL and Quit below only log; Unity opens the URL, and a player build closes on Quit.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        public static void Quit() => Debug.Log("Application.Quit");
        public static AsyncOperation LoadLevelAsync(int index) => Host.LoadAsync(index);
    }

    public class AsyncOperation
    {
        internal int scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Resources
    {
        // A prefab the host registered for the path, else a blank placeholder: the art is missing.
        public static Object Load(string path) => Load<GameObject>(path);

        public static T Load<T>(string path) where T : Object, new()
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (typeof(T) != typeof(GameObject)) return new T { name = name };
            // A path with no registered prefab still gives a new object here, where Unity's
            // Resources.Load returns null for a path with no asset.
            return (T)(Object)new GameObject(Host.prefabs.TryGetValue(path, out var build) ? build : () => new GameObject(name), name);
        }

        public static void UnloadUnusedAssets() { }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Write(message?.ToString());
        public static void LogError(object message) => Host.Write("Error: " + message);
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.keysDown.Contains(key);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed 1920 by 1080 here; Unity reports the real screen or window size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    // Routes to the active social platform, which a platform's Activate sets.
    public static class Social
    {
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser => Active.localUser;
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string userName { get; }
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Host.LoadScene(sceneBuildIndex);
    }
}
