/*
 * Spawns the Dead City enemy waves. Awake warms object pools for each enemy prefab and the elite,
 * and Start picks stat levels by difficulty. RunReadyGo starts a loop that spawns a wave 2.5 s
 * later and then every 20 s until StopSpawn. Each wave picks a random set of spawn gates, then
 * spawns eight enemies 0.2 s apart, each set up with team, movement bounds and attributes looked
 * up through SetDataEnemiesGamePlay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Spine.Unity;

using Framework.AI;
using Framework.Character;
using Framework.Attributes;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class SpawnEnemiesDeadCity : MonoBehaviour
{

    public Image _startPanel;
    int MonsterlevelAP;
    int MonsterlevelHP;
    int MonsterlevelArmor;

    int MonsterlevelAPElite;
    int MonsterlevelHPElite;
    int MonsterlevelArmorElite;

    public DeadCityGamePlay _UIGamePlay;
    public SetDataEnemiesGamePlay _setDataEnemies;
    public GameObject[] AllPrefab;
    public GameObject Elite;

    bool isStopGame;
    IEnumerator coroutine;

    int[] ListIDMonster = { 0, 1, 0, 2, 0, 0, 3, 2 };
    int idPosEnemy;
    int[] numberGate = { 2, 3, 4, 4, 2, 3 };
    int countTut;
    public int countWave;
    List<int> ListDir = new List<int>();
    List<int> listNumber = new List<int>();
    private void Awake()
    {
        // Holds a coroutine from the start so StopSpawn has a value before any wave.
        // SpawnEnemyStage replaces it on each wave, so it always refers to the most recent one.
        coroutine = Spawn();
        for (int i = 0; i < AllPrefab.Length; i++)
        {
            GameObject prefab = AllPrefab[i];
            if (prefab != null)
            {
                // Loads the skeleton data and creates six pooled instances per prefab, or one for
                // the elite, ahead of play. Null prefab slots are skipped.
                prefab.GetComponentInChildren<SkeletonAnimation>().skeletonDataAsset.GetSkeletonData(false);
                PoolFactory.WarmPool(prefab, 6);
            }
        }

        if (Elite != null)
        {
            Elite.GetComponentInChildren<SkeletonAnimation>().skeletonDataAsset.GetSkeletonData(false);
            PoolFactory.WarmPool(Elite, 1);
        }
        _startPanel.gameObject.SetActive(true);
        // Fades the start panel's alpha from 1 to 0 over one second.
        LeanTween.value(1, 0, 1).setOnUpdate((value) =>
        {
            Color _color = _startPanel.color;
            _color.a = value;
            _startPanel.color = _color;
        });
    }
    void Start()
    {
        // Modes other than Easy, Hard and Hell leave every level at 0.
        if(GameManager.key_EasyHardHelllOtherMode == (ObscuredInt)EasyHardHell.Easy)
        {
            MonsterlevelAP = 1;
            MonsterlevelHP = 1;
            MonsterlevelArmor = 1;

            MonsterlevelAPElite = 1;
            MonsterlevelHPElite = 1;
            MonsterlevelArmorElite = 1;
        }else if(GameManager.key_EasyHardHelllOtherMode == (ObscuredInt)EasyHardHell.Hard)
        {
            MonsterlevelAP = 3;
            MonsterlevelHP = 40;
            MonsterlevelArmor = 5;

            MonsterlevelAPElite = 2;
            MonsterlevelHPElite = 8;
            MonsterlevelArmorElite = 2;            
        }else if(GameManager.key_EasyHardHelllOtherMode == (ObscuredInt)EasyHardHell.Hell)
        {
            MonsterlevelAP = 5;
            MonsterlevelHP = 100;
            MonsterlevelArmor = 13;

            MonsterlevelAPElite = 4;
            MonsterlevelHPElite = 18;
            MonsterlevelArmorElite = 4;
        }
        

    }

    #region Create Enemy
    public void RunReadyGo()
    {
        if (!isStopGame)
            Invoke("SpawnEnemy", 2.5f);
    }

    private void SpawnEnemy()
    {
        SpawnEnemyStage();
        // Because it reschedules itself, waves keep coming every 20 seconds after the first call
        // until StopSpawn cancels the invoke.
        Invoke("SpawnEnemy", 20f);
    }

    public void StopSpawn()
    {
        isStopGame = true;
        if (coroutine != null)
            StopCoroutine(coroutine);
        CancelInvoke("SpawnEnemy");
    }
    private void SpawnEnemyStage()
    {
        coroutine = Spawn();
        StartCoroutine(coroutine);
    }

    public void SpawnElite()
    {
        InstanceChild(4, MonsterlevelAPElite, MonsterlevelHPElite, MonsterlevelArmorElite);
    }

    IEnumerator Spawn()
    {
        // Draws numberGate[countWave] distinct gates from 0 to 3 without replacement. For example,
        // countWave 1 opens 3 of the 4 gates. countWave must stay within the six entries of
        // numberGate.
        ListDir.Clear();
        listNumber.Clear();
        for (int i = 0; i < 4; i++)
        {
            listNumber.Add(i);
        }
        for (int i = 0; i < numberGate[countWave]; i++)
        {
            int indexAdd = Random.Range(0, listNumber.Count);
            ListDir.Add(listNumber[indexAdd]);
            listNumber.RemoveAt(indexAdd);
        }
        // The eight entries of ListIDMonster choose the prefab for each spawn, so one wave takes
        // about 1.6 seconds.
        for (int i = 0; i < ListIDMonster.Length; i++)
        {
            yield return new WaitForSeconds(0.2f);
            InstanceChild(ListIDMonster[i], MonsterlevelAP, MonsterlevelHP, MonsterlevelArmor);
        }
    }

    void InstanceChild(int id, int levelAP, int levelHP, int levelArmor)
    {
        GameObject go;
        // Regular ids pick one of this wave's gates: 0 is (9,3), 1 is (9,-3), 2 is (-9,3) and any
        // other is (-9,-3). Ids of 4 or above use the elite at (9,-1) and never read ListDir.
        if (id < 4)
        {
            int ran = Random.Range(0, ListDir.Count);
            int dir = ListDir[ran];
            if (dir == 0)
            {
                go = PoolFactory.Spawn(AllPrefab[id], new Vector3(9, 3, 0), Quaternion.identity);
            }
            else if (dir == 1)
            {
                go = PoolFactory.Spawn(AllPrefab[id], new Vector3(9, -3, 0), Quaternion.identity);
            }
            else if (dir == 2)
            {
                go = PoolFactory.Spawn(AllPrefab[id], new Vector3(-9, 3, 0), Quaternion.identity);
            }
            else
            {
                go = PoolFactory.Spawn(AllPrefab[id], new Vector3(-9, -3, 0), Quaternion.identity);
            }
        }
        else
        {
            go = PoolFactory.Spawn(Elite, new Vector3(9, -1, 0), Quaternion.identity);
        }
        Actor actor = go.GetComponent<Actor>();
        actor.ChangeTeam(1);
        actor.MovementEngine.UsingObstacleDetection = false;
        actor.MovementEngine.UsingUnstuck = false;
        actor.MovementEngine.MovementBound.XHigh = 7f;
        actor.MovementEngine.MovementBound.XLow = -7f;
        actor.MovementEngine.MovementBound.YHigh = 3f;
        actor.MovementEngine.MovementBound.YLow = -4;

        // Stat rows are looked up by 500 plus the id, so the elite (id 4) uses 504. SetDataInfo
        // fills the _setDataEnemies fields that the next lines read, so it must run first.
        // Percentages are divided by 100, so a crit of 25 becomes 0.25.
        int key = 500 + id;

        AttributeGroup attr = go.GetComponent<AttributeGroup>();

        _setDataEnemies.SetDataInfo(key, levelAP, levelHP, levelArmor);
        attr.SetBaseValue("hp", _setDataEnemies.hp, true);
        attr.SetBaseValue("attack", _setDataEnemies.atk, true);
        attr.SetBaseValue("crit", _setDataEnemies.crit / 100f, true);
        attr.SetBaseValue("speed", _setDataEnemies.speedTrust, true);
        attr.SetBaseValue("armor", _setDataEnemies.armor, true);
        attr.SetBaseValue("evasion", _setDataEnemies.dodge / 100f, true);
        attr.SetBaseValue("antimagic", _setDataEnemies.antiMagic / 100f, true);
        attr.SetBaseValue("moving_chance", _setDataEnemies.percentMove / 100f, true);
        attr.SetBaseValue("dmg receive mul", 1f, true);
        attr.SetBaseValue("time cd", _setDataEnemies.timeAtk, true);
        attr.SetBaseValue("hurt chance", 0.15f, true);
        GameManager.AllEnemies.Add(go);
    }

    void NextStage()
    {
        // Moves to the next numberGate entry and starts that wave after one second.
        countWave++;
        Invoke("SpawnEnemyStage", 1f);
    }

    public void InstanceEnemy()
    {
        if (!isStopGame)
        {
            SpawnEnemyStage();

        }
    }
    #endregion

}
