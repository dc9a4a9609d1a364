/*
 * Drives the battle scene components through simulated time and checks their outcomes: the Dead
 * City and world boss spawners, the end-of-challenge result screen with its material rewards, the
 * item drop jump, and the joystick arrow. Helpers build each component on a fresh root, wire its
 * fields, and only then activate the root. Host is then advanced by fixed seconds so timed
 * behaviour can be asserted between steps. Spawned enemies are read from the static
 * GameManager.AllEnemies list and rewards from GameManager.MaterialUpgrade, and both keep growing
 * across calls within a test.
 */
using System.Linq;
using Framework.Attributes;
using Framework.Character;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests : SceneTest
{
    /// <summary>
    /// Builds an inactive template with Actor, AttributeGroup and a SkeletonAnimation holding an
    /// empty data asset, registered through Host.Asset; spawners clone it, which is why asserted
    /// names carry Unity's "(Clone)" suffix.
    /// </summary>
    static GameObject Monster(string name)
    {
        var go = new GameObject(name);
        // Deactivated before the components are added so they do not start running on the template
        // itself.
        go.SetActive(false);
        go.AddComponent<Actor>();
        go.AddComponent<AttributeGroup>();
        Add<SkeletonAnimation>(go.transform).skeletonDataAsset = new SkeletonDataAsset();
        return Host.Asset(go);
    }

    /// <summary>
    /// Checks what every enemy spawned in these tests shares: team 1, obstacle detection and
    /// unstuck both off, and movement bound x in [-7, 7] and y in [-4, 3]. It also checks the three
    /// base stats passed in.
    /// </summary>
    static void AssertEnemy(GameObject go, float hp, float atk, float armor)
    {
        var actor = go.GetComponent<Actor>();
        var b = actor.MovementEngine.MovementBound;
        Assert.Equal(1, actor.team);
        Assert.False(actor.MovementEngine.UsingObstacleDetection || actor.MovementEngine.UsingUnstuck);
        Assert.Equal((7f, -7f, 3f, -4f), (b.XHigh, b.XLow, b.YHigh, b.YLow));
        var v = go.GetComponent<AttributeGroup>().baseValues;
        Assert.Equal((hp, atk, armor), (v["hp"], v["attack"], v["armor"]));
    }

    /// <summary>
    /// Compares only x and y, each to three decimals, so z is ignored and small float drift from
    /// movement is tolerated.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
    }

    /// <summary>
    /// Sets the difficulty before anything is built and wires four monster templates, an elite, a
    /// hidden start panel and the data setter. It then activates the root and runs 0.1 s so the
    /// spawner starts with every field in place.
    /// </summary>
    static SpawnEnemiesDeadCity DeadCity(int mode)
    {
        GameManager.key_EasyHardHelllOtherMode = mode;
        Transform root = Root();
        var spawn = Add<SpawnEnemiesDeadCity>(root);
        spawn.AllPrefab = Enumerable.Range(0, 4).Select(i => Monster("M" + i)).ToArray();
        spawn.Elite = Monster("Elite");
        spawn._startPanel = Add<Image>(root);
        spawn._startPanel.gameObject.SetActive(false);
        spawn._setDataEnemies = Add<SetDataEnemiesGamePlay>(root);
        root.gameObject.SetActive(true);
        Host.Run(0.1f);
        return spawn;
    }

    [Fact]
    public void DeadCityWavesSpawnAtDrawnCornersWithHardLevels()
    {
        var spawn = DeadCity(EasyHardHell.Hard);
        // Fixes the values the spawner draws after RunReadyGo, so the prefab order and corner
        // positions asserted below repeat on every run.
        foreach (float pin in new float[] { 3, 0, 0, 1, 1, 1, 1, 1, 1, 1 }) Random.Pinned.Enqueue(pin);
        spawn.RunReadyGo();
        // No enemy exists 2.5 s after RunReadyGo; by 4.4 s the first wave of eight is out and the
        // start panel is active but fully transparent.
        Host.Run(2.5f);
        Assert.Empty(GameManager.AllEnemies);
        Host.Run(1.9f);
        // wave is the live AllEnemies list, not a copy, so it later shows the elite at index 8 and
        // the tenth enemy without being read again.
        var wave = GameManager.AllEnemies;
        Assert.True(spawn._startPanel.gameObject.activeSelf);
        Assert.Equal(0f, spawn._startPanel.color.a);
        Assert.Equal(new[] { "M0", "M1", "M0", "M2", "M0", "M0", "M3", "M2" }.Select(n => n + "(Clone)"), wave.Select(e => e.name));
        Near(new Vector3(-9, -3), wave[0].transform.position);
        Near(new Vector3(9, 3), wave[1].transform.position);
        AssertEnemy(wave[0], 1960, 36, 14);
        AssertEnemy(wave[1], 1470, 48, 9);
        Assert.Equal(0.05f, wave[0].GetComponent<AttributeGroup>().baseValues["crit"]);

        // SpawnElite adds one enemy at once, outside the wave timer, making nine.
        spawn.SpawnElite();
        Assert.Equal("Elite(Clone)", wave[8].name);
        Near(new Vector3(9, -1), wave[8].transform.position);
        AssertEnemy(wave[8], 5100, 88, 44);

        // Another 18.4 s brings exactly one more enemy. After StopSpawn, a fresh RunReadyGo
        // followed by 25 s adds none.
        Host.Run(18.4f);
        Assert.Equal(10, wave.Count);
        spawn.StopSpawn();
        spawn.RunReadyGo();
        Host.Run(25f);
        Assert.Equal(10, wave.Count);
    }

    [Fact]
    public void EasyAndHellSetMonsterAndEliteLevels()
    {
        // Each case pairs a difficulty with the expected monster and elite hp, attack and armor.
        foreach (var (mode, monster, elite) in new[] {
            (EasyHardHell.Easy, (400f, 30f, 10f), (3000f, 80f, 40f)),
            (EasyHardHell.Hell, (4360f, 42f, 22f), (8100f, 104f, 52f)) })
        {
            // AllEnemies is static, so it is cleared per case; 2.8 s of spawning leaves exactly
            // one monster, which puts the elite at index 1.
            GameManager.AllEnemies.Clear();
            var spawn = DeadCity(mode);
            spawn.RunReadyGo();
            Host.Run(2.8f);
            spawn.SpawnElite();
            spawn.StopSpawn();
            AssertEnemy(GameManager.AllEnemies[0], monster.Item1, monster.Item2, monster.Item3);
            AssertEnemy(GameManager.AllEnemies[1], elite.Item1, elite.Item2, elite.Item3);
        }
    }

    [Fact]
    public void WorldBossSpawnsChosenBossOneSecondLater()
    {
        // Selects index 1 of the three boss templates, so B1 is the expected clone.
        GameManager.idWorldBoss = 1;
        Transform root = Root();
        var spawn = Add<SpawnEnemiesWorldBoss>(root);
        spawn.Boss = Enumerable.Range(0, 3).Select(i => Monster("B" + i)).ToArray();
        spawn._startPanel = Add<Image>(root);
        spawn._setDataEnemies = Add<SetDataEnemiesGamePlay>(root);
        root.gameObject.SetActive(true);
        Host.Run(0.1f);
        spawn.RunReadyGo();
        // The boss is absent 0.9 s after RunReadyGo and present at 1.1 s, bracketing the
        // one-second delay; by then the start panel has faded to zero alpha.
        Host.Run(0.9f);
        Assert.Empty(GameManager.AllEnemies);
        Host.Run(0.2f);
        Assert.Equal(0f, spawn._startPanel.color.a);
        GameObject boss = Assert.Single(GameManager.AllEnemies);
        Assert.Equal("B1(Clone)", boss.name);
        Near(new Vector3(-2, 0), boss.transform.position);
        AssertEnemy(boss, 50000, 200, 80);
        var v = boss.GetComponent<AttributeGroup>().baseValues;
        Assert.Equal((0.2f, 0.8f, 2.5f, 0.15f), (v["crit"], v["speed"], v["time cd"], v["hurt chance"]));
    }

    /// <summary>
    /// Builds the result screen for a given day, difficulty and outcome, using a SkeletonGraphic
    /// with one-second Victory and Defeat animations that starts on Victory. The board is parked
    /// 500 units down so its move to y 0 can be observed.
    /// </summary>
    static SystemClearDeadCity Result(ChallengeDeadCity day, int mode, bool win)
    {
        GameManager.idDay = day;
        GameManager.key_EasyHardHelllOtherMode = mode;
        Transform root = Root();
        var s = Add<SystemClearDeadCity>(root);
        s.skeletonWin = Add<SkeletonGraphic>(s.transform);
        s.skeletonWin.skeletonDataAsset = new SkeletonDataAsset();
        var anims = s.skeletonWin.skeletonDataAsset.GetSkeletonData(true).animations;
        anims["Victory"] = new Spine.Animation("Victory", 1f);
        anims["Defeat"] = new Spine.Animation("Defeat", 1f);
        s.skeletonWin.startingAnimation = "Victory";
        Host.Wire(s, 3);
        s.Board.anchoredPosition = new Vector2(0, -500);
        s.isWin = win;
        s._time = 45;
        root.gameObject.SetActive(true);
        Host.Run(0.05f);
        return s;
    }

    /// <summary>
    /// Snapshot of the static reward counters as ints; they are not reset between Result calls
    /// within a test, so each check sees the running total.
    /// </summary>
    static int[] Upgrades() => GameManager.MaterialUpgrade.Select(m => (int)m).ToArray();

    [Fact]
    public void VictoryShowsBoardTimeAndHardReward()
    {
        // A Hard win on Monday shows x5 in slot 0, sets counter 0 to 5, and activates only the
        // first bonus marker.
        var s = Result(ChallengeDeadCity.Monday, EasyHardHell.Hard, true);
        Assert.Equal("01:15", s.textTime.text);
        Assert.Equal(new[] { 5, 0, 0, 0, 0, 0 }, Upgrades());
        Assert.Equal("x5", s.textNumberMaterial[0].text);
        Assert.Equal(new[] { true, false, false }, s.bonusMaterial.Select(b => b.activeSelf));
        // By 1.65 s the board is hidden and an effects clone sits under the screen. By 2.65 s the
        // board is back, having moved from -500 to 0, and the win skeleton has risen to 1500.
        Host.Run(1.6f);
        Assert.False(s.Board.gameObject.activeSelf);
        Assert.Contains(Enumerable.Range(0, s.transform.childCount), i => s.transform.GetChild(i).gameObject.name == "effects(Clone)");
        Host.Run(1f);
        Assert.True(s.Board.gameObject.activeSelf);
        Assert.Equal(0f, s.Board.anchoredPosition.y);
        Assert.Equal(1500f, s.skeletonWin.transform.localPosition.y);

        // indexLoading is set nonzero so OnclickHome's reset of it to 0 is visible; OnclickHome
        // also loads the Loading scene and zeroes indexMain, which OnclickReplay then sets to
        // ChallengeDeadCity.
        GameManager.indexLoading = 3;
        s.OnclickHome();
        Assert.Equal(("Loading", 0, 0), (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, GameManager.indexLoading, (int)GameManager.indexMain));
        s.OnclickReplay();
        Assert.Equal(IndexMain.ChallengeDeadCity, (int)GameManager.indexMain);
    }

    [Fact]
    public void EachDayDifficultyAndOutcomeGrantItsMaterials()
    {
        // Days 0 to 5 won on Easy each mark only bonus slot d % 3 and show x2 there, with no
        // material sprite. Each of slots 0, 1 and 2 is hit twice, so the counters read 4, 4, 4.
        for (int d = 0; d < 6; d++)
        {
            var s = Result((ChallengeDeadCity)d, EasyHardHell.Easy, true);
            Assert.Equal(Enumerable.Range(0, 3).Select(i => i == d % 3), s.bonusMaterial.Select(b => b.activeSelf));
            Assert.Equal("x2", s.textNumberMaterial[d % 3].text);
            Assert.Null(s.ImageMaterial[0].sprite);
        }
        Assert.Equal(new[] { 4, 4, 4, 0, 0, 0 }, Upgrades());
        // A loss pays x1 instead of x2 on the same Easy slot.
        Assert.Equal("x1", Result(ChallengeDeadCity.Thursday, EasyHardHell.Easy, false).textNumberMaterial[0].text);

        // A loss switches the skeleton from its starting Victory to Defeat and shows the three
        // Hell material sprites. Its board hides by 1.35 s and returns by 1.75 s, sooner than the
        // win's 2.65 s.
        var loss = Result(ChallengeDeadCity.Saturday, EasyHardHell.Hell, false);
        Assert.Equal("Defeat", loss.skeletonWin.AnimationState.GetCurrent(0).Animation.Name);
        Assert.Equal("x1", loss.textNumberMaterial[2].text);
        Assert.Equal(new[] { "Material103", "Material104", "Material105" }, loss.ImageMaterial.Select(i => i.sprite.name));
        Host.Run(1.3f);
        Assert.False(loss.Board.gameObject.activeSelf);
        Host.Run(0.4f);
        Assert.True(loss.Board.gameObject.activeSelf);

        // Sunday activates all three slots: x4 each on a Hell win, x1 each on a Hard loss.
        var sunday = Result(ChallengeDeadCity.Sunday, EasyHardHell.Hell, true);
        Assert.All(sunday.bonusMaterial, b => Assert.True(b.activeSelf));
        Assert.All(sunday.textNumberMaterial, t => Assert.Equal("x4", t.text));
        var hardLoss = Result(ChallengeDeadCity.Sunday, EasyHardHell.Hard, false);
        Assert.All(hardLoss.textNumberMaterial, t => Assert.Equal("x1", t.text));
        // The six wins give 12, then the Thursday loss adds 1, the Saturday loss 1, the Sunday
        // Hell win 12 and the Sunday Hard loss 3. The six counters therefore sum to 29.
        Assert.Equal(new[] { 6, 5, 5, 4, 4, 5 }, Upgrades());
    }

    [Fact]
    public void DropJumpsIntoItsClampThenBobs()
    {
        // This drop starts with its collider off and shadow hidden, while the gold drop keeps its
        // collider on.
        Transform root = Root();
        var drop = Add<AllDrop>(root);
        var collider = drop.gameObject.AddComponent<Collider2D>();
        collider.enabled = false;
        Host.Wire(drop);
        drop.Shadow.SetActive(false);
        var gold = Add<AllDrop>(root);
        gold.gameObject.AddComponent<Collider2D>();
        Host.Wire(gold);
        root.gameObject.SetActive(true);
        // Fixes the random offsets drawn by the two jumps so their landing spots are repeatable.
        foreach (float pin in new float[] { -2, 2, -2, -2 }) Random.Pinned.Enqueue(pin);
        drop.RunDoJump(new Vector3(0, 3), 1);
        gold.RunDoJumpGoldDungeon(new Vector3(-6, -2));
        Host.Run(0.5f);
        // At 0.5 s, mid-jump, the collider and shadow are both still off. By 1.05 s each drop has
        // landed at its asserted spot and both have come on.
        Assert.False(collider.enabled || drop.Shadow.activeSelf);
        Host.Run(0.55f);
        Near(new Vector3(3.7f, 1.4f), drop.transform.position);
        Near(new Vector3(-6.5f, -2.5f), gold.transform.position);
        Assert.True(collider.enabled && drop.Shadow.activeSelf);
        // After landing the item bobs: sampled one second apart, its y lies within 0.05 to 0.1
        // both times, and the shadow's x scale lies within 1.03 to 1.07.
        Host.Run(0.5f);
        Assert.InRange(drop.imgItem.localPosition.y, 0.05f, 0.1f);
        Assert.InRange(drop.Shadow.transform.localScale.x, 1.03f, 1.07f);
        Host.Run(1f);
        Assert.InRange(drop.imgItem.localPosition.y, 0.05f, 0.1f);
    }

    [Fact]
    public void JoystickArrowPointsAlongTheDrag()
    {
        Transform root = Root();
        var joy = Add<DemoJoy>(root);
        Host.Wire(joy);
        root.gameObject.SetActive(true);
        Host.Run(0.05f);
        // The (30, 30) drag points at 45° and puts the arrow at (45.255, 45.255), 64 units out.
        // The short (-5, 0) drag still puts it 64 out at (-64, 0), so only the direction is used.
        // Both z angles equal the drag angle minus 90: 45 − 90 = −45 and 180 − 90 = 90.
        var arrow = joy._arrow.GetComponent<RectTransform>();
        joy.MoveJoy(new Vector2(30, 30));
        Near(new Vector3(45.255f, 45.255f), arrow.anchoredPosition);
        Assert.Equal(-45f, arrow.eulerAngles.z, 3);
        joy.MoveJoy(new Vector2(-5, 0));
        Near(new Vector3(-64, 0), arrow.anchoredPosition);
        Assert.Equal(90f, arrow.eulerAngles.z, 3);
    }
}
