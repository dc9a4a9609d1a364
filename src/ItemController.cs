using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// One piece of gear in the bag. The save keeps either this obscured form or the plain
/// ItemControllerObs; CreateList turns one list into the other.
/// </summary>
[System.Serializable]
public class ItemController
{
    /// <summary>
    /// Obscured counterparts of ItemControllerObs's plain fields with the same names; a new field
    /// belongs in both classes and in Create.
    /// </summary>
    public ObscuredInt id, type, levelID, idColor, heroID, level, requied, isUse, idBag;
    public string nameImage;
    public ObscuredInt HP, ATK, Armor, AntiMagic, Speed, AtkSpeed, Dodge, Crit, CritDamage;
    public ObscuredInt subHP, subATK, subArmor, subAntiMagic, subSpeed, subAtkSpeed, subDodge, subCrit;
    public string gem1, gem2, gem3, gem4, gem5, gem6, gem7, gem8;
    public ObscuredInt priceUp, priceUpGem, priceSell, idSubStat, idSubStat2, idSpecial, percentSpecial;
    public string effect1, effect2;
    public ObscuredInt isLock;
    /// <summary>
    /// exp is a plain float in both forms, never obscured.
    /// </summary>
    public float exp;
    public ObscuredInt star, isNew;

    /// <summary>
    /// Takes every value in the order of the fields above; isUse -1 means the item lies in the bag.
    /// </summary>
    public static ItemController Create(int id, int type, int levelID, int idColor, int heroID, int level, int requied, int isUse, int idBag, string nameImage,
        int HP, int ATK, int Armor, int AntiMagic, int Speed, int AtkSpeed, int Dodge, int Crit, int CritDamage,
        int subHP, int subATK, int subArmor, int subAntiMagic, int subSpeed, int subAtkSpeed, int subDodge, int subCrit,
        string gem1, string gem2, string gem3, string gem4, string gem5, string gem6, string gem7, string gem8,
        int priceUp, int priceUpGem, int priceSell, int idSubStat, int idSubStat2, int idSpecial, int percentSpecial,
        string effect1, string effect2, int isLock, float exp, int star, int isNew)
    {
        // Each int converts to ObscuredInt on assignment; the parameters follow the field order,
        // and a call passes all 48 values.
        ItemController item = new ItemController();
        item.id = id;
        item.type = type;
        item.levelID = levelID;
        item.idColor = idColor;
        item.heroID = heroID;
        item.level = level;
        item.requied = requied;
        item.isUse = isUse;
        item.idBag = idBag;
        item.nameImage = nameImage;
        item.HP = HP;
        item.ATK = ATK;
        item.Armor = Armor;
        item.AntiMagic = AntiMagic;
        item.Speed = Speed;
        item.AtkSpeed = AtkSpeed;
        item.Dodge = Dodge;
        item.Crit = Crit;
        item.CritDamage = CritDamage;
        item.subHP = subHP;
        item.subATK = subATK;
        item.subArmor = subArmor;
        item.subAntiMagic = subAntiMagic;
        item.subSpeed = subSpeed;
        item.subAtkSpeed = subAtkSpeed;
        item.subDodge = subDodge;
        item.subCrit = subCrit;
        item.gem1 = gem1;
        item.gem2 = gem2;
        item.gem3 = gem3;
        item.gem4 = gem4;
        item.gem5 = gem5;
        item.gem6 = gem6;
        item.gem7 = gem7;
        item.gem8 = gem8;
        item.priceUp = priceUp;
        item.priceUpGem = priceUpGem;
        item.priceSell = priceSell;
        item.idSubStat = idSubStat;
        item.idSubStat2 = idSubStat2;
        item.idSpecial = idSpecial;
        item.percentSpecial = percentSpecial;
        item.effect1 = effect1;
        item.effect2 = effect2;
        item.isLock = isLock;
        item.exp = exp;
        item.star = star;
        item.isNew = isNew;
        return item;
    }

    /// <summary>
    /// Plain to obscured, as when reading a save that holds the older plain form.
    /// </summary>
    public static List<ItemController> CreateList(List<ItemControllerObs> list)
    {
        return JsonHelper.ConvertList<ItemControllerObs, ItemController>(list);
    }

    /// <summary>
    /// Obscured to plain, the reverse of the overload above.
    /// </summary>
    public static List<ItemControllerObs> CreateList(List<ItemController> list)
    {
        return JsonHelper.ConvertList<ItemController, ItemControllerObs>(list);
    }
}

/// <summary>
/// The plain form of ItemController, as older saves hold it.
/// </summary>
[System.Serializable]
public class ItemControllerObs
{
    /// <summary>
    /// Same names and order as ItemController's fields, with int in place of ObscuredInt.
    /// </summary>
    public int id, type, levelID, idColor, heroID, level, requied, isUse, idBag;
    public string nameImage;
    public int HP, ATK, Armor, AntiMagic, Speed, AtkSpeed, Dodge, Crit, CritDamage;
    public int subHP, subATK, subArmor, subAntiMagic, subSpeed, subAtkSpeed, subDodge, subCrit;
    public string gem1, gem2, gem3, gem4, gem5, gem6, gem7, gem8;
    public int priceUp, priceUpGem, priceSell, idSubStat, idSubStat2, idSpecial, percentSpecial;
    public string effect1, effect2;
    public int isLock;
    public float exp;
    public int star, isNew;
}
