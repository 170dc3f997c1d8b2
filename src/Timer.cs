/*
 * Counts down the current level's time limit, shows it as minutes:seconds:hundredths text and a
 * fill bar, and ends the level when it runs out. Start selects the current mode's time table and
 * publishes it, with a fresh stars array, through Constants, which the level-clear star rating
 * reads later. Update ticks only while the game is not over, not parked, not paused and not
 * already timed out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Facebook.Unity;
using Firebase.Analytics;

public class Timer : MonoBehaviour
{
    public Image timerBar;

    private float minutes, seconds, fraction;
    private float animationTimeFator;
    private bool isTimeUp;
    private int currentLevelTime;

    public GameObject timerLabel;
    private Text timerText;

    void Start()
    {

        isTimeUp = false;
        animationTimeFator = 0;

        if (Constants.CurrentMode == 0)
        {
            currentLevelTime = Constants.timePerLevel0[Constants.CurrentLevel];
            Constants.timePerLevel = Constants.timePerLevel0;
            // starsPerLevel is recreated on each level load, sized to the mode's level count, so
            // earlier values in it are discarded.
            Constants.starsPerLevel = new int[Constants.timePerLevel0.Length];
        }
        else if (Constants.CurrentMode == 1)
        {
            currentLevelTime = Constants.timePerLevel1[Constants.CurrentLevel];
            Constants.timePerLevel = Constants.timePerLevel1;
            Constants.starsPerLevel = new int[Constants.timePerLevel1.Length];
        }
        else if (Constants.CurrentMode == 2)
        {
            currentLevelTime = Constants.timePerLevel2[Constants.CurrentLevel];
            Constants.timePerLevel = Constants.timePerLevel2;
            Constants.starsPerLevel = new int[Constants.timePerLevel2.Length];
        }
        else if (Constants.CurrentMode == 3)
        {
            currentLevelTime = Constants.timePerLevel3[Constants.CurrentLevel];
            Constants.timePerLevel = Constants.timePerLevel3;
            Constants.starsPerLevel = new int[Constants.timePerLevel3.Length];
        }

        timerText = timerLabel.GetComponent<Text>();
    }

    void FixedUpdate()
    {
    }


    void Update()
    {
        if (Constants.isGameOver == false && Constants.isParkingComplete == false && Constants.isGamePause == false && isTimeUp == false)
        {

            CountDown();

            // Under one second left counts as time up: reason 0 is set, game over is raised, the
            // display is zeroed, and isTimeUp stops further ticks.
            if (Constants.LevelTimeLeft < 1)
            {
                if (!Constants.isGameOver) 
                {
                    Constants.gameOverReason = 0;
                    PlayerController.Instance.GameOver();
                }
                string stopwatch = string.Format("{0:00}:{1:00}:{2:00}", 0, 0, 0);
                timerLabel.GetComponent<Text>().text = stopwatch;
                timerBar.fillAmount = 0;
                isTimeUp = true;
                Constants.gameOverReason = 0;
            }
        }
    }


    void CountDown()
    {
        // Remaining time is the limit minus seconds since the scene loaded. For example, a 60 s
        // level 15.5 s in gives 44.5: the text reads 00:44:50 and the bar is at 0.742.
        Constants.LevelTimeLeft = Mathf.Abs(Time.timeSinceLevelLoad - currentLevelTime);

        minutes = Mathf.FloorToInt(Constants.LevelTimeLeft / 60);
        seconds = Mathf.FloorToInt(Constants.LevelTimeLeft % 60);
        fraction = Mathf.FloorToInt((Constants.LevelTimeLeft * 100) % 100);

        string stopwatch = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
        timerText.text = stopwatch;
        timerBar.fillAmount = Constants.LevelTimeLeft/ currentLevelTime;
    }
}
