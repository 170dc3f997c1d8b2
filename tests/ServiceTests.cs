/*
 * Tests drive the game's ad, Facebook, Play Games and Firebase manager singletons, then assert on
 * the static state of the SDK classes behind them: ad availability, login flags, achievement and
 * score maps, and analytics and messaging logs. Setup, popups and frame stepping come from
 * GameTest helpers such as Make, Logged, Popup and Host.Frame.
 */
using Facebook.Unity;
using Firebase.Analytics;
using Firebase.Messaging;
using GooglePlayGames;
using Heyzap;
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
    [Fact]
    public void Ads_VideoFirst_InterstitialWhenNoVideo_TestSuite()
    {
        var ads = AdsManager.Instance;
        ads.LoadAllAds();
        // The first show uses up the video, so only the interstitial is still available. The
        // second show at the next step falls back to that interstitial.
        ads.ShowVideoAds();
        Assert.False(HZVideoAd.IsAvailable());
        Assert.True(HZInterstitialAd.IsAvailable());

        ads.ShowVideoAds();
        Assert.False(HZInterstitialAd.IsAvailable());

        ads.ShowAdsPanel();
        Assert.True(Logged("Heyzap mediation test suite shown"));
    }

    [Fact]
    public void Ads_NoneAfterRemoveAds()
    {
        // Once ads are removed, ShowVideoAds shows nothing, so both ad kinds stay loaded and
        // available.
        Make<AfterPurchase>().RemoveAds();
        AdsManager.Instance.LoadAllAds();
        AdsManager.Instance.ShowVideoAds();
        Assert.True(HZVideoAd.IsAvailable() && HZInterstitialAd.IsAvailable());
    }

    [Fact]
    public void Facebook_ShareLogsInFirst_BonusOnlyOnce_LogOut()
    {
        Assert.True(FB.IsInitialized);
        // Sharing while logged out logs in first, then grants the 2000 credit once, with the exact
        // popup text asserted.
        FacebookManager.instance.ShareRequest();
        Assert.True(FacebookManager.instance.IsloggedIn());
        Assert.Equal(2000, PlayerPrefsManager.AvailableCredit);
        Assert.Equal("Bonus of 2000$ Recieved", Popup);

        // A repeat share leaves credit at 2000, so the bonus is one-time.
        FacebookManager.instance.ShareRequest();
        Assert.Equal(2000, PlayerPrefsManager.AvailableCredit);

        FacebookManager.instance.SignOut();
        Assert.False(FacebookManager.instance.IsloggedIn());
    }

    [Fact]
    public void PlayGames_SignsIn_ReportsAchievementsAndScore_SignsOut()
    {
        var games = PlayGamesManager.instance;
        // Before sign-in, achievement updates record nothing.
        games.UpdateModeAchivements(1);
        Assert.Empty(PlayGamesPlatform.Instance.Achievements);

        SignInPlayGames();
        Assert.True(games.IsloggedIn());
        // Modes 0 to 3 together unlock three mode achievements and four champion achievements. The
        // two characters that follow add two more, giving the nine ids asserted at 100.
        for (int mode = 0; mode < 4; mode++)
        {
            games.UpdateModeAchivements(mode);
            games.UpdateLevelsAchivements(mode);
        }
        games.UpdateCharactoerAchivements("Baboon");
        games.UpdateCharactoerAchivements("Jhonson");
        games.UpdateLeaderboardScore(4000);

        var ids = new[] { Constants.Achievment_JungleModeUnlocked, Constants.Achievment_ProModeUnlocked, Constants.Achievment_BoatModeUnlocked,
            Constants.Achievment_WaterModeChampion, Constants.Achievment_JungleModeChampion, Constants.Achievment_ProModeChampion,
            Constants.Achievment_BoatModeChampion, Constants.Achievment_BaboonUnlocked, Constants.Achievment_JhonsonUnlocked };
        // Matching the count ensures no unexpected achievement was reported.
        Assert.Equal(ids.Length, PlayGamesPlatform.Instance.Achievements.Count);
        Assert.All(ids, id => Assert.Equal(100, PlayGamesPlatform.Instance.Achievements[id]));
        Assert.Equal(4000, PlayGamesPlatform.Instance.Scores[Constants.LeaderBoard_Key]);

        games.SignOut();
        Assert.False(games.IsloggedIn());
    }

    [Fact]
    public void Analytics_InitScreensAndEvents_Reset()
    {
        var firebase = FirebaseManager.instance;
        // Manager initialisation has already logged the sign-up property before any call here.
        Assert.Contains("user sign_up_method=Google", FirebaseAnalytics.Logged);
        firebase.LogScreen("PauseMenu");
        firebase.LogScreen("Level3");
        firebase.AnalyticsProgress(40);
        firebase.AnalyticsScore();
        firebase.AnalyticsGroupJoin();
        firebase.AnalyticsLevelUp();
        // GetRange(Count - 6, 5) takes the five entries before the last one. With seven entries,
        // that is indices 1 to 5. The last entry is the level_up event checked next.
        Assert.Equal(new[] { "screen PauseMenu MenuScreen", "screen Level3 GamePlay", "event progress percent=40", "event post_score score=42", "event join_group group_id=spoon_welders" },
            FirebaseAnalytics.Logged.GetRange(FirebaseAnalytics.Logged.Count - 6, 5));
        Assert.StartsWith("event level_up level=5 character=mrspoon hit_accuracy=3.14", FirebaseAnalytics.Logged[^1]);

        firebase.ResetAnalyticsData();
        Assert.Empty(FirebaseAnalytics.Logged);
    }

    class Inbox : FirebaseManager
    {
        public string received;
        /// <summary>
        /// Overriding the handler captures each delivered message's text.
        /// </summary>
        public override void OnMessageReceived(object sender, MessageReceivedEventArgs e) => received = e.Message;
    }

    [Fact]
    public void Messaging_HandlersReceiveUntilDestroyed()
    {
        var inbox = Make<Inbox>();
        // One frame runs before delivery so the new component can set up its subscription.
        Host.Frame();
        FirebaseMessaging.Deliver("hello");
        Assert.Equal("hello", inbox.received);

        // After destruction and a frame, delivery no longer reaches the handler, so received stays
        // "hello".
        Object.Destroy(inbox.gameObject);
        Host.Frame();
        FirebaseMessaging.Deliver("again");
        Assert.Equal("hello", inbox.received);
    }
}
