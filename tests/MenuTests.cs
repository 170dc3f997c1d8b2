/*
 * Drives the menus by clicking buttons by name with Host.Click and checks the scene objects, saved
 * settings and log lines that result. A button counts as locked when its first child is active.
 * BillingClient answers every purchase, and these tests either set it to paid or leave its
 * default, which grants nothing.
 */
using System.Linq;
using Billing;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenu_PlaysItsMusic_AndTogglesAreSavedWithTheirSprites()
    {
        OpenMainMenu();
        Assert.Equal("Music", AudioManager.Instance.musicSource.clip.name);
        Assert.True(AudioManager.Instance.musicSource.isPlaying);

        Host.Click("SettingDropDownButton");
        // With no sign-in yet, neither log-out button is in the open dropdown.
        Assert.False(Find("GoogleLogOut") != null || Find("FacebookLogOut") != null);
        Host.Click("MusicToggle");
        Host.Click("SfxToggle");
        // Both toggles save off, stop the music and swap in the Off sprites.
        Assert.False(PlayerPrefsManager.GetMusicStatus() || PlayerPrefsManager.GetSfxStatus());
        Assert.False(AudioManager.Instance.musicSource.isPlaying);
        Assert.Equal("MusicOff", Find("MusicToggle").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal("SfxOff", Find("SfxToggle").GetComponent<UnityEngine.UI.Image>().sprite.name);

        Host.Click("SettingDropDownButton");
        Assert.Null(Find("MusicToggle"));
        // After signing in to Play Games and Facebook, the reopened dropdown offers both log-outs,
        // and using them signs out of both.
        SignInPlayGames();
        Host.Click("FacebookButton");
        Host.Click("SettingDropDownButton");
        Host.Click("GoogleLogOut");
        Host.Click("FacebookLogOut");
        Assert.False(PlayGamesManager.instance.IsloggedIn() || FacebookManager.instance.IsloggedIn());
    }

    [Fact]
    public void MainMenu_OpensPagesQuitsAndPlays()
    {
        OpenMainMenu();
        Host.Click("MoreGames");
        Host.Click("PrivacyPolicy");
        Host.Click("ShowLeaderBoard");
        Host.Click("ShowAchivements");
        Host.Press(KeyCode.Escape);
        // Each page and Play Games screen shows up only as a log line, and Escape on the main menu
        // quits.
        Assert.True(Logged("OpenURL market://search?q=pub:Sample+Publisher"));
        Assert.True(Logged("OpenURL http://publisher.example/privacy.html"));
        Assert.True(Logged("Play Games leaderboard shown") && Logged("Play Games achievements shown"));
        Assert.True(Logged("Application.Quit"));

        Host.Click("PlayButton");
        Assert.NotNull(Tagged("VahicleSelection"));
        Assert.Null(Find("MainMenu"));
    }

    [Fact]
    public void CharacterSelection_ChoosesWorldAndCharacter_BackReturnsToTheMainMenu()
    {
        PlayerPrefsManager.SetModeUnlockStatus("Mode2", true);
        PlayerPrefsManager.SetChracterUnlockStatus("Character1", true);
        OpenCharacterSelection();
        // Water and Stuntman start unlocked; saving Mode2 and Character1 opens Pro and Jhonson and
        // leaves Jungle, Boat and Baboon locked.
        Assert.Equal(new[] { false, true, false, true }, new[] { "Water", "Jungle", "Pro", "Boat" }.Select(Locked));
        Assert.Equal(new[] { false, false, true }, new[] { "Stuntman", "Jhonson", "Baboon" }.Select(Locked));

        Host.Click("Pro");
        Host.Click("Jhonson");
        Assert.Equal(2, Constants.CurrentMode);
        Assert.Equal(1, Constants.CurrentCharacter);
        // scenetoload is the mode plus one, 2 + 1 = 3 for Pro.
        Assert.Equal(3, Constants.scenetoload);
        Assert.NotNull(Find("LevelSelection(Clone)"));

        OpenCharacterSelection();
        Host.Click("back");
        Assert.Null(Tagged("VahicleSelection"));
        Assert.NotNull(Find("MainMenu(Clone)"));
    }

    [Fact]
    public void LockedWorldCharacterAndLevelAreRefused()
    {
        OpenCharacterSelection();
        Host.Click("Boat");
        // Each locked pick shows a popup and changes neither the mode nor the screen.
        Assert.Equal("Mode Locked!", Popup);
        Host.Click("Baboon");
        Assert.Equal("Character Locked!", Popup);
        Assert.Equal(0, Constants.CurrentMode);
        Assert.NotNull(Tagged("VahicleSelection"));

        Host.Click("Stuntman");
        Host.Frame();
        // Only level 0 is unlocked at first, so level 1 is refused and the current level stays 0.
        Host.Click("1");
        Assert.Equal("Level Locked!", Popup);
        Assert.Equal(0, PlayerPrefsManager.CurrentLevel);
    }

    [Fact]
    public void LevelSelection_ShowsUnlockedLevelsWithStars_HighlightsAndChooses()
    {
        PlayerPrefsManager.SetUnlockLevels(3);
        PlayerPrefsManager.CurrentLevel = 1;
        // SetLevelStars takes only a count and stores it for CurrentLevel, which is why the level
        // is set to 1 first and to 2 afterwards.
        PlayerPrefsManager.SetLevelStars(2);
        PlayerPrefsManager.CurrentLevel = 2;
        Object.Instantiate(Resources.Load("Menu/LevelSelection"));
        Host.Frame();

        Transform Button(int level) => Find(level.ToString()).transform;
        // Button labels count from one, so the button for level 1 reads 02; its stars are children
        // 2 to 4, with two on and one without a sprite.
        Assert.Equal("02", Button(1).GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal(new[] { "StarOn", "StarOn", null }, Enumerable.Range(2, 3).Select(i => Button(1).GetChild(i).GetComponent<UnityEngine.UI.Image>().sprite?.name));
        // With levels up to 3 unlocked, the lock on button 3 is hidden and the one on button 4 is
        // shown.
        Assert.False(Button(3).GetChild(1).gameObject.activeSelf);
        Assert.True(Button(4).GetChild(1).gameObject.activeSelf);
        // The Highlighter becomes the first child of the current level's holder, and the scroll
        // content starts at x -400 for level 2.
        Assert.Equal("Highlighter", Find("Level2").transform.GetChild(0).name);
        Assert.Equal(-400, Find("Content").GetComponent<RectTransform>().anchoredPosition.x, 3);

        Host.Click("3");
        Assert.Equal(3, PlayerPrefsManager.CurrentLevel);
        Assert.Equal("Highlighter", Find("Level3").transform.GetChild(0).name);

        Host.Click("Back");
        Assert.NotNull(Tagged("VahicleSelection"));
    }

    [Fact]
    public void BuyCoinsMenu_ShowsTheCredit_BackClosesIt()
    {
        PlayerPrefsManager.AddCredit(700);
        OpenCharacterSelection();
        Host.Click("BuyCoins");
        Host.Frame();
        // The credit of 700 is shown with a dollar sign, and shown again when the menu is reopened
        // after closing.
        Assert.Equal("700$", TextOf("CoinsCredit"));

        Host.Click("CoinsBack");
        Host.Frame();
        Assert.Null(Find("BuyCoinsMenu(Clone)"));

        Host.Click("BuyCoins");
        Host.Frame();
        Assert.Equal("700$", TextOf("CoinsCredit"));
    }

    [Fact]
    public void Purchase_Paid_RunsTheWiredReward()
    {
        BillingClient.AnswerPaidForTest(true);
        SignInPlayGames();
        OpenCharacterSelection();

        Host.Click("JohnsonUnlocked");
        Assert.False(Locked("Jhonson"));
        Assert.Equal("Jhonsan Unlocked Sucessfully", Popup);
        Host.Click("RemoveAds");
        // Paying for ad removal sets the RemoveAds status to false; without payment it stays true.
        Assert.False(PlayerPrefsManager.GetRemoveAdsStatus());
        Host.Click("UnlockEveryThing");
        // Unlocking everything also opens Mode3 and Character2 and reports the boat-mode
        // achievement to Play Games after sign-in.
        Assert.True(PlayerPrefsManager.GetModeUnlockStatus("Mode3") && PlayerPrefsManager.GetChracterUnlockStatus("Character2"));
        Assert.True(PlayGamesPlatform.Instance.Achievements.ContainsKey(Constants.Achievment_BoatModeUnlocked));
        Host.Click("BuyCoins");
        Host.Click("TwentyFiveThousandOffer");
        Assert.Equal(25000, PlayerPrefsManager.AvailableCredit);
    }

    [Fact]
    public void Purchase_Unpaid_GivesNothing()
    {
        OpenCharacterSelection();
        Host.Click("JohnsonUnlocked");
        Host.Click("RemoveAds");
        Host.Click("BuyCoins");
        Host.Click("FiveThousandOffer");

        Assert.True(Locked("Jhonson"));
        Assert.False(PlayerPrefsManager.GetChracterUnlockStatus("Character1"));
        Assert.True(PlayerPrefsManager.GetRemoveAdsStatus());
        Assert.Equal(0, PlayerPrefsManager.AvailableCredit);
        // An unpaid purchase leaves every lock, the ads status and the credit as they were, and
        // shows no popup.
        Assert.Null(Popup);
    }

    [Fact]
    public void Loading_ShowsProgressAndSpins_ThenLoadsTheScene()
    {
        Constants.scenetoload = 2;
        Object.Instantiate(Resources.Load("Menu/Loading"));
        Host.Frame();
        // The first frame shows 0%. By the next frame the text reads 90%, the icon has turned to
        // 358°, and the jungle world of scene 2 has replaced the loading screen.
        Assert.Equal("0%", TextOf("Percent"));
        var percent = Find("Percent").GetComponent<UnityEngine.UI.Text>();
        var icon = Find("Icon").transform;

        Host.Frame();
        Assert.Equal("90%", percent.text);
        Assert.Equal(358f, icon.eulerAngles.z, 3);
        Assert.NotNull(Find("JungleEnvironment(Clone)"));
        Assert.Null(Find("Loading(Clone)"));
    }

    [Fact]
    public void Tutorial_ShowsOnePanelAtATime_ThenClosesForGood()
    {
        var tutorial = Make<TutorialManager>(t => t.Instructions = Enumerable.Range(0, 3).Select(i => new GameObject("Panel" + i)).ToList());
        Host.Frame();
        var panels = tutorial.Instructions;
        // Only the first of three panels is shown, and each nextTutorial moves one panel on.
        Assert.Equal(new[] { true, false, false }, panels.Select(p => p.activeSelf));

        tutorial.nextTutorial();
        tutorial.nextTutorial();
        Assert.Equal(new[] { false, false, true }, panels.Select(p => p.activeSelf));

        tutorial.nextTutorial();
        Host.Frame();
        // After the last panel the tutorial is gone by the next frame, which the engine's ==
        // reports as null. CanShowTutorial reads 0 rather than the default of 1 passed to the
        // read, so the 0 was saved.
        Assert.True(tutorial == null);
        Assert.Equal(0, PlayerPrefs.GetInt("CanShowTutorial", 1));
    }

    [Fact]
    public void DemoScene_LoadsSceneOne()
    {
        OpenMainMenu();
        // DemoScene loads scene 1 at once, so the GameManager is there without an extra frame.
        Host.Click("DemoScene");
        Assert.NotNull(Find("GameManager"));
        Assert.Null(Find("MainMenu"));
    }
}
