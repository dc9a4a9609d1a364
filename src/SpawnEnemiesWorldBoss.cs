/*
 * Spawns a single world boss for a battle: Awake fades the start panel, RunReadyGo schedules
 * SpawnEnemy one second later unless isStopGame is set, and InstanceChild takes the prefab from
 * Boss by GameManager.idWorldBoss, places it, puts it on team 1 inside a fixed movement box, fills
 * its attributes from _setDataEnemies and adds it to GameManager.AllEnemies.
 */
using UnityEngine;
using UnityEngine.UI;
using Framework.Character;
using Framework.Extensions;
using Framework.Attributes;

using DG.Tweening;

public class SpawnEnemiesWorldBoss : MonoBehaviour
{
    public Image _startPanel;
    public UIWorldBoss _UIGamePlay;
    public SetDataEnemiesGamePlay _setDataEnemies;
    public GameObject[] Boss;
    /// <summary>
    /// Indexed by the same id as Boss, so the id must be 0 to 2; for example id 1 spawns Boss[1] at
    /// x = -2.
    /// </summary>
    private Vector3[] posBoss = new Vector3[] { new Vector3(1.2f, 0, 0), new Vector3(-2f, 0, 0), new Vector3(0, 0, 0) };
    bool isStopGame;

    private void Awake()
    {
        _startPanel.gameObject.SetActive(true);
        // Tweens alpha from 1 to 0 over one second; only the colour changes, and the panel object
        // stays active.
        LeanTween.value(1, 0, 1).setOnUpdate((float value) =>
        {
            Color col = _startPanel.color;
            col.a = value;
            _startPanel.color = col;
        });
    }

    public void RunReadyGo()
    {
        if (!isStopGame)
        {
            // Invoke finds the method by this name string, so renaming SpawnEnemy without updating
            // the string stops the spawn.
            Invoke("SpawnEnemy", 1f);
        }
    }

    void SpawnEnemy()
    {
        // Attack, HP and armor levels are fixed at 1 here.
        InstanceChild((int)GameManager.idWorldBoss, 1, 1, 1);
    }

    private void InstanceChild(int id, int levelAP, int levelHP, int levelArmor)
    {
        GameObject _enemy = PoolFactory.Spawn(Boss[id], posBoss[id], Quaternion.identity);
        Actor _actorEnemy = _enemy.GetComponent<Actor>();
        _actorEnemy.ChangeTeam(1);////chuyen phe dich
        _actorEnemy.MovementEngine.UsingObstacleDetection = false;
        _actorEnemy.MovementEngine.UsingUnstuck = false;
        _actorEnemy.MovementEngine.MovementBound.XHigh = 7f;
        _actorEnemy.MovementEngine.MovementBound.XLow = -7f;
        _actorEnemy.MovementEngine.MovementBound.YHigh = 3f;
        _actorEnemy.MovementEngine.MovementBound.YLow = -4;

        int _key = 1000;
        AttributeGroup _actorEnemyAttributes = _enemy.GetComponent<AttributeGroup>();
        // The attribute reads below come after this call, so they use the state it leaves on
        // _setDataEnemies for key 1000 and these levels.
        _setDataEnemies.SetDataInfo(_key, levelAP, levelHP, levelArmor);
        _actorEnemyAttributes.SetBaseValue("hp", _setDataEnemies.hp, true);
        _actorEnemyAttributes.SetBaseValue("attack", _setDataEnemies.atk, true);
        // Percent values are divided by 100f, so a crit of 25 becomes 0.25; the float literal
        // keeps the division fractional.
        _actorEnemyAttributes.SetBaseValue("crit", (_setDataEnemies.crit / 100f), true);
        _actorEnemyAttributes.SetBaseValue("speed", _setDataEnemies.speedTrust, true);

        _actorEnemyAttributes.SetBaseValue("armor", _setDataEnemies.armor, true);
        _actorEnemyAttributes.SetBaseValue("evasion", _setDataEnemies.dodge / 100f, true);
        _actorEnemyAttributes.SetBaseValue("antimagic", _setDataEnemies.antiMagic / 100f, true);
        _actorEnemyAttributes.SetBaseValue("moving_chance", _setDataEnemies.percentMove / 100f, true);
        _actorEnemyAttributes.SetBaseValue("dmg receive mul", 1f, true);
        _actorEnemyAttributes.SetBaseValue("time cd", _setDataEnemies.timeAtk, true);
        _actorEnemyAttributes.SetBaseValue("hurt chance", 0.15f, true);
        GameManager.AllEnemies.Add(_enemy);
    }

}
