/*
 * Avatar picker popup. It scales in, then greys out, disables and moves to the end every avatar
 * whose hero level is 0 or less. Picking an avatar stores its index in GameManager.idAvatar,
 * refreshes the character info, and scales the popup out before destroying it.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PickAvatar : MonoBehaviour {

    public Button[] button;
    public Image[] avar;
    public Material materialGray;
    public InfoCharacterController _infoCha;
    public Transform board;

    void Start () {

        board.localScale = Vector3.zero;
        board.DOScale (1, 0.5f).SetEase (Ease.Linear);
        SetAvartar ();
    }

    /// <summary>
    /// Index i is shared by button, avar and levelHero, so avar and levelHero need at least as many
    /// entries as button.
    /// </summary>
    void SetAvartar () {
        for (int i = 0; i < button.Length; i++) {
            if (GameManager.levelHero[i] > 0) {
                avar[i].material = null;
                button[i].interactable = true;
            } else {
                avar[i].material = materialGray;
                button[i].transform.SetAsLastSibling ();
                button[i].interactable = false;
            }
        }

    }

    public void OnclickAvatar (int idAvar) {
        GameManager.idAvatar = idAvar;
        _infoCha.SetAvatar ();

        OnclickClose ();
    }

    public void OnclickClose () {
        board.DOScale (0, 0.25f).SetEase (Ease.Linear).OnComplete (DestroyObject);
    }

    void DestroyObject () {
        Destroy (gameObject);
    }

}
