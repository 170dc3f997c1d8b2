/*
 * Tracks the player's lives in the shared Constants fields and shows them as an image fill. Awake
 * publishes the instance, Start and resetHealth refill the lives, and ReduceLife plays a hurt
 * sound, removes a life, redraws the bar and ends the game at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthHearts : MonoBehaviour
{
    public static  HealthHearts Instance;

    public Image Bar;
    public bool BloodEffect;
    // Start is called before the first frame update
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        Constants.LivesLeft = Constants.TotalLives;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void resetHealth() {
        Bar.fillAmount = 1;
        Constants.LivesLeft = Constants.TotalLives;
    }
    public void ReduceLife()
    {
        // In mode 3 the sound is chosen from the tagged Player object's name rather than
        // CurrentCharacter.
        if (Constants.CurrentMode == 3)
        {
            GameObject obj = GameObject.FindGameObjectWithTag("Player");
            if (obj.name == "player00")
            {
                AudioManager.Instance.playSFX("PlayerHealthDownSfx1");
            }
            else
            {
                AudioManager.Instance.playSFX("PlayerHealthDownSfx");
            }
        }
        else if (Constants.CurrentCharacter == 0)
        {
            AudioManager.Instance.playSFX("PlayerHealthDownSfx1");
        }
        else {
            AudioManager.Instance.playSFX("PlayerHealthDownSfx");
        }

        Constants.LivesLeft--;
        // Integer percent first, then a fraction: 2 of 3 lives gives 200/3 = 66, so the fill is
        // 0.66.
        Bar.fillAmount = (Constants.LivesLeft * 100 / Constants.TotalLives) / 100f;
        // The isGameOver check keeps GameOver from being called again on further hits.
        if (Constants.LivesLeft <= 0 && Constants.isGameOver==false) {
            Constants.gameOverReason = 1;
            PlayerController.Instance.GameOver(0.2f);
        }
    }
}
