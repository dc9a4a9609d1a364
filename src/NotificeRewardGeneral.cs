/*
 * Reward popup that scales its board up from zero and shows either a single reward or a row of
 * material icons. SetBonus picks the material, item or Genling view from a numeric reward type.
 * SetBonusMulti creates one icon per id/count pair and hands the whole batch to
 * GameManager.GetYourReward.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class NotificeRewardGeneral : MonoBehaviour
{
    public GameObject Board;
    public GameObject Item;
    public GameObject Genling;
    public GameObject bgMaterial;
    public Image ImageBonus;
    public Image ImageItem;
    public Text textBonus;
    public Sprite[] spriteBonus;
    public Transform _posRewards;
    public GameObject _rewardSingle;

    private void Start()
    {
        this.Board.transform.localScale = Vector3.zero;
        // Grows the board from zero to full size over 0.25 seconds, linearly, when the popup
        // appears.
        this.Board.transform.DOScale(1f, 0.25f).SetEase(DG.Tweening.Ease.Linear);
    }
    public void SetBonusMulti(int[] id, int[] count)
    {
        _rewardSingle.SetActive(false);
        // id and count are parallel arrays; count needs at least as many entries as id.
        for (int i = 0; i < id.Length; i++)
        {
            // Loads the icon prefab by name, e.g. id 5 loads "_MaterialShow/icon5".
            GameObject material = Instantiate(Resources.Load("_MaterialShow/icon" + id[i]) as GameObject, _posRewards);
            material.transform.parent = _posRewards;
            material.transform.localScale = Vector3.one;
            material.GetComponent<IconMaterial>().SetInfo(id[i], count[i], true);
        }

        GameManager.GetYourReward(id, count, this.transform.root);
    }

    public void SetBonus(int type, int number, string nameItem)
    {
        _rewardSingle.SetActive(true);
        // Types below 18, plus 20, use the material view; types 0–3 are shrunk to 0.35 scale.
        if (type < 18 || type == 20) // materials and Medal Point
        {
            bgMaterial.SetActive(true);
            Item.SetActive(false);
            Genling.SetActive(false);
            if (type < 4)
            {
                ImageBonus.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);
            }
            else
            {
                ImageBonus.transform.localScale = Vector3.one;
            }
            if (type == 20)
            {
                // Type 20 has no sprite at its own index and takes spriteBonus[18], which types 18
                // and 19 never use here.
                ImageBonus.sprite = spriteBonus[18];
            }
            else
            {
                ImageBonus.sprite = spriteBonus[type];
            }
            ImageBonus.SetNativeSize();
            textBonus.text = "x" + number.ToString();

        }
        else if (type == 18) // Item
        {
            // Item type loads its sprite by name from "ImageItem/".
            Sprite sprItem = Resources.Load<Sprite>("ImageItem/" + nameItem);
            ImageItem.sprite = sprItem;
            ImageItem.SetNativeSize();
            bgMaterial.SetActive(false);
            Item.SetActive(true);
            Genling.SetActive(false);
        }
        else if (type == 19) // Genlings
        {
            Genling.SetActive(true);
            bgMaterial.SetActive(false);
            Item.SetActive(false);
        }
    }
    public void OnclickOk()
    {
        Destroy(gameObject);
    }
}
