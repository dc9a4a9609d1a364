/*
 * Packs the player's saved progress, currencies, settings and per-hero arrays into one
 * serializable object and unpacks it again. CreateUserInfo reads the static fields of GameManager,
 * plus the cheat value of DetectedCheatController, at call time and passes them positionally to
 * the constructor; ParseUserData writes a loaded instance back into the same statics. On the way
 * back, four scalars are applied only when nonzero, and each array is applied only when present
 * and then merged by FixArrayIntServer, which keeps the loaded entries and fills any missing tail
 * from the current in-memory array.
 */
using System.Linq;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

[System.Serializable]
public class UserStandard
{
    /// <summary>
    /// Copied from and back to DetectedCheatController rather than GameManager, and restored on
    /// load without any check.
    /// </summary>
    public int _cheatData;
    /// <summary>
    /// This field, the next one, countMonth and avatarID are the only scalars ParseUserData skips
    /// when they are zero, so a zero here keeps the current GameManager value.
    /// </summary>
    public int _collectFanpage;
    public int _collectGroup;
    public int countMonth;
    /// <summary>
    /// These initializers are overwritten by the constructor, the class's only one, so they take
    /// effect only if a deserializer builds the object without calling it.
    /// </summary>
    public int avatarID, key_dailyDungeon = 2, key_goldDungeon = 1, key_floorsTower = 1;
    /// <summary>
    /// Stored as a float, unlike the integer settings around it, and copied back without a range
    /// check.
    /// </summary>
    public float key_sound;
    public float key_music;
    public int Tutorial;
    public int key_UnlockMap;

    public int countList;
    public int shareCollected;

    public int totalCoin;
    public int totalGem;
    public int totalCoinChao;
    public int totalPointTeam;
    public int totalStone;
    public int totalEnergy;
    public int totalTicket;
    public int totalAncientToken;
    public int totalTicketRaid;
    public int totalBlackPearl;
    public int totalLeafSpecial;

    public int levelTeam, expTeam, key_stageEasy, key_stageHard, key_stageHell, maxHeroBattle,
                countStart, countDropItem;

    /// <summary>
    /// Saved as an array, while the GameManager side is converted with ToArray on save and rebuilt
    /// with ToList on load.
    /// </summary>
    public int[] _listLikeComment;

    public int[] _listDislikeComment;

    public string languageSave;

    public int idHrPVP;

    public int checkItemRefresh;
    /// <summary>
    /// This array, heroesBattle and idMissionDaily are passed from GameManager without conversion,
    /// unlike the arrays declared below, which go through GameManager.ToIntArray.
    /// </summary>
    public int[] _promoPack;

    public int _saveDay, _saveLoginEvent;
    public string _saveTime, _saveTimeItemShop;

    public int timeCDEnergy;
    public int countOutputGame;
    public int[] heroesBattle;
    public int[] idMissionDaily;

    //set level
    public int[] expHero, levelHero, levelPet;
    /// <summary>
    /// These and the other int arrays from expHero onward are converted with GameManager.ToIntArray
    /// when saved and return through FixArrayIntServer, whose overload follows the element type of
    /// the matching GameManager array.
    /// </summary>
    public int[] levelTalentAtk, levelTalentDef, levelTalentSupport;
    public int[] BonusDailyRewards;
    public int[] NumberMaterial, key_worldBoss, MaterialUpgrade, MaterialCondition, MaterialFragment;
    public int[] key_starEasy, key_starHard, key_starHell, bonusEasy, bonusHard, bonusHell,
                countBonusStageEasy, countBonusStageHard, countBonusStageHell,BonusEvent;

    /// <summary>
    /// Strings are copied as they are in both directions; a null here becomes null in GameManager.
    /// </summary>
    public string _saveDayMiniCard, _saveTimeMiniCard, _saveDayBigCard, _saveTimeBigCard;
    public int _saveSupportStartGame;
	/// <summary>
	/// Assigns each argument to the field of the same name and does nothing else. Because almost
	/// every parameter is an int, int[] or string, swapping two arguments of the same type in
	/// CreateUserInfo still compiles, so the argument order there must match this list exactly.
	/// </summary>
	public UserStandard(int _cheatData, int _collectFanpage, int _collectGroup, int countMonth, int avatarID, float key_sound, float key_music, int Tutorial, int key_UnlockMap, int key_dailyDungeon, int key_goldDungeon, int key_floorsTower, int countList, int shareCollected, int totalCoin, int totalGem, int totalCoinChao, int totalPointTeam, int totalStone, int totalEnergy, int totalTicket, int totalAncientToken, int totalTicketRaid, int totalBlackPearl, int totalLeafSpecial, int levelTeam, int expTeam, int key_stageEasy, int key_stageHard, int key_stageHell, int maxHeroBattle, int countStart, int countDropItem, string languageSave, int idHrPVP, int checkItemRefresh, int _saveDay, int _saveLoginEvent, string _saveTime, string _saveTimeItemShop, int timeCDEnergy, int countOutputGame, int[] _listLikeComment, int[] _listDislikeComment, int[] _promoPack, int[] heroesBattle, int[] idMissionDaily, int[] expHero, int[] levelHero, int[] levelPet, int[] levelTalentAtk, int[] levelTalentDef, int[] levelTalentSupport, int[] BonusDailyRewards, int[] NumberMaterial, int[] key_worldBoss, int[] MaterialUpgrade, int[] MaterialCondition, int[] MaterialFragment, int[] key_starEasy, int[] key_starHard, int[] key_starHell, int[] bonusEasy, int[] bonusHard, int[] bonusHell, int[] countBonusStageEasy, int[] countBonusStageHard, int[] countBonusStageHell,int[] BonusEvent, string _saveDayMiniCard, string _saveTimeMiniCard, string _saveDayBigCard, string _saveTimeBigCard, int _saveSupportStartGame)
    {
		this._cheatData = _cheatData;
		this._collectFanpage = _collectFanpage;
		this._collectGroup = _collectGroup;
		this.countMonth = countMonth;
		this.avatarID = avatarID;
		this.key_sound = key_sound;
		this.key_music = key_music;
		this.Tutorial = Tutorial;
		this.key_UnlockMap = key_UnlockMap;
		this.key_dailyDungeon = key_dailyDungeon;
		this.key_goldDungeon = key_goldDungeon;
		this.key_floorsTower = key_floorsTower;
		this.countList = countList;
		this.shareCollected = shareCollected;
		this.totalCoin = totalCoin;
		this.totalGem = totalGem;
		this.totalCoinChao = totalCoinChao;
		this.totalPointTeam = totalPointTeam;
		this.totalStone = totalStone;
		this.totalEnergy = totalEnergy;
		this.totalTicket = totalTicket;
		this.totalAncientToken = totalAncientToken;
		this.totalTicketRaid = totalTicketRaid;
		this.totalBlackPearl = totalBlackPearl;
		this.totalLeafSpecial = totalLeafSpecial;
		this.levelTeam = levelTeam;
		this.expTeam = expTeam;
		this.key_stageEasy = key_stageEasy;
		this.key_stageHard = key_stageHard;
		this.key_stageHell = key_stageHell;
		this.maxHeroBattle = maxHeroBattle;
		this.countStart = countStart;
		this.countDropItem = countDropItem;
		this.languageSave = languageSave;
		this.idHrPVP = idHrPVP;
		this.checkItemRefresh = checkItemRefresh;
		this._saveDay = _saveDay;
		this._saveLoginEvent = _saveLoginEvent;
		this._saveTime = _saveTime;
		this._saveTimeItemShop = _saveTimeItemShop;
		this.timeCDEnergy = timeCDEnergy;
		this.countOutputGame = countOutputGame;
		this._listLikeComment = _listLikeComment;
		this._listDislikeComment = _listDislikeComment;
		this._promoPack = _promoPack;
		this.heroesBattle = heroesBattle;
		this.idMissionDaily = idMissionDaily;
		this.expHero = expHero;
		this.levelHero = levelHero;
		this.levelPet = levelPet;
		this.levelTalentAtk = levelTalentAtk;
		this.levelTalentDef = levelTalentDef;
		this.levelTalentSupport = levelTalentSupport;
		this.BonusDailyRewards = BonusDailyRewards;
		this.NumberMaterial = NumberMaterial;
		this.key_worldBoss = key_worldBoss;
		this.MaterialUpgrade = MaterialUpgrade;
		this.MaterialCondition = MaterialCondition;
		this.MaterialFragment = MaterialFragment;
		this.key_starEasy = key_starEasy;
		this.key_starHard = key_starHard;
		this.key_starHell = key_starHell;
		this.bonusEasy = bonusEasy;
		this.bonusHard = bonusHard;
		this.bonusHell = bonusHell;
		this.countBonusStageEasy = countBonusStageEasy;
		this.countBonusStageHard = countBonusStageHard;
		this.countBonusStageHell = countBonusStageHell;
		this.BonusEvent = BonusEvent;
		this._saveDayMiniCard = _saveDayMiniCard;
		this._saveTimeMiniCard = _saveTimeMiniCard;
		this._saveDayBigCard = _saveDayBigCard;
		this._saveTimeBigCard = _saveTimeBigCard;
		this._saveSupportStartGame = _saveSupportStartGame;
    }

    /// <summary>
    /// Takes a snapshot of the current GameManager state; nothing is validated or changed.
    /// </summary>
    public static UserStandard CreateUserInfo()
    {
        // Arguments are matched by position, not by name: each line must sit at the same place as
        // its parameter, for example GameManager.idAvatar fills avatarID.
        UserStandard _userInfo = new UserStandard
                (
                DetectedCheatController._cheatData,
                GameManager._collectFanpage,
                GameManager._collectGroup,
                GameManager.countMonth,
                GameManager.idAvatar,
                GameManager.key_sound,
                GameManager.key_music,
                GameManager.Tutorial,
                GameManager.key_UnlockMap,
                GameManager.key_dailyDungeon,
                GameManager.key_goldDungeon,
                GameManager.key_floorsTower,
                GameManager.countList,
                GameManager.shareCollected,
                GameManager.totalCoin,
                GameManager.totalGem,
                GameManager.totalCoinChao,
                GameManager.totalPointTeam,
                GameManager.totalStone,
                GameManager.totalEnergy,
                GameManager.totalTicket,
                GameManager.totalAncientToken,
                GameManager.totalTicketRaid,
                GameManager.totalBlackPearl,
                GameManager.totalLeafSpecial,
                GameManager.levelTeam,
                GameManager.expTeam,
                GameManager.key_stageEasy,
                GameManager.key_stageHard,
                GameManager.key_stageHell,
                GameManager.maxHeroBattle,
                GameManager.countStart,
                GameManager.countDropItem,
                GameManager.languageSave,
                GameManager.idHrPVP,
                GameManager.checkItemRefresh,
                GameManager._saveDay,
                GameManager._saveLoginEvent,
                GameManager._saveTime,
                GameManager._saveTimeItemShop,
                GameManager.timeCDEnergy,
                GameManager.countOutputGame,
                GameManager._listLikeComment.ToArray(),
                GameManager._listDislikeComment.ToArray(),
                GameManager._promoPack,
                GameManager.heroesBattle,
                GameManager.idMissionDaily,
                GameManager.ToIntArray(GameManager.expHero),
                GameManager.ToIntArray(GameManager.levelHero),
                GameManager.ToIntArray(GameManager.levelPet),
                GameManager.ToIntArray(GameManager.levelTalentAtk),
                GameManager.ToIntArray(GameManager.levelTalentDef),
                GameManager.ToIntArray(GameManager.levelTalentSupport),
                GameManager.ToIntArray(GameManager.BonusDailyRewards),
                GameManager.ToIntArray(GameManager.NumberMaterial),
                GameManager.ToIntArray(GameManager.key_worldBoss),
                GameManager.ToIntArray(GameManager.MaterialUpgrade),
                GameManager.ToIntArray(GameManager.MaterialCondition),
                GameManager.ToIntArray(GameManager.MaterialFragment),
                GameManager.ToIntArray(GameManager.key_starEasy),
                GameManager.ToIntArray(GameManager.key_starHard),
                GameManager.ToIntArray(GameManager.key_starHell),
                GameManager.ToIntArray(GameManager.bonusEasy),
                GameManager.ToIntArray(GameManager.bonusHard),
                GameManager.ToIntArray(GameManager.bonusHell),
                GameManager.ToIntArray(GameManager.countBonusStageEasy),
                GameManager.ToIntArray(GameManager.countBonusStageHard),
                GameManager.ToIntArray(GameManager.countBonusStageHell),
                GameManager.ToIntArray(GameManager.BonusEvent),
                GameManager._saveDayMiniCard,
                GameManager._saveTimeMiniCard,
                GameManager._saveDayBigCard,
                GameManager._saveTimeBigCard,
                GameManager._saveSupportStartGame
                );
        // Scalars were copied into int, float and string fields, so later changes to those
        // GameManager values do not reach this object.
        return _userInfo;
    }

    /// <summary>
    /// The argument must not be null, because the first statement reads a field from it. Values go
    /// straight into GameManager with no range checks, so whatever the loaded data holds becomes
    /// live state.
    /// </summary>
    public static void ParseUserData(UserStandard _userInfo)
    {
        // Restored first and without a zero check, unlike the four fields that follow.
        DetectedCheatController._cheatData = _userInfo._cheatData;

        // A loaded zero counts as absent: for example a loaded avatarID of 0 leaves
        // GameManager.idAvatar as it was, while 5 replaces it.
        if (_userInfo._collectFanpage != 0)
        {
            GameManager._collectFanpage = _userInfo._collectFanpage;
        }
        if (_userInfo._collectGroup != 0)
        {
            GameManager._collectGroup = _userInfo._collectGroup;
        }
        if (_userInfo.countMonth != 0)
        {
            GameManager.countMonth = _userInfo.countMonth;
        }
        if (_userInfo.avatarID != 0)
        {
            GameManager.idAvatar = _userInfo.avatarID;
        }
		// From here every scalar and string is copied unconditionally, so a zero or null in the
		// loaded data overwrites the current value.
		GameManager.key_sound = _userInfo.key_sound;
		GameManager.key_music = _userInfo.key_music;
        GameManager.Tutorial = _userInfo.Tutorial;
        GameManager.key_UnlockMap = _userInfo.key_UnlockMap;

        GameManager.key_dailyDungeon = _userInfo.key_dailyDungeon;
        GameManager.key_goldDungeon = _userInfo.key_goldDungeon;
        GameManager.key_floorsTower = _userInfo.key_floorsTower;
        GameManager.countList = _userInfo.countList;
        GameManager.shareCollected = _userInfo.shareCollected;

        GameManager.totalCoin = _userInfo.totalCoin;
        GameManager.totalGem = _userInfo.totalGem;
        GameManager.totalCoinChao = _userInfo.totalCoinChao;
        GameManager.totalPointTeam = _userInfo.totalPointTeam;
        GameManager.totalStone = _userInfo.totalStone;
        GameManager.totalEnergy = _userInfo.totalEnergy;
        GameManager.totalTicket = _userInfo.totalTicket;
        GameManager.totalAncientToken = _userInfo.totalAncientToken;
        GameManager.totalTicketRaid = _userInfo.totalTicketRaid;
        GameManager.totalBlackPearl = _userInfo.totalBlackPearl;
        GameManager.totalLeafSpecial = _userInfo.totalLeafSpecial;
        GameManager.levelTeam = _userInfo.levelTeam;
        GameManager.expTeam = _userInfo.expTeam;
        GameManager.key_stageEasy = _userInfo.key_stageEasy;
        GameManager.key_stageHard = _userInfo.key_stageHard;
        GameManager.key_stageHell = _userInfo.key_stageHell;
        GameManager.maxHeroBattle = _userInfo.maxHeroBattle;
        GameManager.countStart = _userInfo.countStart;
        GameManager.countDropItem = _userInfo.countDropItem;
        GameManager.languageSave = _userInfo.languageSave;
        GameManager.idHrPVP = _userInfo.idHrPVP;
        GameManager.checkItemRefresh = _userInfo.checkItemRefresh;
        GameManager._saveDay = _userInfo._saveDay;
        GameManager._saveLoginEvent = _userInfo._saveLoginEvent;
        GameManager._saveTime = _userInfo._saveTime;
        GameManager._saveTimeItemShop = _userInfo._saveTimeItemShop;
        GameManager._saveDayMiniCard = _userInfo._saveDayMiniCard;
        GameManager._saveTimeMiniCard = _userInfo._saveTimeMiniCard;
        GameManager._saveDayBigCard = _userInfo._saveDayBigCard;
        GameManager._saveTimeBigCard = _userInfo._saveTimeBigCard;
        GameManager._saveSupportStartGame = _userInfo._saveSupportStartGame;
        GameManager.timeCDEnergy = _userInfo.timeCDEnergy;
        GameManager.countOutputGame = _userInfo.countOutputGame;

        //Data phai Parse rieng
        if (_userInfo._listLikeComment != null)
        {
            // A null saved list is skipped; otherwise the current list must be non-null for
            // ToArray, and the merged array is turned back into a list.
            GameManager._listLikeComment = FixArrayIntServer(_userInfo._listLikeComment, GameManager._listLikeComment.ToArray()).ToList();
        }

        if (_userInfo._listDislikeComment != null)
        {
            GameManager._listDislikeComment = FixArrayIntServer(_userInfo._listDislikeComment, GameManager._listDislikeComment.ToArray()).ToList();
        }

        // Each array below follows the same rule: a null loaded array keeps the current one, and a
        // present one is merged so its entries win while any extra trailing entries of the current
        // array survive.
        if (_userInfo._promoPack != null)
        {
            GameManager._promoPack = FixArrayIntServer(_userInfo._promoPack, GameManager._promoPack);
        }

        if (_userInfo.heroesBattle != null)
        {
            GameManager.heroesBattle = FixArrayIntServer(_userInfo.heroesBattle, GameManager.heroesBattle);
        }

        if(_userInfo.idMissionDaily != null)
        {
            GameManager.idMissionDaily = FixArrayIntServer(_userInfo.idMissionDaily, GameManager.idMissionDaily);
        }

        // From here on the overload picked depends on the GameManager array type, so the loaded
        // ints can end up wrapped as ObscuredInt values.
        if (_userInfo.expHero != null)
        {
            GameManager.expHero = FixArrayIntServer(_userInfo.expHero, GameManager.expHero);
        }

        if (_userInfo.levelHero != null)
        {
            GameManager.levelHero = FixArrayIntServer(_userInfo.levelHero, GameManager.levelHero);
        }

        if (_userInfo.levelPet != null)
        {
            GameManager.levelPet = FixArrayIntServer(_userInfo.levelPet, GameManager.levelPet);
        }

        if (_userInfo.levelTalentAtk != null)
        {
            GameManager.levelTalentAtk = FixArrayIntServer(_userInfo.levelTalentAtk, GameManager.levelTalentAtk);
        }

        if (_userInfo.levelTalentDef != null)
        {
            GameManager.levelTalentDef = FixArrayIntServer(_userInfo.levelTalentDef, GameManager.levelTalentDef);
        }

        if (_userInfo.levelTalentSupport != null)
        {
            GameManager.levelTalentSupport = FixArrayIntServer(_userInfo.levelTalentSupport, GameManager.levelTalentSupport);
        }

        if (_userInfo.BonusDailyRewards != null)
        {
            GameManager.BonusDailyRewards = FixArrayIntServer(_userInfo.BonusDailyRewards, GameManager.BonusDailyRewards);
        }

        if (_userInfo.NumberMaterial != null)
        {
            GameManager.NumberMaterial = FixArrayIntServer(_userInfo.NumberMaterial, GameManager.NumberMaterial);
        }

        if (_userInfo.key_worldBoss != null)
        {
            GameManager.key_worldBoss = FixArrayIntServer(_userInfo.key_worldBoss, GameManager.key_worldBoss);
        }

        if (_userInfo.MaterialUpgrade != null)
        {
            GameManager.MaterialUpgrade = FixArrayIntServer(_userInfo.MaterialUpgrade, GameManager.MaterialUpgrade);
        }

        if (_userInfo.MaterialCondition != null)
        {
            GameManager.MaterialCondition = FixArrayIntServer(_userInfo.MaterialCondition, GameManager.MaterialCondition);
        }

        if (_userInfo.MaterialFragment != null)
        {
            GameManager.MaterialFragment = FixArrayIntServer(_userInfo.MaterialFragment, GameManager.MaterialFragment);
        }

        // For example, a loaded key_starEasy of [3,2] against a current [0,0,1,1] gives [3,2,1,1].
        if (_userInfo.key_starEasy != null)
        {
            GameManager.key_starEasy = FixArrayIntServer(_userInfo.key_starEasy, GameManager.key_starEasy);
        }

        if (_userInfo.key_starHard != null)
        {
            GameManager.key_starHard = FixArrayIntServer(_userInfo.key_starHard, GameManager.key_starHard);
        }

        if (_userInfo.key_starHell != null)
        {
            GameManager.key_starHell = FixArrayIntServer(_userInfo.key_starHell, GameManager.key_starHell);
        }

        if (_userInfo.bonusEasy != null)
        {
            GameManager.bonusEasy = FixArrayIntServer(_userInfo.bonusEasy, GameManager.bonusEasy);
        }

        if (_userInfo.bonusHard != null)
        {
            GameManager.bonusHard = FixArrayIntServer(_userInfo.bonusHard, GameManager.bonusHard);
        }

        if (_userInfo.bonusHell != null)
        {
            GameManager.bonusHell = FixArrayIntServer(_userInfo.bonusHell, GameManager.bonusHell);
        }

        if (_userInfo.countBonusStageEasy != null)
        {
            GameManager.countBonusStageEasy = FixArrayIntServer(_userInfo.countBonusStageEasy, GameManager.countBonusStageEasy);
        }

        if (_userInfo.countBonusStageHard != null)
        {
            GameManager.countBonusStageHard = FixArrayIntServer(_userInfo.countBonusStageHard, GameManager.countBonusStageHard);
        }

        if (_userInfo.countBonusStageHell != null)
        {
            GameManager.countBonusStageHell = FixArrayIntServer(_userInfo.countBonusStageHell, GameManager.countBonusStageHell);
        }

        // BonusEvent is the last array handled; a new array field needs its own null check and
        // merge here, as well as a matching place in the constructor and in CreateUserInfo.
        if (_userInfo.BonusEvent != null)
        {
            GameManager.BonusEvent = FixArrayIntServer(_userInfo.BonusEvent, GameManager.BonusEvent);
        }
    }

    /// <summary>
    /// Returns a new array whose length is the larger of the two inputs: positions covered by
    /// arrayServer take its values, and the rest come from arraySource. For [5,7] against [1,2,3,4]
    /// the result is [5,7,3,4]; for [5,7,9] against [1,2] it is [5,7,9], so a longer loaded array
    /// is never cut. Neither argument may be null, since ToList throws on a null source and Length
    /// is read from arraySource.
    /// </summary>
    public static int[] FixArrayIntServer(int[] arrayServer, int[] arraySource)
    {
        // ToList copies the elements, so the returned array is never arrayServer itself.
        List<int> list = arrayServer.ToList();
        if (arraySource.Length > list.Count)
        {
            // Starting at list.Count copies only the indexes that arrayServer lacks; the guard
            // above skips this when arraySource is not longer.
            for (int i = list.Count; i < arraySource.Length; i++)
            {
                list.Add(arraySource[i]);
            }
        }
        return list.ToArray();
    }

    /// <summary>
    /// Performs the same merge as the int overload, but the result holds ObscuredInt values: each
    /// loaded int is converted on Add through ObscuredInt's implicit conversion from int, and the
    /// tail is taken from arraySource as ObscuredInt values.
    /// </summary>
    public static ObscuredInt[] FixArrayIntServer(int[] arrayServer, ObscuredInt[] arraySource)
    {
        List<ObscuredInt> list = new List<ObscuredInt>();
        for (int i = 0; i < arrayServer.Length; i++)
        {
            list.Add(arrayServer[i]);
        }


        // For example, 3 loaded values against a 5-element source append source[3] and source[4].
        if (arraySource.Length > list.Count)
        {
            for (int i = list.Count; i < arraySource.Length; i++)
            {
                list.Add(arraySource[i]);
            }
        }
        // Returns a new array, so the caller's assignment replaces the GameManager reference
        // rather than editing the old array.
        return list.ToArray();
    }
}
