using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's card; it shows the chosen avatar.
/// </summary>
public class InfoCharacterController : MonoBehaviour
{
    public Image avatar;

    public void SetAvatar()
    {
        avatar.sprite = Resources.Load<Sprite>("Avatar/Avatar" + GameManager.idAvatar);
    }
}
