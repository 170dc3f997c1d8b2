using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// The menu tagged "VahicleSelection": choose a world, then a character, which opens NextMenu.
/// Mode 0 and character 0 are always open; the others are unlocked by purchase.
/// </summary>
public class CharacterSelection : MonoBehaviour
{
    public static CharacterSelection instance;

    // The first child of each button is its lock mark.
    public GameObject[] ModeButtons;
    public GameObject[] CharacterButtons;
    public GameObject[] CharacterPreviews;
    public Text AvailableCreditText;
    public string NextMenu;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        FirebaseManager.instance.LogScreen("CharacterSelectionMenu");
        UpdateLockingSystem();
        UpdateStats();
    }

    public void UpdateLockingSystem()
    {
        for (int i = 0; i < ModeButtons.Length; i++)
        {
            ModeButtons[i].transform.GetChild(0).gameObject.SetActive(!IsModeUnlocked(i));
        }
        for (int i = 0; i < CharacterButtons.Length; i++)
        {
            CharacterButtons[i].transform.GetChild(0).gameObject.SetActive(!IsCharacterUnlocked(i));
        }
    }

    public void UpdateStats()
    {
        AvailableCreditText.text = PlayerPrefsManager.AvailableCredit.ToString() + "$";
        for (int i = 0; i < CharacterPreviews.Length; i++)
        {
            CharacterPreviews[i].SetActive(i == Constants.CurrentCharacter);
        }
    }

    public void ModeButton()
    {
        AudioManager.Instance.playSFX("DefaultButtonSfx");
        int mode = System.Array.IndexOf(ModeButtons, EventSystem.current.currentSelectedGameObject);
        if (!IsModeUnlocked(mode))
        {
            InfoPopup.instance.ShowMessage("Mode Locked!", 1f, 0.3f);
            return;
        }
        Constants.CurrentMode = mode;
    }

    public void CharacterButton()
    {
        AudioManager.Instance.playSFX("DefaultButtonSfx");
        int character = System.Array.IndexOf(CharacterButtons, EventSystem.current.currentSelectedGameObject);
        if (!IsCharacterUnlocked(character))
        {
            InfoPopup.instance.ShowMessage("Character Locked!", 1f, 0.3f);
            return;
        }
        Constants.CurrentCharacter = character;
        // The loading screen opens the chosen world.
        Constants.scenetoload = Constants.CurrentMode + 1;
        Instantiate(Resources.Load("Menu/" + NextMenu));
        Destroy(gameObject);
    }

    bool IsModeUnlocked(int mode)
    {
        return mode == 0 || PlayerPrefsManager.GetModeUnlockStatus("Mode" + mode);
    }

    bool IsCharacterUnlocked(int character)
    {
        return character == 0 || PlayerPrefsManager.GetChracterUnlockStatus("Character" + character);
    }
}
