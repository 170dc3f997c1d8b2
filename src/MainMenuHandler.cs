/*
 * Drives the main menu. Start requests menu music when none is found, sets the music and sound
 * toggle icons from saved settings, and logs the screen. The toggles flip the saved setting, swap
 * the icon and ask AudioManager to update. A settings button shows or hides the toggles and the
 * two sign-out buttons, showing each sign-out button only while its service reports a login. Other
 * buttons open the next menu, share to Facebook, open Play Games screens, sign out or open web
 * pages, and Escape quits.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuHandler : MonoBehaviour 
{
	public GameObject musicButton;
	public GameObject sfxButton;
    public GameObject GLoggedOutButton;
	public GameObject FLoggedOutButton;
	public Sprite musicOffSprite;
	public Sprite musicOnSprite;
	public Sprite sfxOffSprite;
	public Sprite sfxOnSprite;
	public string NextMenu;
	public int rateUsManagerShowingLevel = 2;

    /// <summary>
    /// The flag is static, so the open or closed state carries over to later instances of this menu
    /// rather than resetting with each one.
    /// </summary>
    private static bool DropDownOpen = false;
	void Start () 
	{

       Constants.rateUsManagerShowingLevel = rateUsManagerShowingLevel;
	  	// Music is requested only when no GameObject named Music is found, so a later visit to
	  	// this menu does not start it again while that object exists.
	  	if(GameObject.Find("Music") == null)
		{
			AudioManager.Instance.playMusic("Music");
		}

		if(PlayerPrefsManager.GetMusicStatus() == true)
			{
				musicButton.GetComponent<Image>().sprite = musicOnSprite;
			}

			else
			{
				musicButton.GetComponent<Image>().sprite = musicOffSprite;
			}

			if(PlayerPrefsManager.GetSfxStatus() == true)
			{
				sfxButton.GetComponent<Image>().sprite = sfxOnSprite;
			}

			else
			{
				sfxButton.GetComponent<Image>().sprite= sfxOffSprite;
			}

        FirebaseManager.instance.LogScreen("MainMenu");

	}

	public void PlayButton()
	{
        // Frees assets that are no longer referenced before the next menu is created.
        Resources.UnloadUnusedAssets();
        AudioManager.Instance.playSFX ("PlayButtonSfx");
		Instantiate(Resources.Load("Menu/"+NextMenu));
		Destroy(gameObject);
	}

	public void MusicButton()
	{
		if(PlayerPrefsManager.GetMusicStatus() == true)
			{
				PlayerPrefsManager.SetMusicStatus(false);
				musicButton.GetComponent<Image>().sprite = musicOffSprite;
			}

			else
			{
				PlayerPrefsManager.SetMusicStatus(true);
				musicButton.GetComponent<Image>().sprite = musicOnSprite;
			}

			// AudioManager is asked to update only after the new setting has been saved.
			AudioManager.Instance.UpdateAudioStatus();
			AudioManager.Instance.playSFX ("DefaultButtonSfx");
	}

	public void SfxButton()
	{
		if(PlayerPrefsManager.GetSfxStatus() == true)
			{
				PlayerPrefsManager.SetSfxStatus(false);
				sfxButton.GetComponent<Image>().sprite = sfxOffSprite;
			}

			else
			{
				PlayerPrefsManager.SetSfxStatus(true);
				sfxButton.GetComponent<Image>().sprite = sfxOnSprite;
			}

			AudioManager.Instance.UpdateAudioStatus();
			AudioManager.Instance.playSFX ("DefaultButtonSfx");
	}

    public void SettingDropDownButton()
    {
        AudioManager.Instance.playSFX("DefaultButtonSfx");
        // Closing hides all four buttons. Opening always shows the two toggles, and shows each
        // sign-out button only for a service that reports a login.
        if (DropDownOpen)
        {
            musicButton.gameObject.SetActive(false);
            sfxButton.gameObject.SetActive(false);
            GLoggedOutButton.gameObject.SetActive(false);
            FLoggedOutButton.gameObject.SetActive(false);
            DropDownOpen = false;
        }
        else
        {
            musicButton.gameObject.SetActive(true);
            sfxButton.gameObject.SetActive(true);
            if (!PlayGamesManager.instance.IsloggedIn())
            {
                GLoggedOutButton.gameObject.SetActive(false);
            }
            else
            {
                GLoggedOutButton.gameObject.SetActive(true);
            }

            if (!FacebookManager.instance.IsloggedIn())
            {
                FLoggedOutButton.gameObject.SetActive(false);
            }
            else
            {
                FLoggedOutButton.gameObject.SetActive(true);
            }
            DropDownOpen = true;
        }
    }

    public void MoreGames()
    {
        AudioManager.Instance.playSFX("DefaultButtonSfx");
        // Opens the app store's search for the publisher's other games.
        Application.OpenURL("market://search?q=pub:Sample+Publisher");
    }
    public void FacebookButton()
    {
        AudioManager.Instance.playSFX("DefaultButtonSfx");
        FacebookManager.instance.ShareRequest();
    }

    public void ShowLeaderBoard()
    {
        AudioManager.Instance.playSFX("DefaultButtonSfx");
        PlayGamesManager.instance.ShowLederboard();
    }

    public void ShowAchivements()
    {
        AudioManager.Instance.playSFX("DefaultButtonSfx");
        PlayGamesManager.instance.ShowAchivements();
    }

    public void FBLogOut()
    {
        AudioManager.Instance.playSFX("DefaultButtonSfx");
        FacebookManager.instance.SignOut();
    }

    public void GLogOut()
    {
        AudioManager.Instance.playSFX("DefaultButtonSfx");
        PlayGamesManager.instance.SignOut();
    }

    void Update()
    {

         // Unity also reports the Android back button as Escape, so either one quits the app from
         // this menu.
         if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

    }

    public void PrivacyPolicy()
    {
        Application.OpenURL("http://publisher.example/privacy.html");
    }

}
