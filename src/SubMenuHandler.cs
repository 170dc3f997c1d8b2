/*
 * Drives the level-clear, game-over, rate-us and pause menus, which share this one component and
 * are told apart by the object's tag. On start, a cleared or failed menu plays a sound, shows and
 * banks the bonus, and logs the screen. A clear also awards stars and may advance unlock progress.
 * The buttons clear pause state, reset time scale, spawn the Loading prefab and destroy the menu.
 * Next and Main Menu step the level index forward, wrapping to level 0 once a mode's cap is
 * reached, and update both the PlayerPrefsManager and Constants copies of that index.
 */
using Firebase.Analytics;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class SubMenuHandler : MonoBehaviour 
{
    public GameObject DescriptionObject;
    public UnityEngine.UI.Text BonusCollectedText;

    [Header ("for Level Clear Menu Only")]
    public Sprite[] LevelClearDescriptionSprites;
    public GameObject StarsParent;

    [Header("for Level Fail Menu Only")]
    public Sprite[] LevelFailedDescriptionSprites;

    [Header("for Rate Us Menu Only")]
    public GameObject rateUSStarParent;
    
    private void Awake()
    {

    }

	void Start()
    {
        // Resets time scale to 1 so the menu runs at normal speed even if the game was paused or
        // slowed before it opened.
        Time.timeScale = 1;
        GameManager.Instance.HideHudMenu();


        if (transform.tag == "LevelClearMenu")
        {
            AudioManager.Instance.playSFX("LevelClearSfx");
            // Progress only advances when the level just cleared is the highest unlocked one, so
            // replaying an earlier level leaves the unlock count and game progress unchanged.
            if (PlayerPrefsManager.GetUnlockLevels() ==  Constants.CurrentLevel) 
            {              
                PlayerPrefsManager.incrementUnlockLevel();
                UpdateGameProgress();
            }
            // The fixed 500 bonus is added before the score is shown and banked, so both the text
            // and the credit include it.
            Constants.Score += 500;
            BonusCollectedText.text = "Bonus Collected: " + Constants.Score +"$";
            PlayerPrefsManager.AddCredit(Constants.Score);
            GiveStars();
            FirebaseManager.instance.LogScreen("SuccessMode"+ Constants.CurrentMode + "Level" + Constants.CurrentLevel);
        }
        else if (transform.tag == "GameOverMenu")
        {
            AudioManager.Instance.playSFX("LevelFailedSfx");
            var descriptionImg = DescriptionObject.GetComponent<Image>();
            // gameOverReason indexes the failure sprites; the timer sets it to 0 on time-up, so
            // sprite 0 is the one shown when time runs out.
            descriptionImg.sprite = LevelFailedDescriptionSprites[Constants.gameOverReason];
            descriptionImg.SetNativeSize();
            BonusCollectedText.text = "Bonus Collected: " + Constants.Score + "$";
            PlayerPrefsManager.AddCredit(Constants.Score);
            FirebaseManager.instance.LogScreen("FailedMode" + Constants.CurrentMode + "Level" + Constants.CurrentLevel);
        }

    }

    /// <summary>
    /// Rates the clear by remaining time as a percentage of the level's limit: above 60 gives three
    /// stars, above 50 two, else one. For example, 40 s left of 60 is 66.7%, which gives three
    /// stars; exactly 30 of 60 is 50%, which is not above 50, so one star. It relies on Timer.Start
    /// having filled Constants.timePerLevel and starsPerLevel for the current mode.
    /// </summary>
    void GiveStars()
    {
        float CompletePercentage = 0;
        int CurrentLevel = PlayerPrefsManager.CurrentLevel;
        CompletePercentage = Constants.LevelTimeLeft / Constants.timePerLevel[CurrentLevel] * 100;

        if (CompletePercentage > 60)
        {
            Constants.starsPerLevel[CurrentLevel] = 3;
        }
        else if (CompletePercentage > 50)
        {
            Constants.starsPerLevel[CurrentLevel] = 2;
            StarsParent.transform.GetChild(5).gameObject.SetActive(false);

        }
        else
        {
            Constants.starsPerLevel[CurrentLevel] = 1;
            StarsParent.transform.GetChild(4).gameObject.SetActive(false);
            StarsParent.transform.GetChild(5).gameObject.SetActive(false);


        }
        PlayerPrefsManager.SetLevelStars(Constants.starsPerLevel[CurrentLevel]);
    }

    public void RestartButton()
    {
        AudioManager.Instance.playSFX("DefaultButtonSfx");


        Constants.isGamePause = false;
        Time.timeScale = 1;

        AdsManager.Instance.ShowVideoAds();
        Instantiate(Resources.Load("Menu/Loading"));
        Destroy(gameObject);
    }

    public void MainMenuButton()
    {
        AudioManager.Instance.playSFX("DefaultButtonSfx");


        Constants.isGamePause = false;
        Time.timeScale = 1;
        Constants.scenetoload = 0;

        AdsManager.Instance.ShowVideoAds();
        Instantiate(Resources.Load("Menu/Loading"));
        Destroy(gameObject);
        // Destroy is deferred to the end of the frame, so the tag can still be read here. Only a
        // cleared level moves the index on, using the same wrap rule as NextButton.
        if (transform.tag == "LevelClearMenu") 
        {
            if (Constants.CurrentMode == 0)
            {
                if (PlayerPrefsManager.GetUnlockLevels() >= 30)
                {
                    // Resetting to -1 makes the increments below land on level 0.
                    PlayerPrefsManager.SetUnlockLevels(0);
                    PlayerPrefsManager.CurrentLevel = -1;
                    Constants.CurrentLevel = -1;

                }

            }
            else if (Constants.CurrentMode == 1)
            {
                if (PlayerPrefsManager.GetUnlockLevels() >= 20)
                {
                    PlayerPrefsManager.SetUnlockLevels(0);
                    PlayerPrefsManager.CurrentLevel = -1;
                    Constants.CurrentLevel = -1;

                }
            }
            else if (Constants.CurrentMode == 2)
            {
                if (PlayerPrefsManager.GetUnlockLevels() >= 20)
                {
                    PlayerPrefsManager.SetUnlockLevels(0);
                    PlayerPrefsManager.CurrentLevel = -1;
                    Constants.CurrentLevel = -1;
                }
            }
            else if (Constants.CurrentMode == 3)
            {
                if (PlayerPrefsManager.GetUnlockLevels() >= 20)
                {
                    PlayerPrefsManager.SetUnlockLevels(0);
                    PlayerPrefsManager.CurrentLevel = -1;
                    Constants.CurrentLevel = -1;
                }
            }
            PlayerPrefsManager.CurrentLevel++;
            Constants.CurrentLevel++;
        }
    }

    /// <summary>
    /// Uses the same wrap rule as the main menu path. For example, in mode 0 clearing the last level
    /// (29) unlocks 30, past the last level, so play restarts at level 0.
    /// </summary>
    public void NextButton()
    {
        // Mode 0 wraps at 30 unlocked levels, and modes 1 to 3 at 20.
        if (Constants.CurrentMode == 0) 
        {
            if (PlayerPrefsManager.GetUnlockLevels() >= 30)
            {
                PlayerPrefsManager.SetUnlockLevels(0);
                PlayerPrefsManager.CurrentLevel = -1;
                Constants.CurrentLevel = -1;
            }
       
        }
        else if (Constants.CurrentMode == 1)
        {
            if (PlayerPrefsManager.GetUnlockLevels() >= 20)
            {
                PlayerPrefsManager.SetUnlockLevels(0);
                PlayerPrefsManager.CurrentLevel = -1;
                Constants.CurrentLevel = -1;
            }
        }
        else if (Constants.CurrentMode == 2)
        {
            if (PlayerPrefsManager.GetUnlockLevels() >= 20)
            {
                PlayerPrefsManager.SetUnlockLevels(0);
                PlayerPrefsManager.CurrentLevel = -1;
                Constants.CurrentLevel = -1;
            }
        }
        else if (Constants.CurrentMode == 3)
        {
            if (PlayerPrefsManager.GetUnlockLevels() >= 20)
            {
                PlayerPrefsManager.SetUnlockLevels(0);
                PlayerPrefsManager.CurrentLevel = -1;
                Constants.CurrentLevel = -1;
            }
        }
        // Both level indexes advance together, so a reset to -1 above becomes 0 here.
        Time.timeScale = 1;
        PlayerPrefsManager.CurrentLevel++;
        Constants.CurrentLevel++;
        Resources.UnloadUnusedAssets();
        AdsManager.Instance.ShowVideoAds();
        Instantiate(Resources.Load("Menu/Loading"));
        Destroy(gameObject);
        AudioManager.Instance.playSFX("DefaultButtonSfx");
    }
	
    public void Like()
    {
        AudioManager.Instance.playSFX("DefaultButtonSfx");
        Time.timeScale = 1;
        Application.OpenURL("market://details?id=com.example.game");
        GameManager.Instance.ShowHudMenu();
        // Like and DisLike record the same status, so either answer counts as handled.
        PlayerPrefsManager.SetRateUsStatus(true);
        rateUSStarParent.SetActive(true);
        // Destruction is delayed 0.1 s here, instead of waiting for the end of the frame as in the
        // other buttons.
        Destroy(gameObject,0.1f);
    }

    public void DisLike()
    {
        AudioManager.Instance.playSFX("DefaultButtonSfx");
        PlayerPrefsManager.SetRateUsStatus(true);
        Time.timeScale = 1;
        GameManager.Instance.ShowHudMenu();
        Destroy(gameObject);

    } 

    public void ResumeButton()
    {
        AudioManager.Instance.playSFX("PlayButtonSfx");
        Constants.isGamePause = false;
        Time.timeScale = 1;
        GameManager.Instance.ShowHudMenu();
        Destroy(gameObject);
    }

    void UpdateGameProgress()
    {
        // Each first-time clear adds 100 / totalLevelsInGame to progress. The leaderboard gets
        // progress times 2000, and level achievements update only once more than 15 levels are
        // unlocked.
        PlayerPrefsManager.GameProgress += 100 / Constants.totalLevelsInGame;
        FirebaseManager.instance.AnalyticsProgress(PlayerPrefsManager.GameProgress);

        PlayGamesManager.instance.UpdateLeaderboardScore(PlayerPrefsManager.GameProgress * 2000);

        if (PlayerPrefsManager.GetUnlockLevels() > 15)
        {
            PlayGamesManager.instance.UpdateLevelsAchivements(Constants.CurrentMode);
        }
    }

    public void OnDestroy() 
    {        
        // Frees assets no longer referenced once the menu is gone.
        Resources.UnloadUnusedAssets();
    }

}
