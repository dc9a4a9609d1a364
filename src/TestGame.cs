/*
 * Test setup, active only when isTest is set. Start overwrites static GameManager and
 * DataController progress with fixed values: a Facebook-style login, tutorial and stage progress,
 * team level, tokens, minimum hero levels, souls, and large material stocks. AddItemToList rolls
 * stats for an item and appends the result to both the bag and the drop-show list.
 */
using UnityEngine;

public class TestGame : MonoBehaviour {

    [SerializeField]
    string _userName;
    public static bool isLocalTest = false;
    public bool isTest;
    private int type;
    private int heroId;
    private int levelID;
    public SetDataItemsInGame _SetIt;

    void Start () {
        if (isTest) {
            // A user ID containing "Test_" is kept. Any other ID is replaced by a fixed value that
            // is mirrored into userFBId, and isLogin 2 marks the account as the Facebook path.
            if (!GameManager.userId.Contains ("Test_")) {
                GameManager.userId = "1000000000000001";
                GameManager.userFBId = GameManager.userId;
            }
            GameManager.isLogin = 2;

            if (_userName != null && _userName != string.Empty) {
                GameManager.userName = _userName;
            }

            GameManager.Tutorial = 25;
            GameManager._saveSupportStartGame = 2;
            GameManager.key_stageEasy = 5;
            GameManager.levelTeam = 45;
            GameManager.totalPointTeam = 44;
            GameManager.totalAncientToken = 29999;

            for (int i = 0; i < GameManager.levelHero.Length; i++) {
                // Only raises levels: heroes already above 36 keep theirs.
                if (GameManager.levelHero[i] <= 36) {
                    GameManager.levelHero[i] = 36;
                }
            }

            for (int i = 0; i < GameManager.NumberMaterial.Length; i++) {
                // Fills indices 0-31 and 80-84, 37 slots in all.
                if (i < 32 || (i >= 80 && i < 85)) {
                    GameManager.NumberMaterial[i] = 2000;
                }
            }

            for (int i = 0; i < GameManager.MaterialFragment.Length; i++) {
                GameManager.MaterialFragment[i] = 4000;
            }

            // Looks heroes up by loop index, so IDs must run from 0 to Count-1.
            for (int i = 0; i < DataController.ListHeroInfo.Count; i++) {
                HeroInfo heroInfo = DataController.GetHeroByID (i);
                heroInfo.soul = 200;
                heroInfo.pointLevel = 36;
            }

            for (int i = 0; i < 2; i++) {
                GameManager.MaterialCondition[i] = 200;
            }

            for (int i = 0; i < 6; i++) {
                GameManager.MaterialUpgrade[i] = 1000;
            }
        }
    }

    /// <summary>
    /// RandomStatItem must run first, because the _SetIt stat fields it fills are read straight
    /// into Create. The current countList and bag count are passed in, and countList is then
    /// incremented so the next call passes a new value.
    /// </summary>
    public void AddItemToList (ItemController itemGet) {
        _SetIt.RandomStatItem (itemGet);
        type = itemGet.type;
        heroId = itemGet.heroID;
        levelID = itemGet.levelID;
        
        ItemController item = ItemController.Create (
        (int) GameManager.countList, type, levelID, 2, heroId, 15, 1, -1,
        DataController.ItemBags.Count,
        itemGet.nameImage, _SetIt.HP, _SetIt.ATK, _SetIt.Armor, _SetIt.AntiMagic,
        _SetIt.Speed, _SetIt.AtkSpeed, _SetIt.Dodge, _SetIt.Crit, _SetIt.CritDamage,
        _SetIt.subHP, _SetIt.subATK, _SetIt.subArmor, _SetIt.subAntiMagic, _SetIt.subSpeed,
        _SetIt.subAtkSpeed, _SetIt.subDodge, _SetIt.subCrit, "0", "0", "0", "0", "0", "0", "0", "0",
        itemGet.priceUp,
        itemGet.priceUpGem,
        (int) itemGet.priceSell,
        _SetIt.idSubStat,
        _SetIt.idSubStat2,
        _SetIt.idSpecial,
        _SetIt.percentSpecial,
        "0",
        "0",
        0, 0f, 0, 0
        );

        DataController.ItemBags.Add (item);
        DataController.ItemDropShow.Add (item);
        GameManager.countList++;
    }
}
