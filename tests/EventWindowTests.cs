/*
 * Exercises the event window (DailyRewards) and its panels: the pack shop, the mission rows, the
 * snowman exchange, the token exchange, reward popups, gift boxes and the red dot. Each test
 * builds its objects under an inactive root with the SceneTest helpers and fills their fields with
 * Host.Wire. It then activates the root, advances time with Host.Run, and asserts on UI state and
 * on the GameManager and DataController statics. Random rolls are queued with Pin so outcomes are
 * fixed. Popups, gift boxes and notices are found as children of window.pointParent.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class EventWindowTests : SceneTest
{
    // The event window, its notices and the reward popup prefab.
    static DailyRewards Window(Transform root)
    {
        // The popup below is registered as a prefab, so the window can clone it under pointParent
        // whenever a reward is shown.
        var window = Add<DailyRewards>(root);
        Host.Wire(window);
        // A distinct Material lets tests use Assert.Same to prove that greyed-out buttons use
        // exactly this one.
        window._Gray = new Material();
        Add<AdsVideoController>(root);
        var popup = Add<NotificeRewardGeneral>(Root("Assets"));
        Host.Wire(popup);
        // Nineteen sprites named bonus0 to bonus18 let a test read which bonus index a popup chose
        // from the sprite name. For example, medal id 20 shows bonus18 in the medal test.
        popup.spriteBonus = Enumerable.Range(0, 19).Select(i => new Sprite { name = "bonus" + i }).ToArray();
        Host.Prefabs["NotificeRewardGeneral"] = Host.Asset(popup.gameObject);
        return window;
    }

    /// <summary>
    /// Returns the direct children in sibling order, which is what the mission test uses to check
    /// row order.
    /// </summary>
    static Transform[] Children(Transform t) => Enumerable.Range(0, t.childCount).Select(t.GetChild).ToArray();

    /// <summary>
    /// Keeps sibling order, so a later popup has a higher index, as Popups(window)[1] relies on.
    /// </summary>
    static NotificeRewardGeneral[] Popups(DailyRewards w) =>
        Children(w.pointParent).Select(c => c.GetComponent<NotificeRewardGeneral>()).Where(p => p != null).ToArray();

    /// <summary>
    /// Takes the last child named "Notification", so the most recent notice wins; returns null when
    /// none was shown.
    /// </summary>
    static string Notice(DailyRewards w) =>
        Children(w.pointParent).LastOrDefault(c => c.gameObject.name == "Notification")?.GetComponent<Text>().text;

    /// <summary>
    /// Wired buttons carry no Image, and the tests check greying through Image.material.
    /// </summary>
    static void WithImages(Button[] buttons)
    {
        foreach (Button b in buttons) b.gameObject.AddComponent<Image>();
    }

    [Fact]
    public void PackShopShowsLimitsPricesAndBuysOnlyWhenPaid()
    {
        string[] ids = { "bundle1", "bundle2", "bundle3", "snowman1" };
        // Prices go up by 25000 per pack (25000 to 100000 ₫). They are keyed by the event product
        // id prefix plus the pack id, and are expected back in the same order on the labels.
        for (int i = 0; i < 4; i++) UnityPurchasing.prices["com.mirorex.legend.guardians.event." + ids[i]] = (i + 1) * 25000 + " ₫";
        Transform root = Root();
        DailyRewards window = Window(root);
        Add<InappController>(root);
        var shop = Add<BuyPackEvent>(root);
        Host.Wire(shop, 4);
        // Only three event token counts exist, matching the three entries of numberItemEvent
        // checked below.
        shop._textNumberItemEvent = shop._textNumberItemEvent.Take(3).ToArray();
        WithImages(shop._button);
        shop._dailyReward = window;
        // A limit of 0 sells out pack 1, which must show "Limit: 0", a disabled button and the
        // gray material. Pack 0 keeps its starting limit of 3.
        GameManager.limitBuyEvent[1] = 0;
        GameManager.numberItemEvent[2] = 7;
        root.gameObject.SetActive(true);
        Host.Run(0.1f);

        Assert.Equal("Limit: 3", shop._textNumberLimit[0].text);
        Assert.Equal("Limit: 0", shop._textNumberLimit[1].text);
        Assert.True(shop._button[0].interactable && !shop._button[1].interactable);
        Assert.Null(shop._button[0].GetComponent<Image>().material);
        Assert.Same(window._Gray, shop._button[1].GetComponent<Image>().material);
        Assert.Equal(new[] { "25000 ₫", "50000 ₫", "75000 ₫", "100000 ₫" }, shop._textPrice.Select(t => t.text));
        Assert.Equal("7", shop._textNumberItemEvent[2].text);
        // Nothing is claimable yet, so the red dot stays off.
        Assert.False(window.redDotEvent.activeSelf);

        // The purchase stub does not approve the purchase here, so nothing is paid and the limit
        // stays at 3.
        shop.OnclickBuy(0);
        Assert.Equal(0, (int)GameManager.numberItemEvent[0]);
        Assert.Equal(3, GameManager.limitBuyEvent[0]);

        // SceneTest's reset does not cover UnityPurchasing, so the finally block turns approval
        // back off even if a call throws.
        UnityPurchasing.approvePurchases = true;
        try
        {
            shop.OnclickBuy(0);
            shop.OnclickBuy(3);
        }
        finally { UnityPurchasing.approvePurchases = false; }
        // Pack 0 adds 10 to each token: {0,0,7} becomes {10,10,17}, and its limit drops from 3 to
        // 2. Pack 3 pays 100 snowmen.
        Assert.Equal(new[] { 10, 10, 17 }, GameManager.ToIntArray(GameManager.numberItemEvent));
        Assert.Equal(100, (int)GameManager.numberSnowman);
        Assert.Equal(new[] { 2, 0, 3, 2 }, GameManager.limitBuyEvent);
    }

    /// <summary>
    /// Joins the names of the visible state objects with "+"; a row in a single state yields one
    /// word.
    /// </summary>
    static string Shows(MissionEvent r) => string.Join("+",
        new[] { (r.btnReceive, "Receive"), (r.btnGo, "Go"), (r.Received, "Received") }.Where(b => b.Item1.activeSelf).Select(b => b.Item2));

    [Fact]
    public void MissionRowsOrderOnOpenAndClaimOrGo()
    {
        Transform root = Root();
        DailyRewards window = Window(root);
        Transform list = Obj(root, "List").transform;
        var rows = new MissionEvent[3];
        for (int i = 0; i < 3; i++)
        {
            rows[i] = Add<MissionEvent>(list);
            Host.Wire(rows[i]);
            rows[i]._dailyReward = window;
        }
        // Activating the controller fills these three rows and orders them.
        Add<ChallengeEventController>(root)._missionEvent = rows;
        // Rows 0, 1 and 2 show missions 3, 1 and 2, taken in this order.
        GameManager.idMissionEvent = new[] { 3, 1, 2, 0, 4 };
        // Mission 3 is in progress at 8/20. Mission 1 is done and already received (starMission
        // 1). Mission 2 passes its target of 3 and can be claimed.
        DataController.ListMissionEvent[3].progress = 8;
        DataController.ListMissionEvent[1].progress = 10;
        DataController.ListMissionEvent[1].starMission = 1;
        DataController.ListMissionEvent[2].progress = 4;
        root.gameObject.SetActive(true);

        // Claimable row 2 comes first, then in-progress row 0, and received row 1 last.
        Assert.Equal(new[] { rows[2], rows[0], rows[1] }, Children(list).Select(c => c.GetComponent<MissionEvent>()));
        Assert.Equal("Upgrade items 20 times", rows[0].textDesMission.text);
        Assert.Equal(new[] { "Go", "Received", "Receive" }, rows.Select(Shows));
        // The fill is progress over target: 8 / 20 = 0.4.
        Assert.Equal(("8/20", 0.4f), (rows[0].textProgress.text, rows[0].clipProgress.fillAmount));
        Assert.False(rows[1].textProgress.gameObject.activeSelf);
        // Progress 4 over a target of 3 is shown capped as 3/3, with a full bar.
        Assert.Equal(("3/3", 1f), (rows[2].textProgress.text, rows[2].clipProgress.fillAmount));

        // Claiming pays 1 snowman and flips the row to Received. Nothing else is claimable, so the
        // red dot goes off.
        rows[2].OnclickReceive();
        Assert.Equal(1, (int)GameManager.numberSnowman);
        Assert.Equal("Received", Shows(rows[2]));
        Assert.False(window.redDotEvent.activeSelf);

        // Go closes the event window.
        rows[0].OnclickGo();
        Assert.False(window.gameObject.activeSelf);
    }

    static ChangeEvent Snowmen(Transform root, DailyRewards window)
    {
        // The six exchange buttons get Images so that capped ones can be checked for the gray
        // material.
        var change = Add<ChangeEvent>(root);
        Host.Wire(change, 6);
        WithImages(change._buttonReceive);
        change._dailyReward = window;
        return change;
    }

    [Fact]
    public void SnowmanExchangesPayTheirRewardsUpToTheirCaps()
    {
        Transform root = Root();
        DailyRewards window = Window(root);
        // Registers the chest prefab under "SelectMap/OpenChest". Its SetDataItemsInGame rolls the
        // item that one exchange grants.
        var chest = Add<OpenChest>(Root("Assets"));
        Host.Wire(chest);
        chest._SetIt = Add<SetDataItemsInGame>(chest.transform);
        Host.Prefabs["SelectMap/OpenChest"] = Host.Asset(chest.gameObject);
        ChangeEvent change = Snowmen(root, window);
        // 422 snowmen pay for one run of all six exchanges and leave exactly 0, as the count label
        // checks.
        GameManager.numberSnowman = 422;
        GameManager.levelTalentSupport[11] = 2;
        // Exchange 2 starts one use short of its cap, so after one run it shows "0 times" and is
        // disabled.
        GameManager.litmitChangeEvent[2] = 29;
        root.gameObject.SetActive(true);
        Host.Run(0.05f);

        // Each exchange runs once, in index order, which sets the order of the popups checked
        // below.
        for (int i = 0; i < 6; i++) change.OnclickChange(i);
        Host.Run(0.05f);

        Assert.Equal("0", change._textNumberSnow.text);
        // Upgrade materials 3, 4 and 5 and condition material 1 each receive 1.
        Assert.Equal(new[] { 0, 0, 0, 1, 1, 1 }, GameManager.ToIntArray(GameManager.MaterialUpgrade));
        Assert.Equal(1, (int)GameManager.MaterialCondition[1]);
        Assert.Equal(new[] { 1, 1, 30, 1, 1, 1 }, GameManager.litmitChangeEvent);
        HeroInfo rainier = DataController.GetHeroByID((int)HeroID.Rainier);
        // A player without Rainier gets the hero unlocked at level 1, quality 1, point level 3.
        Assert.Equal((1, 1, 3), ((int)GameManager.levelHero[(int)HeroID.Rainier], (int)rainier.quality, (int)rainier.pointLevel));
        // The single bag item is at level 7, and the chest shows its sprite named from its type
        // and level.
        ItemController item = Assert.Single(DataController.ItemBags);
        Assert.Equal(7, (int)item.levelID);
        Assert.Equal("Item" + item.type + "_7", window.pointParent.GetComponentInChildren<OpenChest>().imageItem.sprite.name);
        NotificeRewardGeneral[] popups = Popups(window);
        // The first four popups show bonus sprites 14, 15, 16 and 9. The fifth is the hero popup,
        // marked by Genling.
        Assert.Equal(new[] { "bonus14", "bonus15", "bonus16", "bonus9" }, popups.Take(4).Select(p => p.ImageBonus.sprite.name));
        Assert.True(popups[4].Genling.activeSelf);
        // Exchange 0 goes from 0 to 1 use and shows 29 remaining.
        Assert.Equal("29 times", change._textLitmit[0].text);
        // Exchanges 2 and 5 are at their caps after this run, so each shows "0 times" with a grey,
        // disabled button.
        foreach (int capped in new[] { 2, 5 })
        {
            Assert.Equal("0 times", change._textLitmit[capped].text);
            Assert.False(change._buttonReceive[capped].interactable);
            Assert.Same(window._Gray, change._buttonReceive[capped].GetComponent<Image>().material);
        }
    }

    [Fact]
    public void SnowmanExchangeGivesSoulsToAnOwnerAndRefusesWithoutSnowmen()
    {
        Transform root = Root();
        DailyRewards window = Window(root);
        ChangeEvent change = Snowmen(root, window);
        // Rainier is already owned here, at level 2 and quality 3.
        GameManager.levelHero[(int)HeroID.Rainier] = 2;
        GameManager.numberSnowman = 303;
        HeroInfo rainier = DataController.GetHeroByID((int)HeroID.Rainier);
        rainier.quality = 3;
        root.gameObject.SetActive(true);
        Host.Run(0.05f);

        // An owner gets 3 souls instead. Level and quality stay the same, and 300 snowmen are
        // spent (303 leaves 3).
        change.OnclickChange(5);
        Assert.Equal((3, 0, 2, 3), ((int)rainier.soul, (int)rainier.pointLevel, (int)GameManager.levelHero[(int)HeroID.Rainier], (int)rainier.quality));
        Assert.Equal(3, (int)GameManager.numberSnowman);

        // Exchange 0 costs more than 3 snowmen, so it is refused. Nothing is paid or counted, and
        // only the earlier popup exists.
        change.OnclickChange(0);
        Assert.Equal((3, 0, 0), ((int)GameManager.numberSnowman, (int)GameManager.MaterialUpgrade[3], GameManager.litmitChangeEvent[0]));
        Assert.Single(Popups(window));
        Assert.Equal("Not enough materials!", Notice(window));
    }

    static OpenGiftEvent[] Boxes(DailyRewards w) =>
        Children(w.pointParent).Select(c => c.GetComponent<OpenGiftEvent>()).Where(g => g != null).ToArray();

    /// <summary>
    /// Names the animation playing on track 0 of the box's skeleton.
    /// </summary>
    static string Playing(OpenGiftEvent gift) => gift.skeletonGift.AnimationState.GetCurrent(0).Animation.Name;

    // The token exchange and its gift-box prefab, whose skeleton has the three animation sets.
    static ExchangeItemEvent Tokens(Transform root, DailyRewards window, params int[] counts)
    {
        // The gift prefab's skeleton has start, idle and attack animations for each of the sets
        // Box, T and old. They last 0.5, 0.4 and 1 s, and attack fires an "attack" event at 0.5 s.
        var gift = Add<OpenGiftEvent>(Root("Assets"));
        Host.Wire(gift);
        gift.skeletonGift = Add<SkeletonGraphic>(gift.transform);
        gift.skeletonGift.skeletonDataAsset = new SkeletonDataAsset();
        foreach (string set in new[] { "Box", "T", "old" })
            foreach (var a in new[] { new Spine.Animation("start_" + set, 0.5f), new Spine.Animation("idle_" + set, 0.4f), new Spine.Animation("attack_" + set, 1f, (0.5f, "attack")) })
                gift.skeletonGift.skeletonDataAsset.GetSkeletonData(true).animations[a.name] = a;
        // A box starts looping idle_Box until an exchange picks its tier's animations.
        gift.skeletonGift.startingAnimation = "idle_Box";
        gift.skeletonGift.startingLoop = true;
        Host.Prefabs["OpenGiftEvent"] = Host.Asset(gift.gameObject);
        var exchange = Add<ExchangeItemEvent>(root);
        Host.Wire(exchange, 3);
        exchange._SetIt = Add<SetDataItemsInGame>(root);
        exchange._dailyReward = window;
        // Seeds the three token counts that the exchange spends from.
        GameManager.numberItemEvent = counts.Select(n => (ObscuredInt)n).ToArray();
        return exchange;
    }

    static void Pin(params float[] rolls)
    {
        // Queued values are returned by Random in order, so each exchange's table roll and amount
        // roll are fixed.
        foreach (float r in rolls) Random.Pinned.Enqueue(r);
    }

    [Fact]
    public void TokenExchangeTiersTakeTheirCostAndGrantFromTheirTables()
    {
        Transform root = Root();
        DailyRewards window = Window(root);
        // 24, 24 and 23 tokens pay for exactly one exchange of each tier and leave all three at 0.
        ExchangeItemEvent exchange = Tokens(root, window, 24, 24, 23);
        root.gameObject.SetActive(true);

        // For tier 0, roll 10 picks a coin entry and 700 becomes its amount. For tier 1, rolls 40
        // and 3 give fragment 0 ×3. For tier 2, rolls 50 and 2 give upgrade material 2 ×2.
        Pin(10, 700);
        exchange.Exchange(0);
        Pin(40, 3);
        exchange.Exchange(1);
        Pin(50, 2);
        exchange.Exchange(2);
        Host.Run(0.05f);

        Assert.Equal("0", exchange._textNumberItemEvent[0].text);
        Assert.Equal(new[] { 0, 0, 0 }, GameManager.ToIntArray(GameManager.numberItemEvent));
        Assert.Equal((700, 3, 2), (GameManager.totalCoin, (int)GameManager.MaterialFragment[0], (int)GameManager.MaterialUpgrade[2]));
        // Each tier opens a box with its own animation set: Box, T and old.
        Assert.Equal(new[] { "start_Box", "start_T", "start_old" }, Boxes(window).Select(Playing));
        // Reward popups wait until their box has finished.
        Assert.Empty(Popups(window));
        Host.Run(3f);
        Assert.Empty(Boxes(window));
        // After the boxes are gone, each popup shows its bonus sprite and amount.
        Assert.Equal(new[] { "bonus0 x700", "bonus5 x3", "bonus13 x2" }, Popups(window).Select(p => p.ImageBonus.sprite.name + " " + p.textBonus.text));
    }

    [Fact]
    public void TokenExchangeMythicalFillsTheBagThenRefusesAndWantsEnoughTokens()
    {
        Transform root = Root();
        DailyRewards window = Window(root);
        ExchangeItemEvent exchange = Tokens(root, window, 4, 6, 3);
        // One slot holding one item, so after the first mythical item the bag counts as full.
        GameManager.totalSlotBag = 1;
        DataController.ItemBags.Add(new ItemController { isUse = 0 });
        root.gameObject.SetActive(true);

        // Roll 99.5 falls on tier 0's item entry, and 2 becomes the item's level.
        Pin(99.5f, 2);
        exchange.Exchange(0);
        Assert.Equal(2, DataController.ItemBags.Count);
        ItemController item = DataController.ItemBags[1];
        // The new item is type 0, level 2, color 2, unused (isUse -1), in bag slot 1, with image
        // "Item0_2". Its ATK is rolled within 54 to 66.
        Assert.Equal((0, 2, 2, -1, 1, "Item0_2"), ((int)item.type, (int)item.levelID, (int)item.idColor, (int)item.isUse, (int)item.idBag, item.nameImage));
        Assert.InRange((int)item.ATK, 54, 66);
        Host.Run(3f);
        NotificeRewardGeneral popup = Assert.Single(Popups(window));
        // An item reward shows the Item view instead of bgMaterial.
        Assert.True(popup.Item.activeSelf && !popup.bgMaterial.activeSelf);
        Assert.Equal("Item0_2", popup.ImageItem.sprite.name);

        exchange.Exchange(0);
        // Tier 0 costs 2, 3 and 2 tokens (4, 6, 3 became 2, 3, 1). The bag-full refusal takes
        // nothing.
        Assert.Equal(new[] { 2, 3, 1 }, GameManager.ToIntArray(GameManager.numberItemEvent));
        Assert.Equal("Your bag is full! Sell or use some items first.", Notice(window));

        GameManager.totalSlotBag = 2;
        // With room in the bag, the third token is still 1 short of 2, so the refusal names
        // materials and no box opens.
        exchange.Exchange(0);
        Assert.Equal(new[] { 2, 3, 1 }, GameManager.ToIntArray(GameManager.numberItemEvent));
        Assert.Equal("Not enough materials!", Notice(window));
        Assert.Empty(Boxes(window));
    }

    [Fact]
    public void RewardPopupShowsOneRewardAndClosesOnOk()
    {
        Transform root = Root();
        DailyRewards window = Window(root);
        root.gameObject.SetActive(true);
        // Reward id 2 with amount 50 spawns one popup.
        window.ShowNotificeReward(2, 50);
        NotificeRewardGeneral popup = Assert.Single(Popups(window));
        Host.Run(0.05f);
        // The board grows over roughly 0.3 s: small after 0.05 s, full size after 0.35 s.
        Assert.InRange(popup.Board.transform.localScale.x, 0.01f, 0.5f);
        Host.Run(0.3f);
        Assert.Equal(1f, popup.Board.transform.localScale.x);

        // A single reward uses the single view with the material background; the item and hero
        // views stay hidden.
        Assert.True(popup._rewardSingle.activeSelf && popup.bgMaterial.activeSelf && !popup.Item.activeSelf && !popup.Genling.activeSelf);
        Assert.Equal("bonus2", popup.ImageBonus.sprite.name);
        Assert.Equal(0.35f, popup.ImageBonus.transform.localScale.x);
        Assert.Equal("x50", popup.textBonus.text);

        popup.OnclickOk();
        // Unity's == treats a destroyed object as null, so this proves OK destroyed the popup.
        Assert.True(popup == null);
        Assert.Empty(Popups(window));
    }

    [Fact]
    public void RewardPopupShowsMedalAndMaterialIconsAndPaysThem()
    {
        Transform root = Root();
        DailyRewards window = Window(root);
        // Icon prefabs for materials 3 and 40 are registered so the multi-reward view can clone
        // one per material.
        foreach (int id in new[] { 3, 40 })
        {
            var icon = Add<IconMaterial>(Root("Assets"));
            Host.Wire(icon);
            Host.Prefabs["_MaterialShow/icon" + id] = Host.Asset(icon.gameObject);
        }
        root.gameObject.SetActive(true);
        // Medal id 20 uses the last bonus sprite, bonus18.
        window.ShowNotificeReward(20, 4);
        NotificeRewardGeneral medal = Popups(window)[0];
        Assert.Equal("bonus18", medal.ImageBonus.sprite.name);

        window.ShowNotificeReward(0, 1);
        NotificeRewardGeneral multi = Popups(window)[1];
        GameManager.NumberMaterial[40] = 1;
        // The multi view hides the single view, adds one icon per material and pays each amount.
        // Material 3 goes from 0 to 2 and material 40 from 1 to 6.
        multi.SetBonusMulti(new[] { 3, 40 }, new[] { 2, 5 });
        Assert.False(multi._rewardSingle.activeSelf);
        Assert.Equal(2, multi._posRewards.childCount);
        IconMaterial second = multi._posRewards.GetChild(1).GetComponent<IconMaterial>();
        Assert.Equal(("x5", "Material40"), (second.textNumber.text, second.icon.sprite.name));
        Assert.Equal((2, 6), ((int)GameManager.NumberMaterial[3], (int)GameManager.NumberMaterial[40]));
    }

    [Fact]
    public void GiftBoxStartsIdlesOpensWithEffectThenShowsTheReward()
    {
        Transform root = Root();
        DailyRewards window = Window(root);
        ExchangeItemEvent exchange = Tokens(root, window, 7, 6, 6);
        root.gameObject.SetActive(true);
        // Tier 1 with rolls 10 and 12 ends in a bonus10 ×12 popup.
        Pin(10, 12);
        exchange.Exchange(1);
        OpenGiftEvent gift = Assert.Single(Boxes(window));

        // The effect is a clone of "_EffEvent" placed under the gift box.
        bool Effect() => Children(gift.transform).Any(c => c.gameObject.name == "_EffEvent(Clone)");
        // Timeline: start_T at 0.25 s, idle_T at 1.0 s and attack_T at 1.75 s. The effect appears
        // by 2.25 s, and the box is gone with the popup shown by 2.75 s.
        Host.Run(0.25f);
        Assert.Equal("start_T", Playing(gift));
        Host.Run(0.75f);
        Assert.Equal("idle_T", Playing(gift));
        Host.Run(0.75f);
        Assert.Equal("attack_T", Playing(gift));
        Assert.False(Effect());
        Host.Run(0.5f);
        Assert.True(Effect());
        Assert.Empty(Popups(window));
        Host.Run(0.5f);
        Assert.True(gift == null);
        NotificeRewardGeneral popup = Assert.Single(Popups(window));
        Assert.Equal(("bonus10", "x12"), (popup.ImageBonus.sprite.name, popup.textBonus.text));
    }

    [Fact]
    public void RedDotShowsWhileSomethingCanBeClaimed()
    {
        Transform root = Root();
        DailyRewards window = Window(root);
        root.gameObject.SetActive(true);
        // Recomputes the dot before reading it, since the flag is not updated on its own here.
        bool Dot() { window.checkPointRedEvent(); return window.redDotEvent.activeSelf; }

        Assert.False(Dot());
        // A login bonus in state 1 is claimable; state 2 is collected.
        GameManager.BonusLoginEvent[5] = 1;
        Assert.True(Dot());
        GameManager.BonusLoginEvent[5] = 2;
        // Mission 4 has progress and is not yet received (starMission 0), so it can be claimed.
        DataController.ListMissionEvent[4].progress = 1;
        Assert.True(Dot());
        DataController.ListMissionEvent[4].starMission = 1;
        GameManager.numberSnowman = 3;
        GameManager.numberItemEvent = new ObscuredInt[] { 2, 3, 1 };
        // 3 snowmen and tokens 2, 3, 1 afford no exchange. Tier 0 needs 2, 3, 2.
        Assert.False(Dot());
        GameManager.numberSnowman = 4;
        // 4 snowmen afford a snowman exchange.
        Assert.True(Dot());
        GameManager.numberSnowman = 0;
        // Tokens 2, 3, 2 afford tier 0 on their own.
        GameManager.numberItemEvent[2] = 2;
        Assert.True(Dot());
    }
}
