/*
 * Pauses play: sets the pause flag, opens the pause menu, freezes time and hides the HUD.
 */
using UnityEngine;

public class HudMenuHandler : MonoBehaviour
{
    public void PauseGame()
    {
        Constants.isGamePause = true;
        Instantiate(Resources.Load("Menu/PauseMenu"));
        Time.timeScale = 0;
        GameManager.Instance.HideHudMenu();

    }
}
