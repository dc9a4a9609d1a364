// The login scene, set up as the engine would: cloud load through Google Play as the account named on
// the command line, against the save server that http_proxy points at.
using System;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static T Add<T>(Transform parent) where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }

    static void PrintNotices(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject child = parent.GetChild(i).gameObject;
            if (child.name == "Notification") Console.WriteLine("Notice: " + child.GetComponent<Text>().text);
        }
    }

    static void Main(string[] args)
    {
        // The first argument names the account; with no arguments the account is null.
        PlayGamesPlatform.account = args.Length > 0 ? args[0] : null;
        // Taken out of the scene's objects so LoadScene keeps it, and registered under the
        // Resources path Loading.
        Host.Prefabs["Loading"] = Host.Asset(new GameObject("Loading"));
        GameManager.userName = "Guardian";
        GameManager.totalCoin = 1500;
        GameManager.totalGem = 20;

        Transform scene = new GameObject("LoginScene").transform;
        // Kept inactive until the dialog's references are set, so Awake and OnEnable run only at
        // SetActive(true) below.
        scene.gameObject.SetActive(false);
        Add<SocialController>(scene);
        Add<AdsVideoController>(scene);
        LoginMenuDialog dialog = Add<LoginMenuDialog>(scene);
        Host.Wire(dialog, 2);
        dialog._loginController = Add<LoginController>(scene);
        dialog._loginScene = scene;
        scene.gameObject.SetActive(true);
        Host.Run(1f);

        dialog.ClickChoiceGoogleLoad();
        Host.Run(1f);
        // Notices close two seconds after they open, so they are read after only a one-second run.
        PrintNotices(dialog.transform);
        Console.WriteLine($"Local:  {dialog._levelLocal.text} coin {dialog._coinLocal.text} gem {dialog._diamondLocal.text} name {dialog._nameLocal.text}");
        Console.WriteLine($"Server: {dialog._levelServer.text} coin {dialog._coinServer.text} gem {dialog._diamondServer.text} name {dialog._nameServer.text} {dialog._idServer.text}");

        dialog.Confirm();
        PrintNotices(dialog.transform);
        Console.WriteLine($"Loaded: coin {GameManager.totalCoin} gem {GameManager.totalGem} level {GameManager.levelTeam} heroes {DataController.ListHeroInfo.Count}");
        Console.WriteLine("Next scene: " + SceneManager.GetActiveScene().name);
    }
}
