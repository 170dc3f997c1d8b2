/*
 * Sets up Firebase analytics and cloud messaging for a singleton that persists across scenes, and
 * wraps analytics logging calls. Start asks Firebase to check and fix its dependencies. Only when
 * that check reports Available does the continuation configure analytics and attach the messaging
 * handlers. The handlers are virtual and empty so a subclass can react to messages and tokens, and
 * OnDestroy detaches them again.
 */
using System;
using Firebase;
using Firebase.Analytics;
using Firebase.Messaging;
using UnityEngine;

public class FirebaseManager : MonoBehaviour
{
    protected bool firebaseInitialized = false;
    DependencyStatus dependencyStatus = DependencyStatus.UnavailableOther;
	
	 public static FirebaseManager instance;

    void Awake()
    {

		if(instance == null)
    	{
      	instance = this;
    	}
	 }
    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(this);
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
           {
               // task.Result holds the outcome of the dependency check; any status other than
               // Available skips both initializers and only logs an error.
               dependencyStatus = task.Result;

               if (dependencyStatus == DependencyStatus.Available)
               {
                   InitializeFirebaseAnalytics();
                   InitializeFirebaseFCM();

               }
               else
               {
                   Debug.LogError(
                   "Could not resolve all Firebase dependencies: " + dependencyStatus);
               }
           });

    }


    void InitializeFirebaseAnalytics()
    {

        FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
        FirebaseAnalytics.SetUserProperty(
      FirebaseAnalytics.UserPropertySignUpMethod,
      "Google");
        // Sessions shorter than 10 seconds are not counted, and a session ends after 30 minutes of
        // inactivity.
        FirebaseAnalytics.SetMinimumSessionDuration(new TimeSpan(0, 0, 10));
        FirebaseAnalytics.SetSessionTimeoutDuration(new TimeSpan(0, 30, 0));
        firebaseInitialized = true;
    }

    void InitializeFirebaseFCM()

    {
        // Automatic token registration at startup is turned off before the handlers are attached
        // and notification permission is requested.
        FirebaseMessaging.TokenRegistrationOnInitEnabled = false;
        FirebaseMessaging.MessageReceived += OnMessageReceived;
        FirebaseMessaging.TokenReceived += OnTokenReceived;
        FirebaseMessaging.RequestPermissionAsync();

    }

    public virtual void OnMessageReceived(object sender, MessageReceivedEventArgs e)
    {

    }

    public virtual void OnTokenReceived(object sender, TokenReceivedEventArgs token)
    {


    }
    public void OnDestroy()
    {
        // The messaging events are static, so removing the handlers stops them from calling into
        // this destroyed object.
        FirebaseMessaging.MessageReceived -= OnMessageReceived;
        FirebaseMessaging.TokenReceived -= OnTokenReceived;
    }
    public void LogScreen(string screen)

    {
        // The match is case-sensitive. Any name containing Menu, such as LevelSelectionMenu or
        // MainMenu, is filed under the MenuScreen class; every other name goes under GamePlay.
        if (screen.Contains("Menu"))
        {
            FirebaseAnalytics.SetCurrentScreen(screen, "MenuScreen");
        }
        else
        {
            FirebaseAnalytics.SetCurrentScreen(screen, "GamePlay");
        }

    }

    public void AnalyticsProgress(int progress)
    {
        FirebaseAnalytics.LogEvent("progress", "percent", progress);
    }

    public void AnalyticsScore()
    {
        // Logs the constant score 42; the method takes no score argument.
        FirebaseAnalytics.LogEvent(
          FirebaseAnalytics.EventPostScore,
          FirebaseAnalytics.ParameterScore, 42);
    }

    public void AnalyticsGroupJoin()
    {
        FirebaseAnalytics.LogEvent(
          FirebaseAnalytics.EventJoinGroup,
          FirebaseAnalytics.ParameterGroupId, "spoon_welders");
    }

    public void AnalyticsLevelUp()
    {
        // Sends one level-up event with three fixed parameters, including a custom hit_accuracy
        // float.
        FirebaseAnalytics.LogEvent(
          FirebaseAnalytics.EventLevelUp,
          new Parameter[] {
    new Parameter(FirebaseAnalytics.ParameterLevel, 5),
    new Parameter(FirebaseAnalytics.ParameterCharacter, "mrspoon"),
    new Parameter("hit_accuracy", 3.14f)
          }
        );

    }

    public  void ResetAnalyticsData()
    {
        FirebaseAnalytics.ResetAnalyticsData();
    }

}
