using UnityEngine;

/// <summary>
/// Rolls the stats of a new item from its base item; the results stay in the fields for the
/// caller to build the item with.
/// </summary>
public class SetDataItemsInGame : MonoBehaviour
{
    public int HP, ATK, Armor, AntiMagic, Speed, AtkSpeed, Dodge, Crit, CritDamage;
    public int subHP, subATK, subArmor, subAntiMagic, subSpeed, subAtkSpeed, subDodge, subCrit;
    public int idSubStat, idSubStat2, idSpecial, percentSpecial;

    /// <summary>
    /// Main stats land within 10% of the base item's; two different sub-stats (ids 0..7 in the
    /// order subHP..subCrit) get 1 to 5 points a level; a special (0..4) gets 5 to 15 percent.
    /// </summary>
    public void RandomStatItem(ItemController item)
    {
        HP = Roll(item.HP);
        ATK = Roll(item.ATK);
        Armor = Roll(item.Armor);
        AntiMagic = Roll(item.AntiMagic);
        Speed = Roll(item.Speed);
        AtkSpeed = Roll(item.AtkSpeed);
        Dodge = Roll(item.Dodge);
        Crit = Roll(item.Crit);
        CritDamage = Roll(item.CritDamage);

        idSubStat = Random.Range(0, 8);
        idSubStat2 = (idSubStat + Random.Range(1, 8)) % 8;
        int[] sub = new int[8];
        sub[idSubStat] = Random.Range(1, 6) * item.levelID;
        sub[idSubStat2] = Random.Range(1, 6) * item.levelID;
        subHP = sub[0];
        subATK = sub[1];
        subArmor = sub[2];
        subAntiMagic = sub[3];
        subSpeed = sub[4];
        subAtkSpeed = sub[5];
        subDodge = sub[6];
        subCrit = sub[7];

        idSpecial = Random.Range(0, 5);
        percentSpecial = Random.Range(5, 16);
    }

    static int Roll(int baseValue)
    {
        return Mathf.RoundToInt(baseValue * Random.Range(0.9f, 1.1f));
    }
}
