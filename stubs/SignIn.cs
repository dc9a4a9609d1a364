// Stand-ins for the sign-in and analytics services: Facebook (Facebook.Unity), Google Play Games
// (GooglePlayGames, .BasicApi) and Firebase (Firebase, .Analytics, .Extensions). Sign-in succeeds only
// as an account that the host or a test hands in (FB.account, PlayGamesPlatform.account); with
// none it fails.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result);

    public interface ILoginResult
    {
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }
        public string UserId { get; internal set; }
    }

    public static class FB
    {
        /// <summary>The account that signs in, handed in by the host; null makes sign-in fail.</summary>
        public static string account;
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

        class LoginResult : ILoginResult
        {
        }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            IsInitialized = true;
            onInitComplete();
        }

        public static void ActivateApp() => Debug.Log("Facebook app activated");
        public static void LogAppEvent(string logEvent) => Debug.Log("Facebook app event " + logEvent);

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            AccessToken.CurrentAccessToken = account == null ? null : new AccessToken { UserId = account };
            callback(new LoginResult());
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        /// <summary>The account that signs in, handed in by the host; null makes sign-in fail.</summary>
        public static string account;
        public static bool DebugLogEnabled { get; set; }
        public static PlayGamesPlatform Instance { get; private set; }
        public ILocalUser localUser => this;
        public string id { get; private set; }

        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration) => Instance = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance ??= new PlayGamesPlatform();
            return Instance;
        }

        public void Authenticate(Action<bool> callback)
        {
            id = account;
            callback(account != null);
        }
    }
}

namespace Firebase
{
    public enum DependencyStatus { Available, UnavailableOther }

    public class FirebaseApp
    {
        /// <summary>The stand-in's dependencies are all here, so the check answers Available.</summary>
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync() => Task.FromResult(DependencyStatus.Available);
    }
}

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static bool collectionEnabled;
        public static void SetAnalyticsCollectionEnabled(bool enabled) => collectionEnabled = enabled;
    }
}

namespace Firebase.Extensions { }
