using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A short message over any menu. Kept across scenes.
/// </summary>
public class InfoPopup : MonoBehaviour
{
    public static InfoPopup instance;
    public Text messageText;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        messageText.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the message for showTime seconds and the fade after it; a newer message replaces it.
    /// </summary>
    public void ShowMessage(string message, float showTime, float fadeTime)
    {
        messageText.text = message;
        messageText.gameObject.SetActive(true);
        CancelInvoke("HideMessage");
        Invoke("HideMessage", showTime + fadeTime);
    }

    void HideMessage()
    {
        messageText.gameObject.SetActive(false);
    }
}
