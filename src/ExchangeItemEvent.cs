/*
 * Trades three kinds of event items for a random reward, and keeps the on-screen item counts
 * current every frame. Exchange first checks that the bag has room, then takes the tier's item
 * cost all at once. It rolls a percentage to pick a reward and adds it straight to GameManager
 * totals, or creates a new bag item. Each reward then spawns an OpenGiftEvent box, which calls
 * ShowBonus back here once its opening animation ends. The event red dot is rechecked after every
 * exchange attempt that passes the bag check.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExchangeItemEvent : MonoBehaviour
{
    /// <summary>
    /// Stores the last tier id passed to Exchange; the switch reads it right after it is set.
    /// </summary>
    int idExchange;
    public DailyRewards _dailyReward;
    public Text[] _textNumberItemEvent;
    public SetDataItemsInGame _SetIt;
    /// <summary>
    /// Image name of the last mythical item built; GetItemMythical writes it and the mythical
    /// branches read it right after.
    /// </summary>
    string _nameImage;
    int[] pointCondition = { 2, 5, 10 };

    private void Start()
    {

    }
    void Update()
    {
        // Indexes numberItemEvent by text slot, so there must be at least as many event item
        // counts as text fields.
        for (int i = 0; i < _textNumberItemEvent.Length; i++)
        {
            _textNumberItemEvent[i].text = GameManager.numberItemEvent[i].ToString();
        }
    }
    public void Exchange(int id)
    {
        // Compares calculateItem's count against totalSlotBag, so a full bag blocks the exchange
        // before any item is spent.
        if (calculateItem() < GameManager.totalSlotBag)
        {
            idExchange = id;
            switch (idExchange)
            {
                case 0:
                    // Tier 0 costs 2, 3 and 2 of the three event items; checkEnougnItemEvent takes
                    // them only if all three are enough.
                    if (checkEnougnItemEvent(2, 3, 2))
                    {
                        // The float Range includes both ends, so z can be exactly 100; that value
                        // falls through to the last else branch.
                        float z = UnityEngine.Random.Range(0f, 100f);
                        if (z < 25.00f)
                        {
                            //  coin - 25% (500 - 1000)
                            int a = UnityEngine.Random.Range(500, 1001);
                            GameManager.totalCoin += a;
                            OpenGiftEvent(0, 0, a, string.Empty);

                        }
                        else if (z < 50.00f)
                        {
                            // energy - 25%(2 - 4)
                            int b = UnityEngine.Random.Range(2, 5);
                            GameManager.totalEnergy += b;
                            OpenGiftEvent(0, 3, b, string.Empty);
                        }
                        else if (z < 75.00f)
                        {
                            // stone - 25%(20 - 70)
                            int c = UnityEngine.Random.Range(20, 71);
                            GameManager.totalStone += c;
                            OpenGiftEvent(0, 2, c, string.Empty);
                        }
                        else if (z < 99.00f)
                        {
                            // ticket - 24%(1 - 3)
                            int d = UnityEngine.Random.Range(1, 4);
                            GameManager.totalTicket += d;
                            OpenGiftEvent(0, 4, d, string.Empty);
                        }
                        else
                        {
                            // do mythical - 1%(0,2), (3,4)
                            int rd = UnityEngine.Random.Range(2, 9);
                            int upgrade = 0;
                            if (rd == 2)
                            {
                                rd = 0;
                                upgrade = 2;
                            }
                            else
                            {
                                upgrade = UnityEngine.Random.Range(3, 5);
                            }
                            // create item
                            GetItemMythical(rd, upgrade, 2, 0);
                            // show
                            OpenGiftEvent(0, 18, 1, _nameImage);
                        }
                    }
                    break;
                case 1:
                    // Tier 1 costs 7, 6 and 6 event items; the roll bands are 31, 22, 22, 22, 2.5
                    // and 0.5 points wide.
                    if (checkEnougnItemEvent(7, 6, 6))
                    {
                        float z = UnityEngine.Random.Range(0f, 100f);
                        if (z < 31.00f)
                        {
                            // SM - 31 % (5 - 15)
                            int a = UnityEngine.Random.Range(5, 16);
                            GameManager.totalAncientToken += a;
                            OpenGiftEvent(1, 10, a, string.Empty);
                        }
                        else if (z < 53.00f)
                        {
                            // fragment1  - 22% (2 - 5)
                            int a = UnityEngine.Random.Range(2, 6);
                            GameManager.MaterialFragment[0] += a;
                            OpenGiftEvent(1, 5, a, string.Empty);
                        }
                        else if (z < 75.00f)
                        {
                            // fragment2  - 22% (2 - 5)
                            int a = UnityEngine.Random.Range(2, 6);
                            GameManager.MaterialFragment[1] += a;
                            OpenGiftEvent(1, 6, a, string.Empty);
                        }
                        else if (z < 97.00f)
                        {
                            // fragment3  - 22% (2 - 5)
                            int a = UnityEngine.Random.Range(2, 6);
                            GameManager.MaterialFragment[2] += a;
                            OpenGiftEvent(1, 7, a, string.Empty);
                        }
                        else if (z < 99.50f)
                        {
                            // Scroll 1  - 2.5% (1)
                            GameManager.MaterialCondition[0] += 1;
                            OpenGiftEvent(1, 8, 1, string.Empty);
                        }
                        else
                        {
                            // do mythical - 0.5%
                            int rd = UnityEngine.Random.Range(2, 9);
                            int upgrade = 0;
                            if (rd == 2)
                            {
                                rd = 0;
                                upgrade = 4;
                            }
                            else
                            {
                                upgrade = UnityEngine.Random.Range(7, 9);
                            }
                            // create item
                            GetItemMythical(rd, upgrade, 2, 0);
                            // show
                            OpenGiftEvent(1, 18, 1, _nameImage);
                        }
                    }
                    break;
                case 2:
                    // Tier 2 costs 15 of each event item; for example, z = 80 passes 76.60 but not
                    // 86.10, so it gives 1–2 of MaterialUpgrade[4].
                    if (checkEnougnItemEvent(15, 15, 15))
                    {
                        float z = UnityEngine.Random.Range(0f, 100f);
                        if (z < 22.40f)
                        {
                            //  Up LV 1  - 22.4 % (1 - 3)
                            int a = UnityEngine.Random.Range(1, 4);
                            GameManager.MaterialUpgrade[0] += a;
                            OpenGiftEvent(2, 11, a, string.Empty);

                        }
                        else if (z < 44.70f)
                        {
                            // Up LV 2  - 22.3 % (1 - 3)
                            int a = UnityEngine.Random.Range(1, 4);
                            GameManager.MaterialUpgrade[1] += a;
                            OpenGiftEvent(2, 12, a, string.Empty);
                        }
                        else if (z < 67.00f)
                        {
                            // Up LV 3  - 22.3 % (1 - 3)
                            int a = UnityEngine.Random.Range(1, 4);
                            GameManager.MaterialUpgrade[2] += a;
                            OpenGiftEvent(2, 13, a, string.Empty);
                        }
                        else if (z < 76.60f)
                        {
                            // Up LV 4  - 9.6 % (1 - 2)
                            int a = UnityEngine.Random.Range(1, 3);
                            GameManager.MaterialUpgrade[3] += a;
                            // From here on the reward id comes from enum casts rather than
                            // literals; ShowNotificeReward receives this value later as the reward
                            // type.
                            OpenGiftEvent(2, (int)IndexMaterialUp.MaterialSorindviol, a, string.Empty);
                        }
                        else if (z < 86.10f)
                        {
                            // Up LV 5  - 9.5 % (1 - 2)
                            int a = UnityEngine.Random.Range(1, 3);
                            GameManager.MaterialUpgrade[4] += a;
                            OpenGiftEvent(2, (int)IndexMaterialUp.MaterialGoblinPack, a, string.Empty);
                        }
                        else if (z < 95.60f)
                        {
                            // Up LV 6  - 9.5 % (1 - 2)
                            int a = UnityEngine.Random.Range(1, 3);
                            GameManager.MaterialUpgrade[5] += a;
                            OpenGiftEvent(2, (int)IndexMaterialUp.MaterialAlioth, a, string.Empty);
                        }
                        else if (z < 99.50f)
                        {
                            // Scroll 2 - 3.9% (1)
                            GameManager.MaterialCondition[1] += 1;
                            OpenGiftEvent(2, (int)IndexMaterialCondition.TrialTickets, 1, string.Empty);
                        }
                        else
                        {
                            // do mythical - 0.5%
                            int rd = UnityEngine.Random.Range(2, 9);
                            int upgrade = 0;
                            if (rd == 2)
                            {
                                rd = 0;
                                upgrade = 5;
                            }
                            else
                            {
                                upgrade = UnityEngine.Random.Range(9, 11);
                            }
                            // create item
                            GetItemMythical(rd, upgrade, 2, 0);
                            // show
                            OpenGiftEvent(2, 18, 1, _nameImage);
                        }
                    }
                    break;
            }
            // Runs for any id that passes the bag check, even when the item check fails or id is
            // not 0–2, so the red dot always reflects the current counts.
            _dailyReward.checkPointRedEvent(); // check red dot event
        }
        else
        {
            AdsVideoController.singleton.ShowNotifice(I2.Loc.ScriptLocalization.Get("UIText/txt_dialog_noti_fullBag2"), 0, 0, _dailyReward.pointParent);
        }

    }
    /// <summary>
    /// Counts bag entries whose isUse is -1 and returns that count, which Exchange compares with
    /// the bag capacity.
    /// </summary>
    int calculateItem()
    {
        int bag = 0;
        for (int i = 0; i < DataController.ItemBags.Count; i++)
        {
            if (DataController.ItemBags[i].isUse == -1)
            {
                bag++;
            }
        }
        return bag;
    }
    /// <summary>
    /// All-or-nothing: it deducts only when all three counts meet their costs, so a failed check
    /// leaves every count as it was and shows a not-enough notice.
    /// </summary>
    bool checkEnougnItemEvent(int number1, int number2, int number3)
    {
        bool check = false;
        if (GameManager.numberItemEvent[0] >= number1 && GameManager.numberItemEvent[1] >= number2 && GameManager.numberItemEvent[2] >= number3)
        {
            GameManager.numberItemEvent[0] -= number1;
            GameManager.numberItemEvent[1] -= number2;
            GameManager.numberItemEvent[2] -= number3;
            check = true;
        }
        else
        {
            AdsVideoController.singleton.ShowNotifice(I2.Loc.ScriptLocalization.Get("UIText/txt_dialog_noti_notEnoughMaterial"), 0, 0, _dailyReward.pointParent);
        }
        return check;
    }
    /// <summary>
    /// Builds a mythical item (color id 2, hero 0) from the base item table and appends it to the
    /// bag.
    /// </summary>
    void GetItemMythical(int type, int levelID, int idColor, int heroID)
    {

        ItemController baseItem = DataController.GetInfoItemBytype(type, levelID, idColor, heroID); // vat pham ban dau
        _nameImage = baseItem.nameImage;

        //  Get Stat
        _SetIt.RandomStatItem(baseItem);

        // new Item
        ItemController item = ItemController.Create((int)GameManager.countList,
            type, levelID, idColor, heroID, 0, (int)baseItem.requied, -1, DataController.ItemBags.Count, baseItem.nameImage,
            _SetIt.HP, _SetIt.ATK, _SetIt.Armor, _SetIt.AntiMagic,
            _SetIt.Speed, _SetIt.AtkSpeed, _SetIt.Dodge, _SetIt.Crit, _SetIt.CritDamage,
            _SetIt.subHP, _SetIt.subATK, _SetIt.subArmor, _SetIt.subAntiMagic,
            _SetIt.subSpeed, _SetIt.subAtkSpeed, _SetIt.subDodge, _SetIt.subCrit,
            "0", "0", "0", "0", "0", "0", "0", "0",
            baseItem.priceUp, baseItem.priceUpGem, (int)baseItem.priceSell, _SetIt.idSubStat,
            _SetIt.idSubStat2, _SetIt.idSpecial, _SetIt.percentSpecial, "0", "0", 0, 0, 0, 0
            );
        DataController.ItemBags.Add(item);
        GameManager.countList++;
    }
    /// <summary>
    /// Callback for OpenGiftEvent once the box finishes opening; hands the reward to DailyRewards
    /// to show.
    /// </summary>
    public void ShowBonus(int _type, int _number, string _nameItem)
    {
        _dailyReward.ShowNotificeReward(_type, _number, _nameItem);
    }

    /// <summary>
    /// typeGift picks which box animation plays (it matches the exchange tier), while _type,
    /// _number and _nameItem describe the reward shown after opening.
    /// </summary>
    void OpenGiftEvent(int _typeGift, int _type, int _number, string _nameItem)
    {
        GameObject go = Instantiate(Resources.Load("OpenGiftEvent")) as GameObject;
        OpenGiftEvent gift = go.GetComponent<OpenGiftEvent>();
        gift.typeGift = _typeGift;
        // The box keeps this reference so it can call ShowBonus when its open animation completes.
        gift._exchange = this;
        gift._type = _type;
        gift._number = _number;
        gift._nameItem = _nameItem;
        _dailyReward.SetChild(go);
    }
}
