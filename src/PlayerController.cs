using UnityEngine;

/// <summary>
/// On the player: ends the level, by game over or by reaching the trigger tagged "Finish".
/// </summary>
public class PlayerController : MonoBehaviour
{
    public static PlayerController Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The game is over at once; the game-over menu follows after the delay, once.
    /// </summary>
    public void GameOver(float delay = 0)
    {
        if (Constants.isGameOver)
            return;
        Constants.isGameOver = true;
        Invoke("ShowGameOverMenu", delay);
    }

    void ShowGameOverMenu()
    {
        Instantiate(Resources.Load("Menu/GameOverMenu"));
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Finish" && !Constants.isGameOver && !Constants.isParkingComplete)
        {
            // The timer stops on this flag.
            Constants.isParkingComplete = true;
            Instantiate(Resources.Load("Menu/LevelClearMenu"));
        }
    }
}
