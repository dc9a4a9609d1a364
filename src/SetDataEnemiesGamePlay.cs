using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// An enemy's stats from Resources/Data/Enemies, attack, HP and armor grown by their levels; the
/// results stay in the fields.
/// </summary>
public class SetDataEnemiesGamePlay : MonoBehaviour
{
    public float hp, atk, crit, speedTrust, armor, dodge, antiMagic, percentMove, timeAtk;

    /// <summary>
    /// Each level above 1 adds the row's hpUp, atkUp or armorUp once.
    /// </summary>
    public void SetDataInfo(int key, int levelAP, int levelHP, int levelArmor)
    {
        float[] row = Resources.Load<TextAsset>("Data/Enemies").text.Split('\n').Skip(1)
            .Where(line => line.StartsWith(key + ","))
            .Select(line => line.Trim().Split(',').Select(value => float.Parse(value, CultureInfo.InvariantCulture)).ToArray()).First();
        hp = row[1] + row[10] * (levelHP - 1);
        atk = row[2] + row[11] * (levelAP - 1);
        crit = row[3];
        speedTrust = row[4];
        armor = row[5] + row[12] * (levelArmor - 1);
        dodge = row[6];
        antiMagic = row[7];
        percentMove = row[8];
        timeAtk = row[9];
    }
}
