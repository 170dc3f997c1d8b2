/*
 * Connects the game to Google Play Games as a singleton that persists across scenes. Start builds
 * a default configuration, activates the platform and schedules a sign-in three seconds later.
 * Achievement and leaderboard reports are sent only while the player is signed in. The UI methods
 * sign in first when needed and open the screen once that attempt returns. The switch helpers map
 * character names and mode numbers to achievement IDs kept in Constants.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;


public class PlayGamesManager : MonoBehaviour 
{
    public static PlayGamesManager instance;
    
    public void Awake ()
    {    
       DontDestroyOnLoad(this);
        if (instance == null)
        {
            instance = this;
        }
    }
    void Start () 
    {
        // recommended for debugging:
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.DebugLogEnabled = true;
        // Activate the Google Play Games platform
        PlayGamesPlatform.InitializeInstance(config);
        // Activate makes Play Games the provider behind Unity's Social API, so the Social calls
        // below go to it.
        PlayGamesPlatform.Activate();
        // Invoke looks the method up by its name, so SignIn must keep that name; it runs three
        // seconds after Start.
        Invoke("SignIn", 3f);
    }

    public void SignInCallback(bool success)
    {
        if (success) {
            Debug.LogError ("Signed in as: " + Social.localUser.userName);
        
        } else {
            Debug.LogError ("Sign-in failed");
        }
    }

    public void SignIn()
    {

        if (!PlayGamesPlatform.Instance.localUser.authenticated)
        {
            // The false argument is the silent flag, so the sign-in UI may appear; the result
            // arrives in SignInCallback.
            PlayGamesPlatform.Instance.Authenticate(SignInCallback, false); 
        }
        else
        {
            Debug.LogError("Sign-in failed");
        }
    }




    public void UnlockAchieevment(string achieve)
    {
       if(PlayGamesPlatform.Instance.localUser.authenticated)
        {
        // Reporting 100 percent progress unlocks the achievement in one step; when the player is
        // signed out, this call does nothing.
        Social.ReportProgress(achieve, 100, (bool success) => {
            // handle result
            Debug.LogError(" Unlock Achivement Status   " + success);
        });
        }
    }

    public void UpdateLeaderboardScore(int score)
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            // Posts the score to the leaderboard whose ID is held in Constants.LeaderBoard_Key.
            Social.ReportScore(score, Constants.LeaderBoard_Key, (bool success) => {
                // handle success or failure
                Debug.LogError(" Update Leaderboard Status   " + success);
            });
        }


    }

    public void ShowAchivements()
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ShowAchievementsUI();
        }
        else
        {
            // The achievements screen is requested once the sign-in attempt returns, whatever its
            // outcome.
            Social.localUser.Authenticate((bool success) => {
                PlayGamesPlatform.Instance.ShowAchievementsUI();
            });
        }
    }


   public void ShowLederboard()
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            Social.localUser.Authenticate((bool success) => {
                Social.ShowLeaderboardUI();
            });
        }
    }

    public void SignOut()
    {
        PlayGamesPlatform.Instance.SignOut();
    }

    public bool IsloggedIn()
    {
        return  PlayGamesPlatform.Instance.IsAuthenticated();
    }

    public void UpdateCharactoerAchivements(string playerName)
    {
        switch (playerName)
        {
            // Names other than these two unlock nothing.
            case "Baboon":
                UnlockAchieevment(Constants.Achievment_BaboonUnlocked);
                break;
            case "Jhonson":
                UnlockAchieevment(Constants.Achievment_JhonsonUnlocked);
                break;
        }

    }
    public void UpdateModeAchivements(int mode)
    {
        // Only modes 1 to 3 have unlock achievements; 0 and any other value do nothing here.
        switch (mode)
        {
            case 1:
                UnlockAchieevment(Constants.Achievment_JungleModeUnlocked);
                break;
            case 2:
                UnlockAchieevment(Constants.Achievment_ProModeUnlocked);
                break;
            case 3:
                UnlockAchieevment(Constants.Achievment_BoatModeUnlocked);
                break;

        }
    }
    public void UpdateLevelsAchivements(int mode)
    {
        // Maps modes 0 to 3 to their champion achievements; other values do nothing.
        switch (mode)
        {
            case 0:
                UnlockAchieevment(Constants.Achievment_WaterModeChampion);
                break;
            case 1:
                UnlockAchieevment(Constants.Achievment_JungleModeChampion);
                break;
            case 2:
                UnlockAchieevment(Constants.Achievment_ProModeChampion);
                break;
            case 3:
                UnlockAchieevment(Constants.Achievment_BoatModeChampion);
                break;
        }

    }


}
