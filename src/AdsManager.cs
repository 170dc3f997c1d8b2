/*
 * Wraps the Heyzap ad SDK in a singleton that survives scene loads. Awake publishes the instance,
 * Start keeps the object across scenes and starts the SDK, and the public methods fetch or show
 * interstitial and video ads.
 */
using UnityEngine;
using Heyzap;

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    private string _androidApiKey = "YOUR_ANDROID_API_KEY";

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        DontDestroyOnLoad(transform.gameObject);
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
    }

    void HideBanner()
    {
    }

  
    public void LoadInstertitialsAds()
    {

        HZInterstitialAd.Fetch();

    }

    public void ShowInstertitialsAds()
    {
            
            HZInterstitialAd.Show();
    }

    public void LoadVideoAds()
    {

        HZVideoAd.Fetch();

    }

    public void ShowVideoAds()
    {
        
        Debug.Log("Enter" + PlayerPrefsManager.GetRemoveAdsStatus());
        // Ads play only when PlayerPrefsManager.GetRemoveAdsStatus() returns true. A ready video
        // is preferred, with an interstitial shown when no video is available.
        if (PlayerPrefsManager.GetRemoveAdsStatus())
        {
            Debug.Log("Showing the Ads");
            if (HZVideoAd.IsAvailable())
            {
                HZVideoAd.Show();
            }
            else
            {
                HZInterstitialAd.Show();
            }
        }

    }

    public void LoadAllAds()
    {
        HZVideoAd.Fetch();
        HZInterstitialAd.Fetch();
    }

    public void ShowAdsPanel()
    {
        // Starts the SDK again before opening Heyzap's mediation test suite.
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        HeyzapAds.ShowMediationTestSuite();
    }

}
