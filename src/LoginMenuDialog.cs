/*
 * Restores a server save after the player signs in through the platform Social API or Facebook.
 * Both sign-in paths end in UserLogin, which fetches the stored record by ID. A reply of "0" makes
 * CreateUser register the current local progress and then fetch again. A real record is cached and
 * fills a side-by-side local and server summary. Confirm later writes the cached record into the
 * static GameManager and DataController state and hands off to the login controller.
 * GameManager.isLogin (3 for the Social API, 2 for Facebook) decides which stored ID is reused.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DarkTonic.MasterAudio;
using DG.Tweening;
using Facebook.Unity;
using I2.Loc;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
public class LoginMenuDialog : MonoBehaviour {


    public LoginController _loginController;
    public Transform _loginScene;

    public GameObject Board;
    public GameObject _choiceDataServer;
    public GameObject _notiSave;
    public GameObject _confirmSave;

    public Text desNoticeLoadSave;
    public Text desRedNoticeLoadSave;
    public Text desConfirmLoadSave;
    public Text desRedConfirmLoadSave;
    public Text _desTypeNotice;
    public Text _titleChoiceData;
    public Text _txtBtnConFirmNotice;
    public Text _txtBtnConFirm;

    public Text _levelLocal;
    public Text _coinLocal;
    public Text _diamondLocal;
    public Text _nameLocal;

    public Text _levelServer;
    public Text _coinServer;
    public Text _diamondServer;
    public Text _nameServer;
    public Text _idServer;

    //Data
    public int typeAccount;
    public int typeSaveLoad;

    /// <summary>
    /// Both are filled only by a successful UserLogin, and Confirm refuses to apply anything while
    /// either is still null.
    /// </summary>
    private UserGetData userGetData;
    private UserStandard _userStandard;

    /// <summary>
    /// Two alternate buttons: every enable shows index 1 and hides index 0.
    /// </summary>
    public GameObject[] btnGG_GC;

    /// <summary>
    /// Resets the dialog on each activation, showing the choice panel and hiding both sub-panels,
    /// then scales it to 1. After CloseDialog the scale starts from 0.
    /// </summary>
    void OnEnable () {
        btnGG_GC[1].SetActive (true);
        btnGG_GC[0].SetActive (false);
        typeSaveLoad = 1;
        _choiceDataServer.SetActive (true);
        _notiSave.SetActive (false);
        _confirmSave.SetActive (false);
        _titleChoiceData.text = ScriptLocalization.Get ("UIText/txt_Dialog_TilteLoadGame");
        transform.DOScale (1f, .5f).SetEase (Ease.OutBack);
    }

    /// <summary>
    /// Skips authentication when isLogin is 3 and both IDs are non-empty. Otherwise a successful
    /// Authenticate stores the local user ID as both userGGId and userId, sets isLogin to 3, and
    /// then fetches.
    /// </summary>
    public void ClickChoiceGoogleLoad () {
        typeAccount = 1;
        if (GameManager.isLogin == 3 && GameManager.userGGId != string.Empty && GameManager.userId != string.Empty) {
            StartCoroutine (UserLogin (GameManager.userGGId));
        } else {
            Social.localUser.Authenticate ((bool success) => {
                if (success) {
                    GameManager.userGGId = Social.localUser.id;
                    GameManager.isLogin = 3;
                    GameManager.userId = GameManager.userGGId;
                    Debug.Log ("Login with Google" + GameManager.userGGId);
                    StartCoroutine (UserLogin (GameManager.userGGId));
                } else {
                    GameManager.ShowNotification ("Login Failed! Please check your connection and try again!", transform);
                }
            });
        }

    }

    /// <summary>
    /// Same pattern as the Social API path, but keyed on isLogin 2 and userFBId. A fresh login
    /// requests the three listed read permissions and continues in AuthCallback.
    /// </summary>
    public void ClickChoiceFacebookLoad () {
        typeAccount = 0;
        Debug.Log (GameManager.isLogin + " va " + GameManager.userFBId);
        if (GameManager.isLogin == 2 && GameManager.userFBId != string.Empty && GameManager.userId != string.Empty) {
            StartCoroutine (UserLogin (GameManager.userFBId));
        } else {
            FB.LogInWithReadPermissions (new List<string> () { "public_profile", "email", "user_friends" }, AuthCallback);
        }
    }

    /// <summary>
    /// Success is judged by FB.IsLoggedIn rather than by the result object. The current access
    /// token's user ID becomes both userFBId and userId, with isLogin set to 2.
    /// </summary>
    void AuthCallback (ILoginResult result) {
        if (FB.IsLoggedIn) {
            AccessToken aToken = AccessToken.CurrentAccessToken;
            GameManager.userFBId = aToken.UserId;
            Debug.Log ("Login with Facebook" + GameManager.userFBId);
            GameManager.isLogin = 2;
            GameManager.userId = GameManager.userFBId;
            StartCoroutine (UserLogin (GameManager.userFBId));
        } else {
            GameManager.ShowNotification ("Login Failed! Please check your connection and try again!", transform);
        }

    }

    /// <summary>
    /// Opens the final confirmation on top of the notice panel, which stays active, and refreshes
    /// its localized texts each time.
    /// </summary>
    public void ConfirmNotice () {
        _confirmSave.SetActive (true);
        _txtBtnConFirm.text = ScriptLocalization.Get ("UIText/txt_Dialog_btnLoad");
        desConfirmLoadSave.text = ScriptLocalization.Get ("UIText/txt_Dialog_comfirmLoadServer");
        desRedConfirmLoadSave.text = ScriptLocalization.Get ("UIText/txt_Dialog_notificationLoadServer");
    }

    public void CloseNoticeDialog () {
        _notiSave.SetActive (false);
    }

    public void CloseConfirmDialog () {
        _confirmSave.SetActive (false);
    }

    public void CloseChoiceDialog () {
        _choiceDataServer.SetActive (false);
    }

    /// <summary>
    /// Deactivation waits for the shrink tween to finish, so the object is left at scale 0 for the
    /// next OnEnable.
    /// </summary>
    public void CloseDialog () {
        MasterAudio.PlaySound ("UISFX", 1f, null, 0f, "closeDialog");
        transform.DOScale (0f, .5f).SetEase (Ease.OutBack).OnComplete (() => {
            gameObject.SetActive (false);
        });
    }

    /// <summary>
    /// Overwrites local progress with the cached server record. Without both cached objects it only
    /// shows a network notice. The success notice appears before parsing begins, and the loading
    /// overlay is destroyed only after every list has been replaced.
    /// </summary>
    public void Confirm () {
        if (userGetData != null && _userStandard != null) {

            var loading = Instantiate (Resources.Load ("Loading")) as GameObject;
            loading.transform.SetParent (transform);
            loading.transform.localPosition = Vector3.zero;
            loading.transform.localScale = Vector3.one;

            GameManager.ShowNotification (ScriptLocalization.Get ("Notification/loadDataServerSuccess"), _loginScene.transform);

            // The standard block goes through UserStandard.ParseUserData. The event block is still
            // a JSON string at this point, so it is parsed first.
            UserStandard.ParseUserData (_userStandard);
            EventSpecial.ParseEventData (JsonUtility.FromJson<EventSpecial> (userGetData.eventSpecial));

            GameManager.userName = userGetData.userName;

            // Each blob is tested for the "currentCryptoKey" text as a format marker. With the
            // marker, the JSON is read directly as the game type. Without it, the JSON is read as
            // the Obs type and converted with CreateList.
            if (userGetData.itemBags.Contains ("currentCryptoKey")) {
                DataController.ItemBags = JsonHelper.FromJson<ItemController> (userGetData.itemBags).ToList ();
            } else {
                var itemBagsGetSer = JsonHelper.FromJson<ItemControllerObs> (userGetData.itemBags).ToList ();
                DataController.ItemBags = ItemController.CreateList (itemBagsGetSer);
            }

            if (userGetData.heroInfo.Contains ("currentCryptoKey")) {
                DataController.ListHeroInfo = JsonHelper.FromJson<HeroInfo> (userGetData.heroInfo).ToList ();
                Debug.Log (DataController.ListHeroInfo.Count);
                Debug.Log (DataController.ListHeroInfo[0].id);
            } else {
                var heroInfoGetSer = JsonHelper.FromJson<HeroInfoObs> (userGetData.heroInfo).ToList ();
                DataController.ListHeroInfo = HeroInfo.CreateList (heroInfoGetSer);
            }

            if (userGetData.missionSystem.Contains ("currentCryptoKey")) {
                DataController.ListMissionSystem = JsonHelper.FromJson<MissionMain> (userGetData.missionSystem).ToList ();
            } else {
                var missionSyGetSer = JsonHelper.FromJson<MissionMainObs> (userGetData.missionSystem).ToList ();
                DataController.ListMissionSystem = MissionMain.CreateList (missionSyGetSer);
            }

            if (userGetData.missionDaily.Contains ("currentCryptoKey")) {
                DataController.ListMissionDaily = JsonHelper.FromJson<MissionMain> (userGetData.missionDaily).ToList ();
            } else {
                var missionSyGetSer = JsonHelper.FromJson<MissionMainObs> (userGetData.missionDaily).ToList ();
                DataController.ListMissionDaily = MissionMain.CreateList (missionSyGetSer);
            }

            if (userGetData.listMissionEvent.Contains ("currentCryptoKey")) {
                DataController.ListMissionEvent = JsonHelper.FromJson<MissionMain> (userGetData.listMissionEvent).ToList ();
            } else {
                var missionSyGetSer = JsonHelper.FromJson<MissionMainObs> (userGetData.listMissionEvent).ToList ();
                DataController.ListMissionEvent = MissionMain.CreateList (missionSyGetSer);
            }

            // Item refresh data also needs more than 12 occurrences of the marker. With 12 or
            // fewer, the Obs parse is used even if the marker is present.
            if (userGetData.itemRefresh.Contains ("currentCryptoKey") && WordCount (userGetData.itemRefresh, "currentCryptoKey") > 12) {
                DataController.ListItemRefresh = JsonHelper.FromJson<ItemsRefresh> (userGetData.itemRefresh).ToList ();
            } else {
                var itemReSer = JsonHelper.FromJson<ItemsRefreshObs> (userGetData.itemRefresh).ToList ();
                DataController.ListItemRefresh = ItemsRefresh.CreateList (itemReSer);
            }

            // The new-monster list has a single format and is always read as a plain int array.
            DataController.ListNewMonster = JsonHelper.FromJson<int> (userGetData.newMonster).ToList ();
            Destroy (loading);
            // Clears the mail list and sets the isLogin pref to 1 before OnClickStart moves on.
            SystemMailController.listMail.Clear ();
            PlayerPrefs.SetInt ("isLogin", 1);
            _loginController.OnClickStart ();
        } else {
            GameManager.ShowNotification (ScriptLocalization.Get ("Notification/networkProblems"), transform);
        }

    }

    /// <summary>
    /// Counts non-overlapping occurrences by how much the string shrinks once they are removed. For
    /// example, a 40-character s containing a 16-character word twice shrinks to 8, and (40-8)/16 =
    /// 2. An empty word makes Replace throw.
    /// </summary>
    public static int WordCount (string s, string word) {
        return (s.Length - s.Replace (word, string.Empty).Length) / word.Length;
    }

    /// <summary>
    /// Sends a GET for userID and branches on the reply. A transport error or a body containing
    /// "error at" shows a notice. "0" means no record exists, so the current local data is
    /// serialized and passed to CreateUser. Any other body is taken as the saved record. An empty
    /// ID exits before the loading overlay is created.
    /// </summary>
    IEnumerator UserLogin (string userID) {
        if (userID == string.Empty) {
            GameManager.ShowNotification (ScriptLocalization.Get ("Notification/networkProblems"), transform);
            yield break;
        }

        var loading = Instantiate (Resources.Load ("Loading")) as GameObject;
        loading.transform.SetParent (transform);
        loading.transform.localPosition = Vector3.zero;
        loading.transform.localScale = Vector3.one;

        string uploadUrl = "http://savegame.example/SaveDataUser.php?GetUserData&userID=" + userID;

        WWW w = new WWW (uploadUrl);

        yield return w;

        if (w.error != null) {
            Debug.Log ("Error" + w.error.ToString ());
            GameManager.ShowNotification (ScriptLocalization.Get ("Notification/networkProblems"), transform);
        } else if (w.text == "0") {
            // Registers the local progress as the new server record, reusing the current userName
            // and leaving email empty.
            StartCoroutine (CreateUser (
                GameManager.userId, GameManager.userName, string.Empty, Application.platform.ToString (), Application.version,
                JsonUtility.ToJson (UserStandard.CreateUserInfo ()),
                JsonHelper.ToJson (ItemController.CreateList (DataController.ItemBags).ToArray (), true),
                JsonHelper.ToJson (HeroInfo.CreateList (DataController.ListHeroInfo).ToArray (), true),
                JsonHelper.ToJson (MissionMain.CreateList (DataController.ListMissionSystem).ToArray (), true),
                JsonHelper.ToJson (MissionMain.CreateList (DataController.ListMissionDaily).ToArray (), true),
                JsonHelper.ToJson (ItemsRefresh.CreateList (DataController.ListItemRefresh).ToArray (), true),
                JsonHelper.ToJson (DataController.ListNewMonster.ToArray (), true),
                JsonHelper.ToJson (MissionMain.CreateList (DataController.ListMissionEvent).ToArray (), true),
                JsonUtility.ToJson (EventSpecial.CreateDataEvent ())
            ));
        } else if (w.text.Contains ("error at")) {
            Debug.Log ("Login Failed" + w.text);
            GameManager.ShowNotification (ScriptLocalization.Get ("Notification/networkProblems"), transform);
        } else {
            // standardData is a JSON string nested inside the record, so it needs a second parse.
            userGetData = JsonUtility.FromJson<UserGetData> (w.text);
            _userStandard = JsonUtility.FromJson<UserStandard> (userGetData.standardData);

            _notiSave.SetActive (true);
            desNoticeLoadSave.text = ScriptLocalization.Get ("UIText/txt_Dialog_desConfirmLoad");

            _txtBtnConFirmNotice.text = ScriptLocalization.Get ("UIText/txt_Dialog_btnLoad");
            // The left column shows current local values and the right column shows the fetched
            // ones, so the player can compare them before confirming.
            _levelLocal.text = "Lv:" + GameManager.levelTeam;
            _coinLocal.text = GameManager.totalCoin + string.Empty;
            _diamondLocal.text = GameManager.totalGem + string.Empty;
            _nameLocal.text = GameManager.userName + string.Empty;

            _levelServer.text = "Lv:" + _userStandard.levelTeam;
            _coinServer.text = _userStandard.totalCoin + string.Empty;
            _diamondServer.text = _userStandard.totalGem + string.Empty;
            _nameServer.text = userGetData.userName + string.Empty;
            _idServer.text = "ID: " + userGetData.userID + string.Empty;
        }
        // Reached after every branch of the request, so the overlay is removed on both failure and
        // success.
        Destroy (loading);
    }

    /// <summary>
    /// Posts the registration form. When isLogin matches a stored non-empty ID, that ID replaces
    /// the userID argument and is written back to GameManager.userId. A reply of "1" restarts
    /// UserLogin for the same account so the new record gets loaded. If neither isLogin case
    /// matches, nothing follows the success reply.
    /// </summary>
    IEnumerator CreateUser (string userID, string userName, string email, string platform, string version, string standardData,
        string itemBags, string heroInfo, string missionSystem, string missionDaily, string itemRefresh,
        string newMonster, string listMissionEvent, string eventSpecial) {
        if (GameManager.isLogin == 3 && GameManager.userGGId != string.Empty) {
            userID = GameManager.userGGId;
            GameManager.userId = userID;
        } else if (GameManager.isLogin == 2 && GameManager.userFBId != string.Empty) {
            userID = GameManager.userFBId;
            GameManager.userId = userID;
        }

        var loading = Instantiate (Resources.Load ("Loading")) as GameObject;
        loading.transform.SetParent (transform);
        loading.transform.localPosition = Vector3.zero;
        loading.transform.localScale = Vector3.one;

        WWWForm form = new WWWForm ();
        // The empty RegisterNewUser field tells the endpoint which action to take, just as the
        // GetUserData query does in UserLogin.
        form.AddField ("RegisterNewUser", string.Empty);
        form.AddField ("userID", userID);
        form.AddField ("userName", userName);
        form.AddField ("email", email);
        form.AddField ("platform", platform);
        form.AddField ("version", version);
        form.AddField ("standardData", standardData);
        form.AddField ("itemBags", itemBags);
        form.AddField ("heroInfo", heroInfo);
        form.AddField ("missionSystem", missionSystem);
        form.AddField ("missionDaily", missionDaily);
        form.AddField ("itemRefresh", itemRefresh);
        form.AddField ("listMissionEvent", listMissionEvent);
        form.AddField ("newMonster", newMonster);
        form.AddField ("eventSpecial", eventSpecial);

        string uploadUrl = "http://savegame.example/SaveDataUser.php";

        WWW w = new WWW (uploadUrl, form);

        yield return w;

        if (w.error != null) {
            Debug.Log ("Error" + w.error.ToString ());
            GameManager.ShowNotification (ScriptLocalization.Get ("Notification/networkProblems"), transform);
        } else if (w.text == "1") {
            if (GameManager.isLogin == 3 && GameManager.userGGId != string.Empty) {
                StartCoroutine (UserLogin (GameManager.userGGId));
            } else if (GameManager.isLogin == 2 && GameManager.userFBId != string.Empty) {
                StartCoroutine (UserLogin (GameManager.userFBId));
            }
        } else {
            Debug.Log ("Error" + w.text.ToString ());
            GameManager.ShowNotification (ScriptLocalization.Get ("Notification/networkProblems"), transform);
        }

        Destroy (loading);
    }
}
