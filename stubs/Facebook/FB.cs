// Stand-in for the Facebook SDK (Facebook.Unity): no Facebook here. Init and log-in succeed, and a
// share calls back as done: not cancelled, no error, no post id. The game is told to hide while
// the log-in or share dialog is open, and to show again before the result calls back.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        bool Cancelled { get; }
        string Error { get; }
    }

    public interface ILoginResult : IResult { }

    public interface IShareResult : IResult
    {
        string PostId { get; }
    }

    class Result : ILoginResult, IShareResult
    {
        public bool Cancelled => false;
        public string Error => null;
        public string PostId => null;
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get; private set; }
        static HideUnityDelegate hideUnity;

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null)
        {
            IsInitialized = true;
            hideUnity = onHideUnity;
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() => Debug.Log("Facebook app activated");

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            Dialog(() =>
            {
                IsLoggedIn = true;
                Debug.Log("Facebook logged in with " + string.Join(", ", permissions ?? new string[0]));
            });
            callback?.Invoke(new Result());
        }

        public static void ShareLink(Uri contentURL, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
        {
            Dialog(() => Debug.Log("Facebook shared " + contentURL + " (" + contentTitle + ")"));
            callback?.Invoke(new Result());
        }

        public static void LogOut() => IsLoggedIn = false;

        static void Dialog(Action shown)
        {
            hideUnity?.Invoke(false);
            shown();
            hideUnity?.Invoke(true);
        }

        internal static void Reset()
        {
            IsInitialized = IsLoggedIn = false;
            hideUnity = null;
        }
    }
}
