/*
 * Builds in code the objects that the game's scene and prefab files would hold, and registers a
 * factory for each with Host. Scene 0 is the main menu, scenes 1 to 4 are the four worlds, and
 * each menu, level and character has its own Resources path. Register has to run before any scene
 * load or Resources.Load that needs these objects. CreateManagers then builds the managers that
 * outlive scene loads. The factories share Child and AddButton, which parent new objects and wire
 * onClick straight to the handler methods of the game's scripts, and FramesUntil steps Host frames
 * until a condition holds.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What the game's scene and prefab files would hold, built in code: the objects, their
/// components, the wired fields and the buttons' onClick.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Indexed by world, which is the scene's build index minus one; each name prefixes that
    /// world's level paths, as in "WaterLevels/Level00".
    /// </summary>
    static readonly string[] Worlds = { "Water", "Jungle", "Knight", "Boat" };

    public static void Register()
    {
        Host.RegisterScene(0, () => MainMenu());
        for (int scene = 1; scene <= 4; scene++)
        {
            // A fresh copy for each iteration: the lambda on the next line captures world, whereas
            // a captured scene would be the loop's single shared variable and would read 5 once
            // the loop ends.
            int world = scene - 1;
            Host.RegisterScene(scene, () => Game(world));
            // Paths are "Level0" plus the number with no padding, so level 0 is "Level00" and
            // level 12 is "Level012"; each world registers 30 of them, all built by LevelPrefab.
            for (int level = 0; level < 30; level++) Host.RegisterPrefab(Worlds[world] + "Levels/Level0" + level, LevelPrefab);
        }
        Host.RegisterPrefab("Menu/MainMenu", MainMenu);
        Host.RegisterPrefab("Menu/CharacterSelection", CharacterSelectionMenu);
        Host.RegisterPrefab("Menu/BuyCoinsMenu", BuyCoinsMenu);
        Host.RegisterPrefab("Menu/LevelSelection", LevelSelectionMenu);
        Host.RegisterPrefab("Menu/Loading", LoadingMenu);
        // The pause menu has no factory of its own: it is SubMenu alone, with resume, restart and
        // main-menu buttons.
        Host.RegisterPrefab("Menu/PauseMenu", () => SubMenu("PauseMenu", h => new UnityAction[] { h.ResumeButton, h.RestartButton, h.MainMenuButton }));
        Host.RegisterPrefab("Menu/LevelClearMenu", LevelClearMenu);
        Host.RegisterPrefab("Menu/GameOverMenu", GameOverMenu);
        Host.RegisterPrefab("Menu/RateUsMenu", RateUsMenu);
        // Registers "Character/player00" to "Character/player02", all built by the same Player
        // factory.
        for (int character = 0; character < 3; character++) Host.RegisterPrefab("Character/player0" + character, Player);
    }

    /// <summary>The managers the game keeps across scenes, made once at start.</summary>
    public static void CreateManagers()
    {
        Host.Build(() =>
        {
            var managers = new GameObject("Managers");
            managers.AddComponent<AdsManager>();
            managers.AddComponent<FacebookManager>();
            managers.AddComponent<FirebaseManager>();
            managers.AddComponent<PlayGamesManager>();
            managers.AddComponent<AudioManager>();
            managers.AddComponent<Purchaser>();
            managers.AddComponent<InfoPopup>().messageText = Child(managers, "Message").AddComponent<Text>();
            return managers;
        });
        Host.Frame();
    }

    /// <summary>Runs frames until the condition holds (at most a minute of game time).</summary>
    public static void FramesUntil(Func<bool> condition, float frame = 1 / 60f)
    {
        // The condition is checked before each frame, so one that already holds runs no frame; t
        // counts game time in steps of frame, so with the default 1/60 s the timeout comes after
        // about 3600 frames.
        for (float t = 0; !condition(); t += frame)
        {
            if (t > 60) throw new TimeoutException("Nothing happened within a minute of game time");
            Host.Frame(frame);
        }
    }

    static GameObject MainMenu()
    {
        var menu = new GameObject("MainMenu");
        var h = menu.AddComponent<MainMenuHandler>();
        // Names the menu registered as "Menu/CharacterSelection".
        h.NextMenu = "CharacterSelection";
        h.musicOnSprite = Art("MusicOn");
        h.musicOffSprite = Art("MusicOff");
        h.sfxOnSprite = Art("SfxOn");
        h.sfxOffSprite = Art("SfxOff");
        h.musicButton = AddButton(menu, "MusicToggle", h.MusicButton);
        h.sfxButton = AddButton(menu, "SfxToggle", h.SfxButton);
        h.GLoggedOutButton = AddButton(menu, "GoogleLogOut", h.GLogOut);
        h.FLoggedOutButton = AddButton(menu, "FacebookLogOut", h.FBLogOut);
        // The two sound toggles and the two log-out buttons start hidden.
        foreach (var dropDown in new[] { h.musicButton, h.sfxButton, h.GLoggedOutButton, h.FLoggedOutButton }) dropDown.SetActive(false);
        // Each button is named after the method it calls, through action.Method.Name, so a click
        // by the name "PlayButton" reaches h.PlayButton; DemoScene's button also adds the
        // MainMenuListner component that the method belongs to.
        foreach (UnityAction action in new UnityAction[] { h.PlayButton, h.SettingDropDownButton, h.MoreGames, h.FacebookButton, h.ShowLeaderBoard, h.ShowAchivements, h.PrivacyPolicy, menu.AddComponent<MainMenuListner>().DemoScene })
            AddButton(menu, action.Method.Name, action);
        return menu;
    }

    static GameObject CharacterSelectionMenu()
    {
        var menu = new GameObject("CharacterSelection") { tag = "VahicleSelection" };
        var s = menu.AddComponent<CharacterSelection>();
        var after = menu.AddComponent<AfterPurchase>();
        s.NextMenu = "LevelSelection";
        // Button order gives the index, because Choose finds the clicked button with
        // Array.IndexOf: "Water" is mode 0 and scene 1, and "Jungle" is mode 1, which opens only
        // once "Mode1" is saved as unlocked.
        s.ModeButtons = LockedButtons(menu, s.ModeButton, "Water", "Jungle", "Pro", "Boat");
        s.CharacterButtons = LockedButtons(menu, s.CharacterButton, "Stuntman", "Jhonson", "Baboon");
        // Each preview sits under its character button after the lock mark, which keeps the lock
        // as child 0 for ShowLocks.
        s.CharacterPreviews = Array.ConvertAll(s.CharacterButtons, b => Child(b, "Preview"));
        s.AvailableCreditText = Child(menu, "Credit").AddComponent<Text>();
        var back = Child(menu, "back");
        back.AddComponent<Button>();
        back.AddComponent<BackButton>();
        // One store button per reward method, named after the method and sold under that name as
        // its product ID, such as "RemoveAds".
        foreach (UnityAction reward in new UnityAction[] { after.RemoveAds, after.UnlockEveryThing, after.JungleModeUnlocked, after.ProModeUnlocked, after.BoatModeUnlocked, after.JohnsonUnlocked, after.BaboonUnlocked })
            Product(menu, reward);
        // Opens the coin menu over this one, which stays open.
        AddButton(menu, "BuyCoins", () => UnityEngine.Object.Instantiate(Resources.Load("Menu/BuyCoinsMenu")));
        return menu;
    }

    static GameObject BuyCoinsMenu()
    {
        var menu = new GameObject("BuyCoinsMenu");
        var handler = menu.AddComponent<BuyCoinsMenuHandler>();
        var after = menu.AddComponent<AfterPurchase>();
        handler.AvailableCredit = Child(menu, "CoinsCredit").AddComponent<Text>();
        AddButton(menu, "CoinsBack", handler.BackButton);
        foreach (UnityAction reward in new UnityAction[] { after.FiveThousandOffer, after.TenThousandOffer, after.FifteenThousandOffer, after.TwentyThousandOffer, after.TwentyFiveThousandOffer })
            Product(menu, reward);
        return menu;
    }

    // Buttons that all call onClick, each with a lock mark as its first child.
    static GameObject[] LockedButtons(GameObject menu, UnityAction onClick, params string[] names) => Array.ConvertAll(names, name =>
    {
        // Every button gets the same handler, which tells them apart by the object the EventSystem
        // has selected.
        var button = AddButton(menu, name, onClick);
        // Made before anything else under the button, because the lock is read as child 0.
        Child(button, "Lock");
        return button;
    });

    // A store button: hdr_IAPListener buys the product named after the reward, which it runs once paid.
    static void Product(GameObject parent, UnityAction reward)
    {
        // The method name serves as both the button's name and the product ID.
        var button = Child(parent, reward.Method.Name);
        var listener = button.AddComponent<hdr_IAPListener>();
        listener.productID = reward.Method.Name;
        var onSuccess = new UnityEvent();
        onSuccess.AddListener(reward);
        // onSuccessPurchase is not public, so it is set by reflection; if the field is renamed,
        // GetField returns null and the SetValue call throws a NullReferenceException.
        typeof(hdr_IAPListener).GetField("onSuccessPurchase", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(listener, onSuccess);
        button.AddComponent<Button>().onClick.AddListener(listener.Buy);
    }

    static GameObject LevelSelectionMenu()
    {
        var menu = new GameObject("LevelSelection");
        var s = menu.AddComponent<LevelSelection>();
        s.NextMenu = "Loading";
        s.PreviousMenu = "CharacterSelection";
        s.levelSpacing = 200;
        s.starOnSprite = Art("StarOn");
        s.AvailableCreditText = Child(menu, "Credit").AddComponent<Text>();
        s.LevelHighlighter = Child(menu, "Highlighter");
        s.scroll = Child(menu, "Scroll").AddComponent<ScrollRect>();
        // Content is made with a RectTransform, because ScrollRect.content takes one; the cast on
        // the next line would fail on a plain Transform.
        s.LevelsParent = Child(s.scroll.gameObject, "Content", typeof(RectTransform));
        s.scroll.content = (RectTransform)s.LevelsParent.transform;
        s.LevelsArray = new Level[30];
        for (int i = 0; i < s.LevelsArray.Length; i++)
        {
            var level = Child(s.LevelsParent, "Level" + i, typeof(RectTransform));
            // Levels sit in a row 200 units apart, so level 29 is at x 5800; each level's button
            // is named by its index, so clicking "0" chooses the first level.
            level.transform.localPosition = new Vector3(i * s.levelSpacing, 0);
            // The level's button holds its number, its lock mark and three stars, in that order.
            var button = AddButton(level, i.ToString(), s.LevelButton);
            Child(button, "Number").AddComponent<Text>();
            Child(button, "Lock");
            for (int star = 0; star < 3; star++) Child(button, "Star" + star).AddComponent<Image>();
            // This menu always takes its times from the water table, so level 0 gets 60 seconds
            // and level 29 gets 130.
            s.LevelsArray[i] = new Level { LevelParentObj = level, levelTimeInSeconds = Constants.timePerLevel0[i] };
        }
        AddButton(menu, "Start", s.StartButton);
        AddButton(menu, "Back", s.BackButton);
        return menu;
    }

    static GameObject LoadingMenu()
    {
        var menu = new GameObject("Loading");
        var loading = menu.AddComponent<Loading>();
        loading.loadingIconCircle = Child(menu, "Icon").transform;
        loading.loadingBar = Child(menu, "Bar").AddComponent<Image>();
        loading.loadingProgress = Child(menu, "Percent").AddComponent<Text>();
        return menu;
    }

    // A menu served by SubMenuHandler, tagged with its name, with a button per handler method.
    static GameObject SubMenu(string name, Func<SubMenuHandler, UnityAction[]> buttons)
    {
        // The tag equals the name, so FindGameObjectWithTag finds an open submenu, as the example
        // does with "LevelClearMenu".
        var menu = new GameObject(name) { tag = name };
        var h = menu.AddComponent<SubMenuHandler>();
        // Every submenu has a "Bonus" text, which the example reads once the level is cleared.
        h.BonusCollectedText = Child(menu, "Bonus").AddComponent<Text>();
        // Buttons are named after their methods, such as "NextButton".
        foreach (var action in buttons(h)) AddButton(menu, action.Method.Name, action);
        return menu;
    }

    static GameObject LevelClearMenu()
    {
        var menu = SubMenu("LevelClearMenu", h => new UnityAction[] { h.RestartButton, h.MainMenuButton, h.NextButton });
        // Three empty stars, then the three stars earned.
        var stars = Child(menu, "Stars");
        // Makes Star0 to Star5 under one parent.
        for (int i = 0; i < 6; i++) Child(stars, "Star" + i);
        menu.GetComponent<SubMenuHandler>().StarsParent = stars;
        return menu;
    }

    static GameObject GameOverMenu()
    {
        var menu = SubMenu("GameOverMenu", h => new UnityAction[] { h.RestartButton, h.MainMenuButton });
        var h = menu.GetComponent<SubMenuHandler>();
        h.DescriptionObject = Child(menu, "Description");
        h.DescriptionObject.AddComponent<Image>();
        // Sprite 0 is for time up and sprite 1 for no lives left, the same order as
        // Constants.gameOverReason.
        h.LevelFailedDescriptionSprites = new[] { Art("TimeUp"), Art("OutOfLives") };
        return menu;
    }

    static GameObject RateUsMenu()
    {
        var menu = SubMenu("RateUsMenu", h => new UnityAction[] { h.Like, h.DisLike });
        var h = menu.GetComponent<SubMenuHandler>();
        h.rateUSStarParent = Child(menu, "RateStars");
        // The rating stars start hidden.
        h.rateUSStarParent.SetActive(false);
        return menu;
    }

    // A world: its manager, the HUD with hearts and timer, and the camera. The boat world holds its
    // two vehicles, hidden until one is chosen.
    static void Game(int world)
    {
        // Unlike the prefab factories, this returns nothing; the objects are only created.
        var manager = new GameObject("GameManager").AddComponent<GameManager>();
        // Only the boat world, index 3, gets Players: two inactive vehicles named player00 and
        // player01, which Constants.startingPlayerPerLevel picks between by level.
        if (world == 3) manager.Players = new[] { Vehicle("player00"), Vehicle("player01") };
        // Tagged "MainCamera" so that Camera.main finds it.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        var hud = new GameObject("Hud") { tag = "HudMenu" };
        AddButton(hud, "Pause", hud.AddComponent<HudMenuHandler>().PauseGame);
        hud.AddComponent<HealthHearts>().Bar = Child(hud, "Hearts").AddComponent<Image>();
        var timer = hud.AddComponent<Timer>();
        timer.timerBar = Child(hud, "TimerBar").AddComponent<Image>();
        timer.timerLabel = Child(hud, "TimerLabel");
        timer.timerLabel.AddComponent<Text>();
    }

    static GameObject Vehicle(string name)
    {
        var vehicle = Player();
        vehicle.name = name;
        vehicle.SetActive(false);
        return vehicle;
    }

    static GameObject Player()
    {
        // Tagged "Player", the tag the example waits for while the level loads.
        var player = new GameObject("player") { tag = "Player" };
        player.AddComponent<PlayerController>();
        // The Rigidbody on the player lets its collider raise OnTriggerEnter against the finish
        // pad, which has no Rigidbody of its own.
        player.AddComponent<Rigidbody>();
        player.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        return player;
    }

    // A level: its finish, a wide trigger pad below the start points of all four worlds.
    static GameObject LevelPrefab()
    {
        var level = new GameObject("Level");
        var finish = Child(level, "Finish");
        finish.tag = "Finish";
        // In level space the pad spans x from -260 to 10 and z from -25 to 25, with its top at y
        // -1.5, so a player falling from any start point above that area enters it.
        finish.transform.position = new Vector3(-125, -2, 0);
        var pad = finish.AddComponent<BoxCollider>();
        pad.isTrigger = true;
        pad.size = new Vector3(270, 1, 50);
        return level;
    }

    static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        // The given component types are added as the object is created, which is how Content gets
        // its RectTransform.
        var child = new GameObject(name, components);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static GameObject AddButton(GameObject parent, string name, UnityAction onClick)
    {
        var button = Child(parent, name);
        button.AddComponent<Image>();
        button.AddComponent<Button>().onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// A sprite with only a name: no texture or rect.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };
}
