/*
 * Drives the level selection menu. Start shows the player's credit and places the highlight under
 * the saved current level. It then fills in each unlocked level's button with its two-digit number
 * and earned stars, scrolls to the current level, and copies every level's time limit into
 * Constants. A level button click selects and saves that level when it is unlocked, or shows a
 * locked message otherwise. The start and back buttons replace this menu with another menu prefab.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Inspector-editable data for one level: its button's parent object and its time in seconds, which
/// LevelSelection.Start copies into Constants.timePerLevel.
/// </summary>
[System.Serializable]
public class Level                                                          // Levels Add Here
{
    public GameObject LevelParentObj;
    public int levelTimeInSeconds;

}


public class LevelSelection : MonoBehaviour
{

    public GameObject LevelHighlighter;
    public GameObject LevelsParent;
    public ScrollType scrolltype;
    public Sprite starOnSprite;
    public string NextMenu;
    public string PreviousMenu;
    public Text AvailableCreditText;
    public Level[] LevelsArray;
    public ScrollRect scroll;
    public int levelSpacing;

    void Start()
    {

        FirebaseManager.instance.LogScreen("LevelSelectionMenu");
        AvailableCreditText.text = PlayerPrefsManager.AvailableCredit.ToString() + "$";

        Constants.CurrentLevel = PlayerPrefsManager.CurrentLevel;
        // The highlighter is reparented to the level object and moved to first sibling, so it
        // draws behind that button's other children; it is then placed at the level's position.
        LevelHighlighter.transform.SetParent(LevelsArray[Constants.CurrentLevel].LevelParentObj.transform);
        LevelHighlighter.transform.SetAsFirstSibling();
        LevelHighlighter.transform.position = LevelsArray[Constants.CurrentLevel].LevelParentObj.transform.position;

        // Both arrays are sized to LevelsArray, so each level index has a slot.
        Constants.timePerLevel = new int[LevelsArray.Length];
        Constants.starsPerLevel = new int[LevelsArray.Length];
        for (int i = 0; i < LevelsArray.Length; i++)
        {
            // The comparison is inclusive, so a value of 2 from GetUnlockLevels fills levels 0, 1
            // and 2. Locked levels are left as set up in the scene.
            if (i <= PlayerPrefsManager.GetUnlockLevels())
            {
                // The current level's button uses its second child as the visible face and every
                // other level uses its first child. Within that face, child 1 is hidden, child 0
                // shows the number, and the children from 2 on are stars.
                if (i == Constants.CurrentLevel)
                {
                    LevelsArray[i].LevelParentObj.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                    // The {0:00} format pads to two digits, so index 0 shows 01 and index 9 shows
                    // 10.
                    LevelsArray[i].LevelParentObj.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = string.Format("{0:00}", (i + 1));
                    SnapTo(LevelsArray[i].LevelParentObj.GetComponent<RectTransform>());
                    int numberOfStars = PlayerPrefsManager.GetLevelStars(i);
                    if (numberOfStars > 0)
                    {
                        // Stars fill from child 2 upward: 3 stars light children 2, 3 and 4.
                        for (int j = 2; j < numberOfStars + 2; j++)
                        {
                            LevelsArray[i].LevelParentObj.transform.GetChild(1).GetChild(j).GetComponent<Image>().sprite = starOnSprite;
                        }
                    }
                }
                else
                {

                    LevelsArray[i].LevelParentObj.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                    LevelsArray[i].LevelParentObj.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = string.Format("{0:00}", (i + 1));

                    int numberOfStars = PlayerPrefsManager.GetLevelStars(i);
                    if (numberOfStars > 0)
                    {
                        for (int j = 2; j < numberOfStars + 2; j++)
                        {
                            LevelsArray[i].LevelParentObj.transform.GetChild(0).GetChild(j).GetComponent<Image>().sprite = starOnSprite;
                        }
                    }

                }
            }
            // This runs for locked levels too, so every slot gets its time.
            Constants.timePerLevel[i] = LevelsArray[i].levelTimeInSeconds;
        }

    }



    public void SnapTo(RectTransform target)
    {
        // The first forced canvas update makes the layout positions current before they are read;
        // the second applies the new offset right away.
        Canvas.ForceUpdateCanvases();
        // Both points are taken in the content's local space, and the first is the content's own
        // pivot, so the result is the negative of the target's offset inside the content. A target
        // at local (0, -600) gives an anchoredPosition of (0, 600).
        scroll.content.anchoredPosition =
                (Vector2)scroll.content.transform.InverseTransformPoint(scroll.content.transform.GetComponent<RectTransform>().position)
                - (Vector2)scroll.content.transform.InverseTransformPoint(target.position);
        Canvas.ForceUpdateCanvases();
    }




    public void StartButton()
    {
        AudioManager.Instance.playSFX("PlayButtonSfx");
        // Loads the prefab named by NextMenu from Resources/Menu, then destroys this menu.
        Instantiate(Resources.Load("Menu/" + NextMenu));
        Destroy(gameObject);

    }
    //Back Button Click Function

    public void BackButton()
    {
        AudioManager.Instance.playSFX("DefaultButtonSfx");
        Instantiate(Resources.Load("Menu/" + PreviousMenu));
        Destroy(gameObject);

    }

    public void LevelButton()
    {
        AudioManager.Instance.playSFX("DefaultButtonSfx");
        GameObject clickedButton = EventSystem.current.currentSelectedGameObject;
        // The clicked button's GameObject name must be its level index as an integer string,
        // otherwise int.Parse throws.
        int levelNumber = int.Parse(clickedButton.name);
        if (levelNumber <= PlayerPrefsManager.GetUnlockLevels())
        {
             Constants.CurrentLevel = levelNumber;
             // The choice is saved to PlayerPrefsManager, and the highlighter then moves the same
             // way as in Start.
             PlayerPrefsManager.CurrentLevel = Constants.CurrentLevel;
             LevelHighlighter.transform.SetParent(LevelsArray[Constants.CurrentLevel].LevelParentObj.transform);
             LevelHighlighter.transform.SetAsFirstSibling();
             LevelHighlighter.transform.position = LevelsArray[Constants.CurrentLevel].LevelParentObj.transform.position;
        }

             else
            {
            InfoPopup.instance.ShowMessage("Level Locked!", 1f, 0.3f);
            }

    }

}
