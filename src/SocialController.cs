using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Facebook.Unity;
using Firebase;
using Firebase.Extensions;
using Firebase.Analytics;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

/// <summary>
/// Starts the Facebook, Play Games and Firebase services once when this object wakes.
/// </summary>
public class SocialController : MonoBehaviour
{
    /// <summary>
    /// Set only after Firebase dependencies resolve, which happens later and on a task
    /// continuation; other code should check it before logging analytics.
    /// </summary>
    public static bool firebaseInitialized = false;

    Firebase.DependencyStatus dependencyStatus = Firebase.DependencyStatus.UnavailableOther;

    void Awake()
    {
        if (!FB.IsInitialized)
        {
            // Initialize the Facebook SDK
            FB.Init(InitCallback, OnHideUnity);
        }
        else
        {
            // Already initialized, signal an app activation App Event
            FB.ActivateApp();
        }

        // Play Games must be given its configuration before Activate, which makes it the platform
        // behind Social.Active.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        
        // Activate the Play Games platform. This will make it the default
        // implementation of Social.Active
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();

        // ContinueWith may run the callback off Unity's main thread, so it only sets a flag and
        // logs, without touching scene objects.
        Firebase.FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
        {
            Firebase.DependencyStatus dependencyStatus = task.Result;
            if (dependencyStatus == Firebase.DependencyStatus.Available)
            {
                InitializeFirebase();
            }
            else
            {
                Debug.LogError(System.String.Format(
                  "Could not resolve all Firebase dependencies: {0}", dependencyStatus));
                // Firebase Unity SDK is not safe to use here.
            }
        });

    }

    void InitializeFirebase()
    {
        FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
        firebaseInitialized = true;
    }

    private void OnHideUnity(bool isGameShown)
    {
    }

    void InitCallback()
    {
        // The init callback runs even when initialization failed, so the state has to be checked
        // again before activating or logging events.
        if (FB.IsInitialized)
        {
            // Signal an app activation App Event
            FB.ActivateApp();
            // Continue with Facebook SDK
            FB.LogAppEvent(
                "Scene_Login"
            );
        }
        else
        {
            Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }


    // Update is called once per frame
    void Update()
    {

    }
}
