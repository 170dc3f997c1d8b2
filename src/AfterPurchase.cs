/*
 * Grants purchased content by writing unlock flags or coin amounts through PlayerPrefsManager,
 * then confirming with an InfoPopup message. Mode and character unlocks also report achievement
 * progress through PlayGamesManager, and single character unlocks refresh CharacterSelection. Each
 * method relies on those singleton instances already existing when it is called. Start and Update
 * are empty.
 */
using UnityEngine;

public class AfterPurchase : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void RemoveAds()
    {
        // Stores the remove-ads flag before the popup; every ShowMessage call in this class passes
        // the same two numeric arguments, 1.0f and 0.5f.
        PlayerPrefsManager.SetRemoveAdsStatus(false);
        InfoPopup.instance.ShowMessage("Ads Removed Sucessfully",1.0f,0.5f);
    }

    public void UnlockEveryThing()
    {
        // Performs the same writes as the three mode methods and the two character methods
        // combined. Unlike the single character unlocks, it does not refresh CharacterSelection,
        // and it shows one popup instead of five.
        PlayerPrefsManager.SetModeUnlockStatus("Mode1", true);
        PlayerPrefsManager.SetModeUnlockStatus("Mode2", true);
        PlayerPrefsManager.SetModeUnlockStatus("Mode3", true);
        PlayerPrefsManager.SetChracterUnlockStatus("Character1", true);
        PlayerPrefsManager.SetChracterUnlockStatus("Character2", true);
        InfoPopup.instance.ShowMessage("Everything Unlocked Sucessfully", 1.0f, 0.5f);
        PlayGamesManager.instance.UpdateModeAchivements(1);
        PlayGamesManager.instance.UpdateModeAchivements(2);
        PlayGamesManager.instance.UpdateModeAchivements(3);
        PlayGamesManager.instance.UpdateCharactoerAchivements("Jhonson");
        PlayGamesManager.instance.UpdateCharactoerAchivements("Baboon");
    }

    public void JungleModeUnlocked()
    {
        // The digit in the mode key matches the achievement index passed below: "Mode1" pairs with
        // 1. The Pro and Boat methods use 2 and 3 in the same way.
        PlayerPrefsManager.SetModeUnlockStatus("Mode1", true);
       
        InfoPopup.instance.ShowMessage("Jungle Mode Unlocked Sucessfully", 1.0f, 0.5f);
        PlayGamesManager.instance.UpdateModeAchivements(1);
    }
    public void ProModeUnlocked()
    {
        PlayerPrefsManager.SetModeUnlockStatus("Mode2", true);
        
        InfoPopup.instance.ShowMessage("Pro Mode Unlocked Sucessfully", 1.0f, 0.5f);
        PlayGamesManager.instance.UpdateModeAchivements(2);
    }
    public void BoatModeUnlocked()
    {
        PlayerPrefsManager.SetModeUnlockStatus("Mode3", true);
        
        InfoPopup.instance.ShowMessage("Boat Mode Unlocked Sucessfully", 1.0f, 0.5f);
        PlayGamesManager.instance.UpdateModeAchivements(3);
    }

    public void JohnsonUnlocked()
    {
        // The flag is written before the CharacterSelection refresh calls, so any read they make
        // of the stored status already sees the unlock. Here the popup comes last, after the
        // achievement call.
        PlayerPrefsManager.SetChracterUnlockStatus("Character1", true);
        CharacterSelection.instance.UpdateStats();
        CharacterSelection.instance.UpdateLockingSystem();
        PlayGamesManager.instance.UpdateCharactoerAchivements("Jhonson");
       
        InfoPopup.instance.ShowMessage("Jhonsan Unlocked Sucessfully", 1.0f, 0.5f);
    }
    public void BaboonUnlocked()
    {
        // Follows the same order as JohnsonUnlocked, with the key "Character2" and the achievement
        // name "Baboon".
        PlayerPrefsManager.SetChracterUnlockStatus("Character2", true);
        CharacterSelection.instance.UpdateStats();
        CharacterSelection.instance.UpdateLockingSystem();
        PlayGamesManager.instance.UpdateCharactoerAchivements("Baboon");
        InfoPopup.instance.ShowMessage("Baboon Unlocked Sucessfully", 1.0f, 0.5f);
    }

    public void FiveThousandOffer()
    {
        // Adds a fixed amount, here 5000, to the stored credit and repeats that number in the
        // popup. The four offers below differ only in their amounts, from 10000 to 25000 in steps
        // of 5000.
        PlayerPrefsManager.AddCredit(5000);
        InfoPopup.instance.ShowMessage("5000 coins purchased sucessfully", 1.0f, 0.5f);
    }

    public void TenThousandOffer()
    {
        PlayerPrefsManager.AddCredit(10000);
        InfoPopup.instance.ShowMessage("10000 coins purchased sucessfully", 1.0f, 0.5f);
    }

    public void FifteenThousandOffer()
    {
        PlayerPrefsManager.AddCredit(15000);
        InfoPopup.instance.ShowMessage("15000 coins purchased sucessfully", 1.0f, 0.5f);
    }
    public void TwentyThousandOffer()
    {
        PlayerPrefsManager.AddCredit(20000);
        InfoPopup.instance.ShowMessage("20000 coins purchased sucessfully", 1.0f, 0.5f);
    }

    public void TwentyFiveThousandOffer()
    {
        PlayerPrefsManager.AddCredit(25000);
        InfoPopup.instance.ShowMessage("25000 coins purchased sucessfully", 1.0f, 0.5f);
    }
}
