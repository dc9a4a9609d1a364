/*
 * Exercises the story intro, the avatar picker, social startup, the TestGame profile seeding and
 * AddItemToList. Static imports of DataController and GameManager let the tests read and write
 * their statics directly. Time is advanced with Host.Run, and randomness is fixed through
 * Random.Pinned.
 */
using System.Linq;
using System.Reflection;
using System.Threading;
using CodeStage.AntiCheat.ObscuredTypes;
using GooglePlayGames;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static DataController;
using static GameManager;

public class IntroAndProfileTests : SceneTest
{
    static TestGame Game(bool isTest, string userName)
    {
        // Builds the TestGame under a new inactive root, so its fields can be set before it
        // starts. The private _userName can only be set through reflection.
        var game = Add<TestGame>(Root());
        game.isTest = isTest;
        typeof(TestGame).GetField("_userName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(game, userName);
        return game;
    }

    [Fact]
    public void StoryTypesHoldsFadesEachPartThenLoads()
    {
        Transform root = Root();
        var story = Add<ShowCotTruyen>(root);
        Host.Wire(story);
        var text = story.textHT;
        // The localized intro texts; the two StartsWith checks confirm the expected parts were
        // loaded.
        string[] parts = new[] { 0, 1, 2 }.Select(i => ScriptLocalization.Get("Tutorial/Tutorial_CT_" + i)).ToArray();
        Assert.StartsWith("When the world", parts[0]);
        Assert.StartsWith("Now the shades", parts[2]);
        // Starts at 0 so the test can see it become 1 when the intro loads the next scene.
        indexLoading = 0;
        root.gameObject.SetActive(true);
        // One character appears every 1/60 s; after 10 frames, 9 characters are visible.
        Host.Run(10 / 60f);
        Assert.Equal(parts[0][..9], text.text);
        Host.Run((parts[0].Length - 9) / 60f);
        Assert.Equal(parts[0], text.text);
        // The finished part holds at full alpha, then fades out over about 1.7 s before the next
        // part replaces it and fades back in.
        Host.Run(2.4f);
        Assert.Equal(1f, text.color.a);
        Host.Run(0.85f);
        Assert.InRange(text.color.a, 0.1f, 0.9f);
        Assert.Equal(parts[0], text.text);
        Host.Run(0.85f);
        Assert.Equal(parts[1], text.text);
        Assert.True(text.color.a < 0.1f);
        Host.Run(1.7f);
        Assert.Equal(1f, text.color.a);
        Host.Run(4f);
        Assert.Equal(parts[2], text.text);
        // The last part is still on screen here; only after a further wait is indexLoading set to
        // 1 and the Loading scene made active.
        Assert.Equal((0, "Test"), (indexLoading, SceneManager.GetActiveScene().name));
        Host.Run(6f);
        Assert.Equal((1, "Loading"), (indexLoading, SceneManager.GetActiveScene().name));
    }

    [Fact]
    public void PickerGreysLockedHeroesAndShowsTheChosenAvatar()
    {
        Transform root = Root();
        var info = Add<InfoCharacterController>(root);
        Host.Wire(info);
        var pick = Add<PickAvatar>(root);
        Host.Wire(pick, 3);
        pick._infoCha = info;
        pick.materialGray = new Material();
        // Hero 0 starts grey so the test can prove that opening the picker clears it for an owned
        // hero.
        pick.avar[0].material = pick.materialGray;
        // Heroes 0 and 2 are owned (level above 0) and hero 1 is locked.
        levelHero = new ObscuredInt[] { 1, 0, 4, 0, 0, 0, 0, 0, 0, 0 };
        root.gameObject.SetActive(true);
        Host.Run(0.25f);
        Assert.InRange(pick.board.localScale.x, 0.4f, 0.6f);
        Host.Run(0.3f);
        Assert.Equal(1f, pick.board.localScale.x);
        Assert.Equal(new[] { true, false, true }, pick.button.Select(b => b.interactable));
        Assert.Equal(new[] { null, pick.materialGray, null }, pick.avar.Select(a => a.material));
        // The locked hero's button is moved to the last sibling position.
        Assert.Equal(pick.transform.childCount - 1, pick.button[1].transform.GetSiblingIndex());

        pick.OnclickAvatar(2);
        Assert.Equal(2, idAvatar);
        Assert.Equal("Avatar2", info.avatar.sprite.name);
        // The picker closes between 0.2 and 0.3 s after a choice.
        Host.Run(0.2f);
        Assert.False(pick == null);
        Host.Run(0.1f);
        Assert.True(pick == null);
    }

    [Fact]
    public void SocialStartsFacebookOncePlayGamesAndFirebase()
    {
        // SceneTest resets only the GameManager, DataController and PoolFactory statics, so these
        // are cleared here.
        SocialController.firebaseInitialized = false;
        Social.Active = null;
        Transform root = Root();
        Add<SocialController>(root);
        root.gameObject.SetActive(true);
        Assert.Equal(new[] { "Facebook app activated", "Facebook app event Scene_Login" }, Debug.Messages);
        Assert.IsType<PlayGamesPlatform>(Social.Active);
        // Firebase initializes asynchronously, so the test waits up to 5 s for the flag.
        Assert.True(SpinWait.SpinUntil(() => SocialController.firebaseInitialized, 5000));

        Debug.Messages.Clear();
        root = Root();
        // A second SocialController activates the app again but does not repeat the Scene_Login
        // event.
        Add<SocialController>(root);
        root.gameObject.SetActive(true);
        Assert.Equal(new[] { "Facebook app activated" }, Debug.Messages);
    }

    [Fact]
    public void TestModeSeedsTheProfile()
    {
        var game = Game(true, "Tester");
        // An empty id makes test mode generate the test account id. Hero 1 at level 50 shows that
        // test mode leaves higher levels alone, while level 0 becomes 36.
        userId = "";
        levelHero = new ObscuredInt[10];
        levelHero[1] = 50;
        NumberMaterial = new ObscuredInt[85];
        game.transform.parent.gameObject.SetActive(true);
        Host.Run(0.05f);
        Assert.Equal(("1000000000000001", "1000000000000001", 2, "Tester"), (userId, userFBId, isLogin, userName));
        Assert.Equal((25, 2, 5, 45, 44, 29999), (Tutorial, _saveSupportStartGame, key_stageEasy, levelTeam, totalPointTeam, totalAncientToken));
        Assert.Equal(new[] { 36, 50, 36, 36, 36, 36, 36, 36, 36, 36 }, levelHero.Select(v => (int)v));
        // Samples of the 85 materials: indices 0, 31, 80 and 84 get 2000, while 32 and 79 stay at
        // 0.
        Assert.Equal(new[] { 2000, 2000, 0, 0, 2000, 2000 }, new[] { 0, 31, 32, 79, 80, 84 }.Select(i => (int)NumberMaterial[i]));
        Assert.All(MaterialFragment, v => Assert.Equal(4000, (int)v));
        Assert.All(MaterialCondition, v => Assert.Equal(200, (int)v));
        Assert.All(MaterialUpgrade, v => Assert.Equal(1000, (int)v));
        Assert.All(ListHeroInfo, h => Assert.Equal((200, 36), ((int)h.soul, (int)h.pointLevel)));
    }

    [Fact]
    public void WithoutTestModeNothingChangesAndATestAccountKeepsItsId()
    {
        var game = Game(false, "Tester");
        (userId, userFBId, isLogin, userName, Tutorial) = ("", "", 0, null, 0);
        // Nothing is seeded without test mode, so these values must come back unchanged.
        levelHero[0] = 1;
        NumberMaterial[0] = 0;
        game.transform.parent.gameObject.SetActive(true);
        Host.Run(0.05f);
        Assert.Equal(("", 0, null, 0, 1, 0), (userId, isLogin, userName, Tutorial, (int)levelHero[0], (int)NumberMaterial[0]));

        // An existing test account keeps its id, and an empty user name leaves userName null.
        userId = "Test_7";
        game = Game(true, "");
        game.transform.parent.gameObject.SetActive(true);
        Host.Run(0.05f);
        Assert.Equal(("Test_7", "", 2, null), (userId, userFBId, isLogin, userName));
    }

    [Fact]
    public void AddItemToListAddsARolledItemAndCountsIt()
    {
        var game = Game(false, null);
        // The game's SetDataItemsInGame rolls the new item's stats.
        var roll = game._SetIt = Add<SetDataItemsInGame>(game.transform.parent);
        game.transform.parent.gameObject.SetActive(true);
        Host.Run(0.05f);
        ItemBags = new() { new ItemController() };
        ItemDropShow = new();
        countList = 5;
        // The fifteen pinned values feed the rolls made while building the item.
        foreach (float v in new[] { 1.1f, 1, 0.9f, 1, 1.05f, 1, 0.95f, 1, 1, 3, 2, 4, 2, 1, 12 }) Random.Pinned.Enqueue(v);
        ItemController baseItem = GetInfoItemBytype(5, 2, 2, 0);
        game.AddItemToList(baseItem);

        // The item goes after the one existing bag entry, into bag slot 1, and is listed once in
        // ItemDropShow. countList goes from 5 to 6.
        ItemController item = ItemBags[1];
        Assert.Same(item, ItemDropShow.Single());
        Assert.Equal(6, (int)countList);
        Assert.Equal((5, 1, -1, "Item5_2", 1000, 2000), ((int)item.id, (int)item.idBag, (int)item.isUse, item.nameImage, (int)item.priceSell, (int)item.priceUp));
        // Each public field of the roller matches the field of the same name on the item, which
        // shows the rolled stats were copied.
        foreach (FieldInfo f in typeof(SetDataItemsInGame).GetFields(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance))
            Assert.Equal((int)f.GetValue(roll), (int)(ObscuredInt)(typeof(ItemController).GetField(f.Name).GetValue(item)));
    }
}
