/*
 * Scatters a dropped pickup. A one-second DOTween jump carries it to a random point near posJump,
 * clamped into the play area. When the jump completes, RunAnim enables its collider and shows the
 * shadow. It then starts two endless yoyo loops: one bobs the image up and down, and the other
 * pulses the shadow's scale.
 */
using DG.Tweening;
using UnityEngine;

public class AllDrop : MonoBehaviour
{

    public int number;
    public GameObject Shadow;
    public Transform imgItem;

    public void RunDoJump(Vector3 posJump, int countWave)
    {
        // X is clamped to an 11-unit window that shifts 9.2 units per wave; for countWave 2 that
        // is -5.5+18.4=12.9 to 23.9. Y is clamped to the range -4 to 1.4.
        Vector3 posFinish = new Vector3(Mathf.Clamp(posJump.x + UnityEngine.Random.Range(-2f, 2f), -5.5f + (9.2f * countWave), 5.5f + (9.2f * (countWave))),
            Mathf.Clamp(posJump.y + UnityEngine.Random.Range(-2f, 2f), -4f, 1.4f));
        transform.DOJump(posFinish, 2f, 1, 1f).SetEase(Ease.Linear).OnComplete(RunAnim);

    }

    public void RunAnim()
    {
        GetComponent<Collider2D>().enabled = true;
        Shadow.SetActive(true);
        imgItem.DOLocalMoveY(.15f, 1f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        Shadow.transform.DOScale(Shadow.transform.localScale.x + .1f, 1f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);

    }

    public void RunDoJumpGoldDungeon(Vector3 posJump)
    {
        Vector3 posFinish = new Vector3(Mathf.Clamp(posJump.x + UnityEngine.Random.Range(-2f, 2f), -6.5f, 6.5f),
            Mathf.Clamp(posJump.y + UnityEngine.Random.Range(-2f, 2f), -2.5f, 2f));
        transform.DOJump(posFinish, 2f, 1, 1f).SetEase(Ease.Linear).OnComplete(RunAnim);
    }
}
