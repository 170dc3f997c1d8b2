using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Does the engine's part: registers what the scene and prefab files hold, makes the kept
// managers, loads scene 0 and plays one round as a player would, printing the log as it goes.
Scenes.Register();
Scenes.CreateManagers();

Step("Start: the main menu");
SceneManager.LoadScene(0);
Host.Frame();

Step("Play: choose a world and a character");
Host.Click("PlayButton");
Host.Frame();
Host.Click("Water");
Host.Click("Stuntman");
Host.Frame();

Step("Choose the first level and start");
Host.Click("0");
Host.Click("Start");
Host.Frame();

Step("Loading");
Scenes.FramesUntil(() => GameManager.Instance != null && GameObject.FindGameObjectWithTag("Player") != null);
Host.Frame();

Step("Play until the finish");
Scenes.FramesUntil(() => GameObject.FindGameObjectWithTag("LevelClearMenu") != null);
Host.Frame();
Console.WriteLine(GameObject.Find("Bonus").GetComponent<UnityEngine.UI.Text>().text);

Step("Level clear: Next");
Host.Click("NextButton");
Scenes.FramesUntil(() => GameObject.Find("Level01(Clone)") != null);
Host.Frame();
Step("Next level started: level " + (Constants.CurrentLevel + 1) + ", " + Constants.LevelTimeLeft.ToString("0") + " s on the clock");

static void Step(string name) => Console.WriteLine("== " + name);
