/*
 * Exercises cloud save loading through the login dialog against a local save server, which every
 * HttpClient reaches through a shared proxy. Each Google or Facebook test sets an account, builds
 * the dialog, clicks a load choice and runs one second so the request completes. It checks the
 * server values the dialog shows, then checks that Confirm replaced GameManager and DataController
 * state and switched to the Loading scene. Failure cases read the notices added as "Notification"
 * children, and the last tests call the merge and parse helpers directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using CodeStage.AntiCheat.ObscuredTypes;
using Facebook.Unity;
using GooglePlayGames;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CloudLoadTests : SceneTest, IDisposable
{
    /// <summary>
    /// Field initializers run in textual order, so Port exists before the server starts on it and
    /// before the proxy address is built from it; the static constructor runs after all three.
    /// </summary>
    static readonly int Port = FreePort();
    static readonly HttpListener Server = SaveServer.Start(Port);
    // The game's one HttpClient asks this proxy on each request, so a test may point it elsewhere.
    static readonly WebProxy Proxy = new WebProxy("http://127.0.0.1:" + Port);
    /// <summary>
    /// With the default proxy set, requests to any host, including savegame.example below, go to
    /// the local server.
    /// </summary>
    static CloudLoadTests() => HttpClient.DefaultProxy = Proxy;
    /// <summary>
    /// xUnit disposes each test's instance, so a signed-in account does not carry into the next
    /// test.
    /// </summary>
    public void Dispose()
    {
        PlayGamesPlatform.account = FB.account = null;
    }

    /// <summary>
    /// Binding port 0 makes the OS pick a free loopback port, which is read back and released for
    /// the caller to use.
    /// </summary>
    static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static string Network => ScriptLocalization.Get("Notification/networkProblems");
    const string Failed = "Login Failed! Please check your connection and try again!";

    /// <summary>
    /// Registers a Loading prefab for the scene switch after Confirm, activates Play Games, wires
    /// the dialog to its controller and root, and runs 0.1 s so it starts up.
    /// </summary>
    LoginMenuDialog Dialog()
    {
        Host.Prefabs["Loading"] = Host.Asset(new GameObject("Loading"));
        PlayGamesPlatform.Activate();
        Transform root = Root();
        var dialog = Add<LoginMenuDialog>(root);
        dialog._loginController = Add<LoginController>(root);
        dialog._loginScene = root;
        Host.Wire(dialog, 2);
        root.gameObject.SetActive(true);
        Host.Run(0.1f);
        return dialog;
    }

    /// <summary>
    /// Texts of the dialog's children named Notification, in child order.
    /// </summary>
    static string[] Notices(Component dialog) => Enumerable.Range(0, dialog.transform.childCount)
        .Select(i => dialog.transform.GetChild(i).gameObject).Where(go => go.name == "Notification")
        .Select(go => go.GetComponent<Text>().text).ToArray();

    [Fact]
    public void NewGoogleAccountIsRegisteredAndLoadedBack()
    {
        // The state set here is what the dialog later shows for G-new, so the record loaded back
        // was built from it.
        PlayGamesPlatform.account = "G-new";
        GameManager.userName = "Guardian";
        GameManager.totalCoin = 1500;
        GameManager.totalGem = 20;
        GameManager.levelTeam = 7;
        GameManager._saveTime = "14/12/2026 10:00";
        GameManager._saveTimeItemShop = "14/12/2026 11:00";
        GameManager.numberSnowman = 3;
        GameManager.BonusLoginEvent[0] = 2;
        DataController.ItemBags.Add(new ItemController { id = 5, nameImage = "sword" });
        DataController.ListHeroInfo[1].pointLevel = 4;
        DataController.ListMissionSystem.Add(new MissionMain { idMission = 2, progress = 6 });
        DataController.ListNewMonster.Add(500);
        PlayerPrefs.SetInt("isLogin", 0);
        var dialog = Dialog();

        dialog.ClickChoiceGoogleLoad();
        Host.Run(1f);
        Assert.True(dialog._notiSave.activeSelf);
        Assert.Equal("Lv:7", dialog._levelServer.text);
        Assert.Equal("1500", dialog._coinServer.text);
        Assert.Equal("20", dialog._diamondServer.text);
        Assert.Equal("Guardian", dialog._nameServer.text);
        Assert.Equal("ID: G-new", dialog._idServer.text);

        // ResetGame wipes local state and a stale mail is added, so every value asserted after
        // Confirm must come from the loaded save, and the load must empty the mail list.
        ResetGame();
        SystemMailController.listMail.Add("old mail");
        dialog.Confirm();

        Assert.Equal(1500, GameManager.totalCoin);
        Assert.Equal(20, GameManager.totalGem);
        Assert.Equal(7, GameManager.levelTeam);
        Assert.Equal("Guardian", GameManager.userName);
        Assert.Equal(("14/12/2026 10:00", "14/12/2026 11:00"), (GameManager._saveTime, GameManager._saveTimeItemShop));
        Assert.Equal(3, (int)GameManager.numberSnowman);
        Assert.Equal(new[] { 2, 1, 0 }, GameManager.ToIntArray(GameManager.BonusLoginEvent).Take(3));
        Assert.Equal("sword", DataController.ItemBags.Single().nameImage);
        Assert.Equal(4, (int)DataController.ListHeroInfo[1].pointLevel);
        Assert.Equal(6, (int)DataController.ListMissionSystem.Single().progress);
        Assert.Equal(5, DataController.ListMissionEvent.Count);
        Assert.Equal(new[] { 500 }, DataController.ListNewMonster);
        Assert.Empty(SystemMailController.listMail);
        Assert.Equal(1, PlayerPrefs.GetInt("isLogin"));
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public async System.Threading.Tasks.Task ObscuredSaveLoadsThroughFacebook()
    {
        // totalCoin is 300 when CreateUserInfo snapshots it into standardData and is zeroed
        // afterwards, so a 300 after Confirm can only come from the server.
        GameManager.totalCoin = 300;
        var record = new Dictionary<string, string>
        {
            ["RegisterNewUser"] = "", ["userID"] = "F-old", ["userName"] = "Old",
            ["standardData"] = JsonUtility.ToJson(UserStandard.CreateUserInfo()),
            ["itemBags"] = JsonHelper.ToJson(new[] { new ItemController { id = 9, nameImage = "axe" } }, true),
            ["heroInfo"] = JsonHelper.ToJson(new[] { new HeroInfo { id = 3, soul = 12 } }, true),
            ["missionSystem"] = JsonHelper.ToJson(new[] { new MissionMain { idMission = 1, progress = 4 } }, true),
            ["missionDaily"] = JsonHelper.ToJson(new[] { new MissionMain { idMission = 2, starMission = 1 } }, true),
            ["listMissionEvent"] = JsonHelper.ToJson(new[] { new MissionMain { idMission = 4, progress = 1 } }, true),
            ["itemRefresh"] = JsonHelper.ToJson(new[] { new ItemsRefreshObs(), new ItemsRefreshObs() }, true),
            ["newMonster"] = JsonHelper.ToJson(new[] { 501 }, true),
            // a snapshot from before the login event: no BonusLoginEvent
            ["eventSpecial"] = "{\"numberSnowman\":{\"currentCryptoKey\":0,\"value\":7}}",
        };
        // Posting straight to the save endpoint stores the record for F-old on the local server
        // through the proxy, which answers 1.
        var answer = await new HttpClient().PostAsync("http://savegame.example/SaveDataUser.php", new FormUrlEncodedContent(record));
        Assert.Equal("1", await answer.Content.ReadAsStringAsync());
        GameManager.totalCoin = 0;
        // With no BonusLoginEvent in eventSpecial, this local 2 is what is still there after the
        // load.
        GameManager.BonusLoginEvent[0] = 2;
        FB.account = "F-old";
        var dialog = Dialog();

        dialog.ClickChoiceFacebookLoad();
        Host.Run(1f);
        Assert.Equal("ID: F-old", dialog._idServer.text);
        Assert.Equal("300", dialog._coinServer.text);
        dialog.Confirm();

        Assert.Equal(300, GameManager.totalCoin);
        Assert.Equal("Old", GameManager.userName);
        Assert.Equal(7, (int)GameManager.numberSnowman);
        Assert.Equal(new[] { 2, 1 }, GameManager.ToIntArray(GameManager.BonusLoginEvent).Take(2));
        Assert.Equal("axe", DataController.ItemBags.Single().nameImage);
        Assert.Equal(12, (int)DataController.ListHeroInfo.Single().soul);
        Assert.Equal(4, (int)DataController.ListMissionSystem.Single().progress);
        Assert.Equal(1, (int)DataController.ListMissionDaily.Single().starMission);
        Assert.Equal(4, (int)DataController.ListMissionEvent.Single().idMission);
        Assert.Equal(2, DataController.ListItemRefresh.Count);
        Assert.Equal(new[] { 501 }, DataController.ListNewMonster);
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void NothingLoadedFailedSignInAndEmptyIdShowTheirNotice()
    {
        // Four failures in a row are recorded. Confirm with nothing loaded and an empty Google id
        // both give the network notice, while null Google and Facebook accounts give the sign-in
        // failure. None of them leaves the Test scene or opens the save prompt.
        var dialog = Dialog();
        dialog.Confirm();
        PlayGamesPlatform.account = null;
        dialog.ClickChoiceGoogleLoad();
        FB.account = null;
        dialog.ClickChoiceFacebookLoad();
        PlayGamesPlatform.account = "";
        dialog.ClickChoiceGoogleLoad();
        Host.Run(1f);

        Assert.Equal(new[] { Network, Failed, Failed, Network }, Notices(dialog));
        Assert.Equal("Test", SceneManager.GetActiveScene().name);
        Assert.False(dialog._notiSave.activeSelf);
    }

    [Fact]
    public void ServerErrorShowsNoticeAndUnreachableServerLogsIt()
    {
        // A one-shot server on a second port answers the first request with "error at query" and
        // closes the connection; pointing the shared proxy at it sends the dialog's load there.
        int port = FreePort();
        var failing = new HttpListener();
        failing.Prefixes.Add("http://*:" + port + "/");
        failing.Start();
        failing.GetContextAsync().ContinueWith(t =>
        {
            HttpListenerResponse response = t.Result.Response;
            response.KeepAlive = false;
            response.OutputStream.Write(Encoding.UTF8.GetBytes("error at query"));
            response.Close();
        });
        PlayGamesPlatform.account = "G-err";
        var dialog = Dialog();
        Proxy.Address = new Uri("http://127.0.0.1:" + port);
        try
        {
            dialog.ClickChoiceGoogleLoad();
            Host.Run(1f);
            Assert.Equal(new[] { Network }, Notices(dialog));

            // Once that server is stopped, the next load cannot connect and an Error line is
            // logged; the log is cleared first so only this attempt's lines count.
            failing.Stop();
            Debug.Messages.Clear();
            dialog.ClickChoiceGoogleLoad();
            Host.Run(1f);
        }
        finally { Proxy.Address = new Uri("http://127.0.0.1:" + Port); }
        Assert.Contains(Debug.Messages, line => line.StartsWith("Error"));
        Assert.False(dialog._notiSave.activeSelf);
    }

    [Fact]
    public void FixArrayIntServerKeepsSavedEntriesAndFillsOnlyPastTheirEnd()
    {
        // Saved entries win index by index and the default fills only past their end: [5, 6] over
        // [1, 2, 3, 4] gives [5, 6, 3, 4], a longer save is kept whole, and the ObscuredInt
        // overload behaves the same.
        Assert.Equal(new[] { 5, 6, 3, 4 }, UserStandard.FixArrayIntServer(new[] { 5, 6 }, new[] { 1, 2, 3, 4 }));
        Assert.Equal(new[] { 5, 6, 7 }, UserStandard.FixArrayIntServer(new[] { 5, 6, 7 }, new[] { 1 }));
        Assert.Equal(new[] { 5, 2 }, GameManager.ToIntArray(UserStandard.FixArrayIntServer(new[] { 5 }, new ObscuredInt[] { 1, 2 })));
    }

    [Fact]
    public void ParseUserDataLeavesZeroGuardedValuesWhenTheSaveHoldsZero()
    {
        // A fresh CreateUserInfo holds zero for the guarded fields, so the globals set to 1 to 4
        // keep their values, while totalCoin, which has no such guard, becomes 0.
        UserStandard save = UserStandard.CreateUserInfo();
        save.levelHero = new[] { 4 };
        GameManager._collectFanpage = 1;
        GameManager._collectGroup = 2;
        GameManager.countMonth = 3;
        GameManager.idAvatar = 4;
        GameManager.totalCoin = 9;
        // levelHero merges like FixArrayIntServer: the single saved 4 replaces index 0 and the
        // later indices keep their current values, including the 8 at index 9.
        GameManager.levelHero[9] = 8;
        UserStandard.ParseUserData(save);

        Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { GameManager._collectFanpage, GameManager._collectGroup, GameManager.countMonth, GameManager.idAvatar });
        Assert.Equal(0, GameManager.totalCoin);
        Assert.Equal(new[] { 4, 0, 0, 0, 0, 0, 0, 0, 0, 8 }, GameManager.ToIntArray(GameManager.levelHero));
    }

    [Fact]
    public void ParseEventDataWithNullChangesNothing()
    {
        GameManager.numberSnowman = 5;
        GameManager.pointEvent = 6;
        ObscuredInt[] items = GameManager.numberItemEvent, bonus = GameManager.BonusLoginEvent;
        // EventSpecial.ParseEventData is looked up by name and invoked statically with one null
        // argument; Assert.Same then checks that both arrays are the same instances, not just
        // equal.
        typeof(GameManager).Assembly.GetType("EventSpecial").GetMethod("ParseEventData").Invoke(null, new object[] { null });

        Assert.Equal(5, (int)GameManager.numberSnowman);
        Assert.Equal(6, (int)GameManager.pointEvent);
        Assert.Same(items, GameManager.numberItemEvent);
        Assert.Same(bonus, GameManager.BonusLoginEvent);
    }
}
