using UnityEngine;
using UnityEngine.UI;

public class BuyCoinsMenuHandler : MonoBehaviour
{

    #region PUBLIC_MEMBER_VARIABLES
    public Text AvailableCredit;
    #endregion

    #region UNITY_CALLBACKS

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshed each frame so credit added while the menu is open shows at once.
        AvailableCredit.text = PlayerPrefsManager.AvailableCredit.ToString() + "$";
    }
    #endregion

    #region UI_CALLBACKS
    public void BackButton()
    {
        Destroy(this.gameObject);
    }

    #endregion
    
}
