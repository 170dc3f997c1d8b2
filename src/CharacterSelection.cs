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
        ShowLocks(ModeButtons, IsModeUnlocked);
        ShowLocks(CharacterButtons, IsCharacterUnlocked);
    }

    void ShowLocks(GameObject[] buttons, System.Predicate<int> isUnlocked)
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].transform.GetChild(0).gameObject.SetActive(!isUnlocked(i));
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
        int mode = Choose(ModeButtons, IsModeUnlocked, "Mode Locked!");
        if (mode < 0)
            return;
        Constants.CurrentMode = mode;
    }

    public void CharacterButton()
    {
        int character = Choose(CharacterButtons, IsCharacterUnlocked, "Character Locked!");
        if (character < 0)
            return;
        Constants.CurrentCharacter = character;
        // The loading screen opens the chosen world.
        Constants.scenetoload = Constants.CurrentMode + 1;
        Instantiate(Resources.Load("Menu/" + NextMenu));
        Destroy(gameObject);
    }

    /// <summary>
    /// The clicked button's index, or -1 when it is locked, which is refused with the message.
    /// </summary>
    int Choose(GameObject[] buttons, System.Predicate<int> isUnlocked, string lockedMessage)
    {
        AudioManager.Instance.playSFX("DefaultButtonSfx");
        int index = System.Array.IndexOf(buttons, EventSystem.current.currentSelectedGameObject);
        if (isUnlocked(index))
            return index;
        InfoPopup.instance.ShowMessage(lockedMessage, 1f, 0.3f);
        return -1;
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
