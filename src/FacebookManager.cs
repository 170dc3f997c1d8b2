/*
 * Sets up the Facebook SDK and link sharing for a singleton that persists across scenes. Awake
 * initializes the SDK, or only logs app activation if it is already up, and the hide callback
 * freezes Time.timeScale while the game is hidden. ShareRequest shares directly when logged in and
 * otherwise logs in first; the login callback then calls ShareRequest again, so a successful login
 * leads straight into the share. A successful share pays a credit bonus when
 * PlayerPrefsManager.FacebookShareDone is set.
 */
using UnityEngine;
using Facebook.Unity;
using System.Collections.Generic;
using System;


public class FacebookManager : MonoBehaviour
{

    public static FacebookManager instance;

    void Awake()
    {
        DontDestroyOnLoad(this);
        if (instance == null)
        {
            instance = this;
        }

        if (!FB.IsInitialized)
        {
            FB.Init(InitCallback, OnHideUnity);
        }
        else
        {
            FB.ActivateApp();
        }
    }



    void InitCallback()
    {
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
        else
        {
            Debug.LogError("Failed to Initialize the Facebook SDK");
        }
    }

    void OnHideUnity(bool isGameShown)
    {
        if (!isGameShown)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    // Use this for initialization
    void Start()
    {

    }



    public void ShareRequest()
    {

        if (FB.IsLoggedIn)
        {
            // Shares the store page built from Application.identifier with a fixed title and
            // description; the outcome arrives in ShareCallback.
            FB.ShareLink(new System.Uri("https://play.google.com/store/apps/details?id=" + Application.identifier), "Stuntman Water Run", "World Best Water Game", callback: ShareCallback);
        }
        else
        {
            Login();
        }


    }

    private void Login()
    {
        var permission = new List<string>() { "public_profile", "email" };
        FB.LogInWithReadPermissions(permission, AuthCallback);
    }


    private void ShareCallback(IShareResult result)
    {
        // A cancelled share counts as a failure, so no bonus is paid for it.
        if (result.Cancelled || !System.String.IsNullOrEmpty(result.Error))
        {
            Debug.LogError("ShareLink Error: " + result.Error);
        }
        else
        {
            if (!System.String.IsNullOrEmpty(result.PostId))
            {
                Debug.LogError(result.PostId);

            }
            if (PlayerPrefsManager.FacebookShareDone == true)
            {
                PlayerPrefsManager.AddCredit(2000);
                InfoPopup.instance.ShowMessage("Bonus of 2000$ Recieved",1f,0.3f);
                // Clearing the flag after paying 2000 credits means later shares pay nothing until
                // the flag is set again.
                PlayerPrefsManager.FacebookShareDone = false;
            }
        }
    }
    private void AuthCallback(ILoginResult result)
    {
        if (FB.IsLoggedIn)
        {
            // Retries the share now that login has succeeded; a cancelled login ends the attempt
            // here.
            ShareRequest();

        }
        else
        {
            Debug.LogError("User cancelled login");
        }



    }
	
	    public bool IsloggedIn()
    {
        return FB.IsLoggedIn;
    }

    public void SignOut()
    {
    FB.LogOut();
    }

}
