using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens numberBuy chests of kind idChest when it starts: each adds one random item of level idChest
/// to the bag and shows it.
/// </summary>
public class OpenChest : MonoBehaviour
{
    public int idChest;
    public int numberBuy;
    public SetDataItemsInGame _SetIt;
    public Image imageItem;

    /// <summary>Item types a chest can hold.</summary>
    int[] typeItems = { 0, 3, 4, 5, 6, 7, 8 };

    void Start()
    {
        for (int i = 0; i < numberBuy; i++)
        {
            int type = typeItems[Random.Range(0, typeItems.Length)];
            ItemController it = DataController.GetInfoItemBytype(type, idChest, 2, 0);
            _SetIt.RandomStatItem(it);
            ItemController item = ItemController.Create((int)GameManager.countList,
                type, idChest, 2, 0, 0, (int)it.requied, -1, DataController.ItemBags.Count, it.nameImage,
                _SetIt.HP, _SetIt.ATK, _SetIt.Armor, _SetIt.AntiMagic,
                _SetIt.Speed, _SetIt.AtkSpeed, _SetIt.Dodge, _SetIt.Crit, _SetIt.CritDamage,
                _SetIt.subHP, _SetIt.subATK, _SetIt.subArmor, _SetIt.subAntiMagic,
                _SetIt.subSpeed, _SetIt.subAtkSpeed, _SetIt.subDodge, _SetIt.subCrit,
                "0", "0", "0", "0", "0", "0", "0", "0",
                it.priceUp, it.priceUpGem, (int)it.priceSell, _SetIt.idSubStat,
                _SetIt.idSubStat2, _SetIt.idSpecial, _SetIt.percentSpecial, "0", "0", 0, 0, 0, 0);
            DataController.ItemBags.Add(item);
            GameManager.countList++;
            imageItem.sprite = Resources.Load<Sprite>("ImageItem/" + it.nameImage);
        }
    }
}
