using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's live state, shared by every scene; UserStandard and EventSpecial save and load it.
/// </summary>
public static class GameManager
{
    // Account
    public static int isLogin;
    public static string userId = string.Empty, userGGId = string.Empty, userFBId = string.Empty;
    public static string userName;
    public static int idAvatar;

    // Save data (UserStandard)
    public static int _collectFanpage, _collectGroup, countMonth;
    public static float key_sound = 1f, key_music = 1f;
    public static int Tutorial, key_UnlockMap;
    public static int key_dailyDungeon = 2, key_goldDungeon = 1, key_floorsTower = 1;
    public static ObscuredInt countList;
    public static int shareCollected;
    public static int totalCoin, totalGem, totalCoinChao, totalPointTeam, totalStone, totalEnergy, totalTicket,
        totalAncientToken, totalTicketRaid, totalBlackPearl, totalLeafSpecial;
    public static int levelTeam = 1, expTeam, key_stageEasy, key_stageHard, key_stageHell, maxHeroBattle, countStart, countDropItem;
    public static string languageSave;
    public static int idHrPVP, checkItemRefresh;
    public static int _saveDay, _saveLoginEvent;
    public static string _saveTime, _saveTimeItemShop;
    public static int timeCDEnergy, countOutputGame;
    public static List<int> _listLikeComment = new List<int>(), _listDislikeComment = new List<int>();
    /// <summary>
    /// Start empty rather than null, so Length and loops work before a save fills them.
    /// </summary>
    public static int[] _promoPack = new int[0], heroesBattle = new int[0], idMissionDaily = new int[0];
    /// <summary>
    /// Ten hero slots, matching expHero; only the first hero starts at level 1.
    /// </summary>
    public static ObscuredInt[] levelHero = { 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
    public static ObscuredInt[] expHero = new ObscuredInt[10], levelPet = new ObscuredInt[0];
    public static ObscuredInt[] levelTalentAtk = new ObscuredInt[0], levelTalentDef = new ObscuredInt[0], levelTalentSupport = new ObscuredInt[12];
    public static ObscuredInt[] BonusDailyRewards = new ObscuredInt[0], NumberMaterial = new ObscuredInt[85], key_worldBoss = new ObscuredInt[0];
    public static ObscuredInt[] MaterialUpgrade = new ObscuredInt[6], MaterialCondition = new ObscuredInt[2], MaterialFragment = new ObscuredInt[3];
    public static ObscuredInt[] key_starEasy = new ObscuredInt[0], key_starHard = new ObscuredInt[0], key_starHell = new ObscuredInt[0];
    public static ObscuredInt[] bonusEasy = new ObscuredInt[0], bonusHard = new ObscuredInt[0], bonusHell = new ObscuredInt[0];
    public static ObscuredInt[] countBonusStageEasy = new ObscuredInt[0], countBonusStageHard = new ObscuredInt[0], countBonusStageHell = new ObscuredInt[0];
    public static ObscuredInt[] BonusEvent = new ObscuredInt[0];
    public static string _saveDayMiniCard, _saveTimeMiniCard, _saveDayBigCard, _saveTimeBigCard;
    public static int _saveSupportStartGame;

    // Event (EventSpecial)
    public static ObscuredInt numberSnowman, pointEvent, ItemOpenInvenEvent;
    public static ObscuredInt[] numberItemEvent = new ObscuredInt[3];
    /// <summary>One login bonus slot a day: 0 not checked in, 1 checked in, 2 received.</summary>
    public static ObscuredInt[] BonusLoginEvent = new ObscuredInt[14];
    public static int[] limitBuyEvent = { 3, 3, 3, 3 };
    public static int[] litmitChangeEvent = new int[6];
    /// <summary>
    /// Each id indexes maxprogressEvent, so ids stay below its length of 5.
    /// </summary>
    public static int[] idMissionEvent = { 0, 1, 2, 3, 4 };
    /// <summary>Progress that finishes each event mission, by mission id.</summary>
    public static int[] maxprogressEvent = { 5, 10, 3, 20, 1 };

    // Play
    public static int totalSlotBag = 100;
    public static ObscuredInt key_EasyHardHelllOtherMode;
    public static ObscuredInt idWorldBoss;
    public static ChallengeDeadCity idDay;
    public static ObscuredInt indexMain;
    public static int indexLoading;
    public static List<GameObject> AllEnemies = new List<GameObject>();

    /// <summary>Shows the text in a popup under parent, which closes itself after two seconds.</summary>
    public static void ShowNotification(string text, Transform parent)
    {
        // Named so code can find open popups among the parent's children, as PrintNotices does.
        var popup = new GameObject("Notification");
        popup.transform.SetParent(parent, false);
        popup.AddComponent<Text>().text = text;
        // Destroyed two seconds on; destroying the parent first removes it sooner.
        Object.Destroy(popup, 2f);
    }

    /// <summary>Adds count[i] of the material id[i]; root is where the rewards were shown.</summary>
    public static void GetYourReward(int[] id, int[] count, Transform root)
    {
        // id and count are read in step: a count shorter than id throws, and each id must lie in
        // 0..84, NumberMaterial's range. Example: id {3}, count {5} adds 5 to material 3.
        for (int i = 0; i < id.Length; i++)
        {
            NumberMaterial[id[i]] += count[i];
        }
    }

    public static int[] ToIntArray(ObscuredInt[] array)
    {
        // Copies plain values into a new array; an empty input gives an empty array, a null one
        // throws.
        return array.Select(value => (int)value).ToArray();
    }
}
