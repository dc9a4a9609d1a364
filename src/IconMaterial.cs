using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A material's icon with its count.
/// </summary>
public class IconMaterial : MonoBehaviour
{
    public Image icon;
    public Text textNumber;

    public void SetInfo(int idMaterial, int number, bool isShowNumber)
    {
        // Example: idMaterial 7 loads the sprite at ImageMaterial/Material7.
        icon.sprite = Resources.Load<Sprite>("ImageMaterial/Material" + idMaterial);
        textNumber.text = "x" + number;
        textNumber.gameObject.SetActive(isShowNumber);
    }
}
