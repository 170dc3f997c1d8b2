/*
 * Plays whole levels through GameTest's helpers: StartLevel loads a world's scene and level, and
 * then Host.Frame, Host.Click and Scenes.FramesUntil drive the menus, timer, lives and finish. The
 * checks read Constants, the values saved through PlayerPrefsManager, the log and objects found by
 * name or tag. In mode 3, the boat world, GameManager holds several vehicles with one active.
 */
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void StartLevel_ThroughTheMenus_BuildsTheChosenWorldAndPlacesThePlayer()
    {
        PlayerPrefsManager.SetUnlockLevels(3);
        // A score of 40 before the start lets the later check of 0 show that starting a level
        // resets it.
        Constants.Score = 40;
        OpenCharacterSelection();
        Host.Click("Water");
        Host.Click("Stuntman");
        Host.Frame();
        // Level buttons are named by level index, so "3" leads to Level03.
        Host.Click("3");
        Host.Click("Start");
        Scenes.FramesUntil(() => GameManager.Instance != null && Tagged("Player") != null);
        Host.Frame();

        Assert.NotNull(Find("Fishes(Clone)"));
        Assert.NotNull(Find("Level03(Clone)"));
        var player = Tagged("Player").transform;
        Assert.Equal("player00(Clone)", player.name);
        Assert.Equal(-222.15f, player.position.x, 3);
        Assert.Equal(90f, player.eulerAngles.y, 3);
        Assert.Equal("WaterMusic", AudioManager.Instance.musicSource.clip.name);
        Assert.True(AudioManager.Instance.musicSource.isPlaying);
        Assert.Equal(0, Constants.Score);
        Assert.Equal(3, Constants.LivesLeft);
        Assert.Equal(1, Constants.gearInput);
        Assert.True(HZVideoAd.IsAvailable() && HZInterstitialAd.IsAvailable());
    }

    [Fact]
    public void StartLevel_BoatWorld_ActivatesTheLevelsStartingVehicle()
    {
        StartLevel(3, 2);

        var players = GameManager.Instance.Players;
        // The starting vehicle comes from startingPlayerPerLevel for level 2, and vehicle 0 is
        // left inactive.
        Assert.Equal(Constants.startingPlayerPerLevel[2], Constants.activePlayer);
        Assert.False(players[0].activeSelf);
        Assert.Same(players[1], Tagged("Player"));
        Assert.Equal(-221.9f, players[1].transform.position.x, 3);
        Assert.Equal("BoatMusic", AudioManager.Instance.musicSource.clip.name);
    }

    [Fact]
    public void RateUs_ShownOnItsLevel_LikeOpensTheStoreAndIsSaved()
    {
        StartLevel(0, Constants.rateUsManagerShowingLevel);
        Host.Frame();
        // The HUD is hidden while the rate-us menu is up, and it comes back 0.2 seconds after
        // Like.
        Assert.Null(Tagged("HudMenu"));

        Host.Click("Like");
        Host.Frame(0.2f);

        Assert.True(Logged("OpenURL market://details?id=com.example.game"));
        Assert.True(PlayerPrefsManager.GetRateUsStatus());
        Assert.Null(Tagged("RateUsMenu"));
        Assert.NotNull(Tagged("HudMenu"));
    }

    [Fact]
    public void RateUs_OnlyOnItsLevelAndUntilAnswered()
    {
        StartLevel(0, 1);
        // Level 1 is not the rate-us level. On level 2 the menu shows, and DisLike saves an answer
        // just as Like does, so a replay of level 2 no longer shows it.
        Assert.Null(Tagged("RateUsMenu"));

        StartLevel(0, 2);
        Host.Frame();
        Host.Click("DisLike");
        Assert.True(PlayerPrefsManager.GetRateUsStatus());

        StartLevel(0, 2);
        Assert.Null(Tagged("RateUsMenu"));
    }

    [Fact]
    public void LoseLife_BarFalls_AndNoLivesLeftShowsTheGameOverMenuOnce()
    {
        StartLevel(0, 0);
        // Losing one of three lives drops the bar to 0.66 and, for the default character 0, plays
        // the Sfx1 sound.
        HealthHearts.Instance.ReduceLife();
        Assert.Equal("PlayerHealthDownSfx1", Sfx);
        Assert.Equal(0.66f, HealthHearts.Instance.Bar.fillAmount, 3);

        // Four losses against three lives: the extra call checks that the failure screen is logged
        // only once.
        HealthHearts.Instance.ReduceLife();
        HealthHearts.Instance.ReduceLife();
        HealthHearts.Instance.ReduceLife();
        Host.Frame(0.25f);
        Host.Frame();

        // Reason 1 is out of lives, shown with the OutOfLives sprite; the timer test gets reason 0
        // and TimeUp.
        Assert.Equal(1, Constants.gameOverReason);
        Assert.Single(Host.Log.Where(line => line == "Analytics: screen FailedMode0Level0 GamePlay"));
        Assert.Equal("OutOfLives", Find("Description").GetComponent<Image>().sprite.name);
    }

    [Theory]
    [InlineData(0, 1, 0, "PlayerHealthDownSfx")]
    [InlineData(3, 0, 0, "PlayerHealthDownSfx1")]  // boat: player00
    [InlineData(3, 0, 2, "PlayerHealthDownSfx")]   // boat: player01
    public void LoseLife_SoundFollowsTheCharacter(int mode, int character, int level, string sound)
    {
        // Outside the boat world the sound follows CurrentCharacter; in the boat world it follows
        // the level's starting vehicle.
        Constants.CurrentCharacter = character;
        StartLevel(mode, level);
        HealthHearts.Instance.ReduceLife();
        Assert.Equal(sound, Sfx);
    }

    [Fact]
    public void Timer_CountsDownTheLevelsTime_AndTimeUpIsGameOver()
    {
        StartLevel(1, 4);
        var body = Tagged("Player").GetComponent<Rigidbody>();
        // With gravity off and no velocity the player stays put, so only the clock can end the
        // level.
        body.useGravity = false;
        body.velocity = new Vector3(0, 0, 0);
        Host.Frame(10);
        var bar = Tagged("HudMenu").GetComponent<Timer>().timerBar;
        Assert.StartsWith("00:59:", TextOf("TimerLabel"));
        // 59.98/70 is just under 60 of 70 seconds left after the ten-second frame, which is why
        // the label already reads 59.
        Assert.Equal(59.98f / 70, bar.fillAmount, 3);

        // Half-second frames run until time is up, and then the bar is empty and the reason is 0.
        Scenes.FramesUntil(() => Constants.isGameOver, 0.5f);
        Host.Frame(0.25f);
        Host.Frame();

        Assert.Equal(0, Constants.gameOverReason);
        Assert.Equal(0, bar.fillAmount);
        Assert.Equal("TimeUp", Find("Description").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void Timer_StopsOnPauseFinishOrGameOver()
    {
        StartLevel(0, 0);
        foreach (var stop in new System.Action<bool>[] { b => Constants.isGamePause = b, b => Constants.isParkingComplete = b, b => Constants.isGameOver = b })
        {
            // Each flag is set on its own, must freeze LevelTimeLeft across a one-second frame,
            // and is cleared before the next one.
            stop(true);
            float left = Constants.LevelTimeLeft;
            Host.Frame(1);
            Assert.Equal(left, Constants.LevelTimeLeft);
            stop(false);
        }
    }

    [Fact]
    public void Finish_UnlocksTheNextLevel_CreditsTheBonus_AndRatesByTimeLeft()
    {
        // Signing in first lets the finish post the score and the achievement to Play Games.
        SignInPlayGames();
        StartLevel(1, 16, unlocked: 16);
        // Level 16 of mode 1 finishes without input; the wait ends when its clear menu appears.
        Scenes.FramesUntil(() => Tagged("LevelClearMenu") != null);
        Host.Frame();

        Assert.True(Constants.isParkingComplete);
        // Clearing the highest unlocked level, 16, unlocks 17 and adds one to GameProgress.
        Assert.Equal(17, PlayerPrefsManager.GetUnlockLevels());
        Assert.Equal(1, PlayerPrefsManager.GameProgress);
        var platform = GooglePlayGames.PlayGamesPlatform.Instance;
        Assert.Equal(2000, platform.Scores[Constants.LeaderBoard_Key]);
        Assert.True(platform.Achievements.ContainsKey(Constants.Achievment_JungleModeChampion));
        Assert.Equal("Bonus Collected: 500$", TextOf("Bonus"));
        Assert.Equal(500, PlayerPrefsManager.AvailableCredit);
        Assert.Equal(3, PlayerPrefsManager.GetLevelStars(16));
        Assert.True(Logged("Analytics: screen SuccessMode1Level16 GamePlay"));
    }

    [Theory]
    [InlineData(40f, 3)]
    [InlineData(33f, 2)]
    [InlineData(20f, 1)]
    public void Finish_StarsByShareOfTimeLeft(float secondsLeftOf60, int stars)
    {
        StartLevel(0, 0);
        // The time left out of 60 sets the stars: 40 gives 3, 33 gives 2 and 20 gives 1.
        Constants.LevelTimeLeft = secondsLeftOf60;
        ClearLevel();

        Assert.Equal(stars, PlayerPrefsManager.GetLevelStars(0));
        // Six images sit under Stars and 3 + stars of them are active, so two stars show five.
        var shown = Enumerable.Range(0, 6).Count(i => Find("Stars").transform.GetChild(i).gameObject.activeSelf);
        Assert.Equal(3 + stars, shown);
    }

    [Fact]
    public void Finish_ReplayingAnEarlierLevelUnlocksNothing()
    {
        // Level 1 is below the unlocked level 3, so clearing it changes neither the unlock nor
        // GameProgress.
        StartLevel(0, 1, unlocked: 3);
        ClearLevel();
        Assert.Equal(3, PlayerPrefsManager.GetUnlockLevels());
        Assert.Equal(0, PlayerPrefsManager.GameProgress);
    }

    [Fact]
    public void GameOverMenu_CreditsTheCollectedScore()
    {
        StartLevel(0, 0);
        Constants.Score = 120;
        Constants.gameOverReason = 1;
        PlayerController.Instance.GameOver();
        Host.Frame();
        Host.Frame();

        Assert.NotNull(Tagged("GameOverMenu"));
        Assert.Equal("Bonus Collected: 120$", TextOf("Bonus"));
        Assert.Equal(120, PlayerPrefsManager.AvailableCredit);
        Assert.True(Logged("Analytics: screen FailedMode0Level0 GamePlay"));
    }

    [Fact]
    public void AfterLevel_NextShowsAVideoAdAndLoadsTheNextLevel()
    {
        StartLevel(0, 0);
        ClearLevel();
        // Next shows a video ad, puts up the loading screen and, some frames later, loads level 1.
        Host.Click("NextButton");

        Assert.True(Logged("Heyzap video ad shown"));
        Assert.NotNull(Find("Loading(Clone)"));
        Scenes.FramesUntil(() => Find("Level01(Clone)") != null);
        Assert.Equal(1, PlayerPrefsManager.CurrentLevel);
    }

    [Fact]
    public void AfterLevel_RestartReplaysTheLevel_MainMenuLeavesIt()
    {
        StartLevel(0, 5, unlocked: 5);
        PlayerController.Instance.GameOver();
        Host.Frame();
        Host.Frame();
        var before = GameManager.Instance;
        Host.Click("RestartButton");
        // Restart reloads the scene, so the wait is for a new GameManager rather than for a change
        // of level.
        Scenes.FramesUntil(() => GameManager.Instance != before);
        Assert.NotNull(Find("Level05(Clone)"));

        Host.Frame();
        Host.Click("Pause");
        Host.Frame();
        Host.Click("MainMenuButton");
        Scenes.FramesUntil(() => Find("MainMenu") != null);
        Assert.Equal(5, PlayerPrefsManager.CurrentLevel);
    }

    [Theory]
    [InlineData(0, "NextButton", 28, 29)]
    [InlineData(0, "NextButton", 29, 0)]
    [InlineData(2, "MainMenuButton", 18, 19)]
    [InlineData(2, "MainMenuButton", 19, 0)]
    public void AfterLevel_ClearingAModesLastLevelWrapsToTheFirst(int mode, string button, int cleared, int next)
    {
        StartLevel(mode, cleared, unlocked: cleared);
        ClearLevel();
        // Mode 0 ends at level 29 and mode 2 at level 19. Clearing the last level and pressing the
        // button wraps to 0, while any other level goes up by one.
        Host.Click(button);

        Assert.Equal(next, PlayerPrefsManager.CurrentLevel);
        Assert.Equal(next, Constants.CurrentLevel);
    }

    [Fact]
    public void PauseAndResume()
    {
        StartLevel(0, 0);
        Host.Click("Pause");
        Assert.True(Constants.isGamePause);
        // Pausing sets timeScale to 0 and hides the HUD; Resume brings the HUD back and removes
        // the pause menu.
        Assert.Equal(0, Time.timeScale);
        Assert.Null(Tagged("HudMenu"));

        Host.Frame();
        Host.Click("ResumeButton");
        Assert.False(Constants.isGamePause);
        Assert.NotNull(Tagged("HudMenu"));
        Assert.Null(Find("PauseMenu(Clone)"));
    }

    [Fact]
    public void SwapVehicle_CarriesPositionFacingAndVelocity()
    {
        StartLevel(3, 0);
        var players = GameManager.Instance.Players;
        players[0].GetComponent<Rigidbody>().velocity = new Vector3(6, -1, 0);
        players[1].GetComponent<Rigidbody>().velocity = new Vector3(0, -3, 0);
        var start = players[0].transform.position;

        // Sent with 2, SwapPlayer puts vehicle 1 in place of vehicle 0 with the same position, a
        // facing of 90° and vehicle 0's velocity, which replaces its own (0, -3, 0).
        GameManager.Instance.gameObject.SendMessage("SwapPlayer", 2);

        Assert.False(players[0].activeSelf);
        Assert.Same(players[1], Tagged("Player"));
        Assert.Equal(start, players[1].transform.position);
        Assert.Equal(90f, players[1].transform.eulerAngles.y, 3);
        Assert.Equal(new Vector3(6, -1, 0), players[1].GetComponent<Rigidbody>().velocity);
        Assert.NotNull(Find("FXIce(Clone)"));
        // Nothing in the scene receives StopCamera, so SendMessage logs the missing receiver.
        Assert.True(Logged("Error: SendMessage StopCamera has no receiver!"));
    }
}
