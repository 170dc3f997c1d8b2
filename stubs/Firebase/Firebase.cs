// Stand-in for Firebase (app, Analytics, Messaging): no Firebase here. Dependencies are always
// available; analytics keeps and logs what it is given; messaging delivers what the host sends.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase
{
    public enum DependencyStatus { Available, UnavailableOther }

    public static class FirebaseApp
    {
        public static DependencyTask CheckAndFixDependenciesAsync() => new DependencyTask();
    }

    // The check is done at once, so the continuation runs at once, on the caller's thread.
    public class DependencyTask
    {
        /// <summary>
        /// Always Available in this stub, unlike Firebase, whose check can report dependencies that
        /// are missing or could not be fixed.
        /// </summary>
        public DependencyStatus Result => DependencyStatus.Available;
        public void ContinueWith(Action<DependencyTask> continuation) => continuation(this);
    }
}

namespace Firebase.Analytics
{
    public class Parameter
    {
        internal readonly string text;
        public Parameter(string name, long value) { text = name + "=" + value; }
        public Parameter(string name, double value) { text = name + "=" + value; }
        public Parameter(string name, string value) { text = name + "=" + value; }
    }

    public static class FirebaseAnalytics
    {
        public const string UserPropertySignUpMethod = "sign_up_method";
        public const string EventPostScore = "post_score", ParameterScore = "score";
        public const string EventJoinGroup = "join_group", ParameterGroupId = "group_id";
        public const string EventLevelUp = "level_up", ParameterLevel = "level", ParameterCharacter = "character";

        /// <summary>What analytics was given, oldest first.</summary>
        public static readonly List<string> Logged = new List<string>();

        static void Keep(string entry)
        {
            Logged.Add(entry);
            Debug.Log("Analytics: " + entry);
        }

        public static void SetAnalyticsCollectionEnabled(bool enabled) => Keep("collection " + enabled);
        public static void SetUserProperty(string name, string property) => Keep("user " + name + "=" + property);
        public static void SetMinimumSessionDuration(TimeSpan timeSpan) => Keep("minimum session " + timeSpan);
        public static void SetSessionTimeoutDuration(TimeSpan timeSpan) => Keep("session timeout " + timeSpan);
        public static void SetCurrentScreen(string screenName, string screenClass) => Keep("screen " + screenName + " " + screenClass);
        public static void LogEvent(string name, string parameterName, long parameterValue) => LogEvent(name, new Parameter(parameterName, parameterValue));
        public static void LogEvent(string name, string parameterName, string parameterValue) => LogEvent(name, new Parameter(parameterName, parameterValue));
        public static void LogEvent(string name, params Parameter[] parameters) => Keep("event " + name + " " + string.Join(" ", parameters.Select(p => p.text)));
        /// <summary>
        /// In this stub this only empties Logged; Firebase's ResetAnalyticsData clears the app's
        /// analytics data on the device and resets its app instance id.
        /// </summary>
        public static void ResetAnalyticsData() => Logged.Clear();
    }
}

namespace Firebase.Messaging
{
    public class MessageReceivedEventArgs : EventArgs
    {
        public readonly string Message;
        public MessageReceivedEventArgs(string message) { Message = message; }
    }

    public class TokenReceivedEventArgs : EventArgs { }

    public static class FirebaseMessaging
    {
        public static bool TokenRegistrationOnInitEnabled { get; set; } = true;
        public static event EventHandler<MessageReceivedEventArgs> MessageReceived;
        public static event EventHandler<TokenReceivedEventArgs> TokenReceived;

        public static Task RequestPermissionAsync()
        {
            Debug.Log("Messaging permission granted");
            return Task.CompletedTask;
        }

        /// <summary>Host side: a message arrives.</summary>
        public static void Deliver(string message) => MessageReceived?.Invoke(null, new MessageReceivedEventArgs(message));

        internal static void Reset()
        {
            MessageReceived = null;
            TokenReceived = null;
            TokenRegistrationOnInitEnabled = true;
        }
    }
}
