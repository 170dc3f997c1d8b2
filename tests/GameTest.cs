using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine, clean saved settings and fresh game state, with the
/// example's scenes and prefabs registered and the kept managers made, as the game starts.
/// </summary>
public abstract class GameTest
{
    static readonly Dictionary<FieldInfo, object> initialConstants = typeof(Constants).GetFields()
        .ToDictionary(field => field, field => field.GetValue(null) is Array array ? array.Clone() : field.GetValue(null));

    protected GameTest()
    {
        Host.Reset();
        foreach (var (field, value) in initialConstants) field.SetValue(null, value is Array array ? array.Clone() : value);
        Scenes.Register();
        Scenes.CreateManagers();
    }

    /// <summary>Loads a world's level as the loading screen does after the menus chose it.</summary>
    protected static void StartLevel(int mode, int level, int unlocked = 0)
    {
        Constants.CurrentMode = mode;
        Constants.CurrentLevel = PlayerPrefsManager.CurrentLevel = level;
        PlayerPrefsManager.SetUnlockLevels(unlocked);
        Constants.scenetoload = mode + 1;
        SceneManager.LoadScene(Constants.scenetoload);
        Host.Frame();
    }

    // What PlayerController does on reaching the finish.
    protected static void ClearLevel()
    {
        Constants.isParkingComplete = true;
        UnityEngine.Object.Instantiate(Resources.Load("Menu/LevelClearMenu"));
        Host.Frame();
    }

    protected static void OpenMainMenu()
    {
        SceneManager.LoadScene(0);
        Host.Frame();
    }

    protected static void OpenCharacterSelection()
    {
        OpenMainMenu();
        Host.Click("PlayButton");
        Host.Frame();
    }

    protected static void SignInPlayGames() => Host.Frame(3.1f);

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static GameObject Tagged(string tag) => GameObject.FindGameObjectWithTag(tag);
    protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;
    protected static string Sfx => AudioManager.Instance.sfxSource.clip.name;
    protected static string Popup => InfoPopup.instance.messageText.gameObject.activeSelf ? InfoPopup.instance.messageText.text : null;
    protected static bool Logged(string line) => Host.Log.Contains(line);
    protected static bool Locked(string button) => Find(button).transform.GetChild(0).gameObject.activeSelf;

    protected static T Make<T>(Action<T> wire = null) where T : MonoBehaviour, new() => Host.Build(() =>
    {
        var component = new GameObject(typeof(T).Name).AddComponent<T>();
        wire?.Invoke(component);
        return component;
    });
}
