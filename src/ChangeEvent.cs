/*
 * Runs the snowman exchange, where each of six rows trades GameManager.numberSnowman for a reward,
 * up to a per-row cap. SetBtn turns the used counts in GameManager.litmitChangeEvent into
 * remaining-use labels and button states. OnclickChange spends snowmen, grants the row's reward
 * and raises its used count, while Update shows the snowman total every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Framework.UI;
using I2.Loc;
using Hellmade.Sound;
using DarkTonic.MasterAudio;
public class ChangeEvent : MonoBehaviour
{
    public DailyRewards _dailyReward;
    public Text _textNumberSnow;
    public Text[] _textLitmit;
    public Button[] _buttonReceive;
    /// <summary>
    /// Per-row caps, indexed like the buttons and litmitChangeEvent: rows 0 to 2 allow 30
    /// exchanges, row 3 allows 7, row 4 allows two and row 5 allows one.
    /// </summary>
    int[] numberLimitEvent = { 30, 30, 30, 7, 2, 1 };

    void Start()
    {
        SetBtn();
    }

    void SetBtn()
    {
        for (int i = 0; i < _buttonReceive.Length; i++)
        {
            // Remaining uses are the cap minus the used count. For example, row 3 with 2 used
            // shows 5 followed by the localized times text.
            _textLitmit[i].text = (numberLimitEvent[i] - GameManager.litmitChangeEvent[i]) + " " + ScriptLocalization.Get("UIText/txt_AUI_Time");
            Image _img = _buttonReceive[i].GetComponent<Image>();
            // A row at or above its cap gets a non-interactable button with the gray material, and
            // any other row gets the default material back by setting null.
            if (GameManager.litmitChangeEvent[i] >= numberLimitEvent[i])
            {
                _buttonReceive[i].interactable = false;
                _img.material = _dailyReward._Gray;
            }
            else
            {
                _buttonReceive[i].interactable = true;
                _img.material = null;
            }
        }
    }

    void Update()
    {
        _textNumberSnow.text = GameManager.numberSnowman.ToString();
    }

    public void OnclickChange(int id)
    {
        // Costs per row are 4 snowmen for one each of MaterialUpgrade 3, 4 or 5, 40 for one
        // MaterialCondition[1], 70 to open a chest prefab with idChest 7 parented under
        // DailyRewards, and 300 for the Rainier reward. A case changes state only after
        // checkNumberSnowman has deducted the cost.
        switch (id)
        {
            case 0:
                if (checkNumberSnowman(4))
                {
                    GameManager.MaterialUpgrade[3]++;
                    GameManager.litmitChangeEvent[id]++;
                    _dailyReward.ShowNotificeReward((int)IndexMaterialUp.MaterialSorindviol, 1);
                }
                break;
            case 1:
                if (checkNumberSnowman(4))
                {
                    GameManager.MaterialUpgrade[4]++;
                    GameManager.litmitChangeEvent[id]++;
                    _dailyReward.ShowNotificeReward((int)IndexMaterialUp.MaterialGoblinPack, 1);
                }
                break;
            case 2:
                if (checkNumberSnowman(4))
                {

                    GameManager.MaterialUpgrade[5]++;
                    GameManager.litmitChangeEvent[id]++;
                    _dailyReward.ShowNotificeReward((int)IndexMaterialUp.MaterialAlioth, 1);
                }
                break;
            case 3:
                if (checkNumberSnowman(40))
                {
                    GameManager.MaterialCondition[1]++;
                    GameManager.litmitChangeEvent[id]++;
                    _dailyReward.ShowNotificeReward((int)IndexMaterialCondition.TrialTickets, 1);
                }
                break;
            case 4:
                if (checkNumberSnowman(70))
                {
                    GameManager.litmitChangeEvent[id]++;
                    GameObject go = Instantiate(Resources.Load("SelectMap/OpenChest")) as GameObject;
                    OpenChest openChest = go.GetComponent<OpenChest>();
                    openChest.idChest = 7;
                    openChest.numberBuy = 1;
                    _dailyReward.SetChild(go);
                }
                break;
            case 5:
                if (checkNumberSnowman(300))
                {
                    GameManager.litmitChangeEvent[id]++;
                    HeroInfo hero = DataController.GetHeroByID((int)HeroID.Rainier);
                    // A hero not yet owned (level zero or below) is unlocked at level 1 and
                    // quality 1, plus a pointLevel bonus of 2, 3 or 5 when levelTalentSupport[11]
                    // is 1, 2 or 3. An owned hero gets 3 soul instead.
                    if (GameManager.levelHero[(int)HeroID.Rainier] <= 0)
                    {
                        GameManager.levelHero[(int)HeroID.Rainier] = 1;
                        hero.quality = 1;
                        if (GameManager.levelTalentSupport[11] > 0)
                        {
                            switch (GameManager.levelTalentSupport[11])
                            {
                                case 1:
                                    hero.pointLevel += 2;
                                    break;
                                case 2:
                                    hero.pointLevel += 3;
                                    break;
                                case 3:
                                    hero.pointLevel += 5;
                                    break;
                            }

                        }
                    }
                    else
                    {
                        hero.soul += 3;
                    }
                    _dailyReward.ShowNotificeReward((int)IndexSupHero.Rainier, 1);
                }
                break;
        }
        // This runs after every click, including an unaffordable one or an unknown id, so labels
        // and buttons follow the latest counts and the red-point marker is rechecked.
        SetBtn();
        _dailyReward.checkPointRedEvent();
    }

    bool checkNumberSnowman(int number)
    {
        // The cost is deducted only when the full amount is available, and then true is returned.
        // Otherwise nothing changes, a not-enough-material notice appears under
        // DailyRewards.pointParent and false is returned. For example, 50 snowmen against a cost
        // of 70 leaves 50.
        bool check = false;
        if (GameManager.numberSnowman >= number)
        {
            check = true;
            GameManager.numberSnowman -= number;
        }else
        {
            AdsVideoController.singleton.ShowNotifice(ScriptLocalization.Get("UIText/txt_dialog_noti_notEnoughMaterial"), 0,0, _dailyReward.pointParent);
        }
        return check;
    }
}
