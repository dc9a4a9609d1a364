/*
 * Shows the Dead City result screen and grants its rewards once, in Start. It plays the Victory or
 * Defeat skeleton animation and drops it in with a bounce. It then adds bonus materials to
 * GameManager.MaterialUpgrade by weekday, difficulty and outcome, and prints the elapsed time.
 * When the Spine animation completes, AnimComplete waits briefly and AfterAnim slides the skeleton
 * away to reveal the result board. The home and replay buttons then leave through the Loading
 * scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Framework.Game;
using System;
using Spine.Unity;
using DG.Tweening;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class SystemClearDeadCity : MonoBehaviour
{

    public int _time;
    public Text textTime;
    public Text[] textNumberMaterial;
    public GameObject[] bonusMaterial;
    public GameObject effects;
    public RectTransform Board;
    public SkeletonGraphic skeletonWin;

    public Image[] ImageMaterial;

    [HideInInspector]
    public bool isWin;
    int total;
    int number;
    int idmaterial;
    void Start()
    {
        // The board stays hidden until AfterAnim, and the completion handler subscribed here
        // drives the rest of the sequence.
        Board.gameObject.SetActive(false);
        skeletonWin.AnimationState.Complete += AnimComplete;
        // isWin must be set before Start runs, because it chooses both the animation and the
        // reward amounts.
        if (!isWin)
        {
            SetAnimSkeletonWinLose("Defeat");
        }
        else
        {
            SetAnimSkeletonWinLose("Victory");
            StartCoroutine(StartEffectFireWork());
        }
        RectTransform rectTransform = skeletonWin.GetComponent<RectTransform>();
        // The skeleton starts 200 units above its resting point and bounces down to y 0 over half
        // a second.
        rectTransform.anchoredPosition = new Vector3(0, 200, 0);
        rectTransform.DOAnchorPosY(0, 0.5f).SetEase(Ease.OutBounce);
        SetBonusMaterial();
        SettextTime();
    }

    void SettextTime()
    {
        // Shows the elapsed time out of a 120 s limit. Example: _time 45 gives 75 s, shown as
        // 01:15.
        int elapsedSeconds = 120 - _time;
        int seconds = elapsedSeconds % 60;
        int minutes = (elapsedSeconds / 60) % 60;
        textTime.text = string.Format("{0:00}:{1:00}", minutes, seconds);
    }

    void SetBonusMaterial()
    {
        // Monday and Thursday give material 0, Tuesday and Friday material 1, and Wednesday and
        // Saturday material 2. Sunday sets total to 3 for all three and leaves idmaterial at its
        // previous value, which the Sunday branches below never read.
        switch (GameManager.idDay)
        {
            case ChallengeDeadCity.Monday:
                total = 1;
                idmaterial = 0;
                break;
            case ChallengeDeadCity.Tuesday:
                total = 1;
                idmaterial = 1;
                break;
            case ChallengeDeadCity.Wednesday:
                total = 1;
                idmaterial = 2;
                break;
            case ChallengeDeadCity.Thursday:
                total = 1;
                idmaterial = 0;
                break;
            case ChallengeDeadCity.Friday:
                total = 1;
                idmaterial = 1;
                break;
            case ChallengeDeadCity.Saturday:
                total = 1;
                idmaterial = 2;
                break;
            case ChallengeDeadCity.Sunday:
                //Full material
                total = 3;
                break;

        }

        // Shows only the day's bonus slot, or every slot when total is 3.
        for (int i = 0; i < bonusMaterial.Length; i++)
        {
            if (total != 3)
            {
                if (i == idmaterial)
                {
                    bonusMaterial[i].SetActive(true);
                }
                else
                {
                    bonusMaterial[i].SetActive(false);
                }
            }
            else
            {
                bonusMaterial[i].SetActive(true);
            }
        }
        // A win pays 2 on Easy, 5 on Hard and 4 on Hell per granted material, and a loss pays 1 in
        // each mode. Other modes grant nothing and set no text. For example, Hard on a Friday with
        // a win adds 5 to MaterialUpgrade[1] and shows x5 in slot 1.
        switch (GameManager.key_EasyHardHelllOtherMode)
        {
            case (int)EasyHardHell.Easy:
                if (isWin)
                {
                    if (GameManager.idDay == ChallengeDeadCity.Sunday)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            GameManager.MaterialUpgrade[i] += (2);
                            textNumberMaterial[i].text = "x" + (2);
                        }
                    }
                    else
                    {
                        GameManager.MaterialUpgrade[idmaterial] += (2);
                        textNumberMaterial[idmaterial].text = "x" + (2);
                    }
                }
                else
                {
                    if (GameManager.idDay == ChallengeDeadCity.Sunday)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            GameManager.MaterialUpgrade[i] += (1);
                            textNumberMaterial[i].text = "x" + (1);
                        }
                    }
                    else
                    {
                        GameManager.MaterialUpgrade[idmaterial] += (1);
                        textNumberMaterial[idmaterial].text = "x" + (1);
                    }
                }
                break;
            case (int)EasyHardHell.Hard:
                if (isWin)
                {
                    if (GameManager.idDay == ChallengeDeadCity.Sunday)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            GameManager.MaterialUpgrade[i] += (5);
                            textNumberMaterial[i].text = "x" + (5);
                        }
                    }
                    else
                    {
                        GameManager.MaterialUpgrade[idmaterial] += (5);
                        textNumberMaterial[idmaterial].text = "x" + (5);
                    }
                }
                else
                {
                    if (GameManager.idDay == ChallengeDeadCity.Sunday)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            GameManager.MaterialUpgrade[i] += (1);
                            textNumberMaterial[i].text = "x" + (1);
                        }
                    }
                    else
                    {
                        GameManager.MaterialUpgrade[idmaterial] += (1);
                        textNumberMaterial[idmaterial].text = "x" + (1);
                    }
                }
                break;
            case (int)EasyHardHell.Hell:
                // Hell pays into MaterialUpgrade 3 to 5 instead of 0 to 2 and swaps the slot
                // images to sprites numbered from 103 loaded from Resources, shown at native size.
                // For example, Hell on a Wednesday with a loss adds 1 to MaterialUpgrade[5] and
                // labels slot 2.
                for (int i = 0; i < ImageMaterial.Length; i++)
                {
                    Sprite sprite = Resources.Load<Sprite>("ImageMaterial/Material" + (103+i));
                    ImageMaterial[i].sprite = sprite;
                    ImageMaterial[i].SetNativeSize();
                }
                if (isWin)
                {
                    if (GameManager.idDay == ChallengeDeadCity.Sunday)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            GameManager.MaterialUpgrade[i+3] += (4);
                            textNumberMaterial[i].text = "x" + (4);
                        }
                    }
                    else
                    {
                        GameManager.MaterialUpgrade[idmaterial+3] += (4);
                        textNumberMaterial[idmaterial].text = "x" + (4);
                    }
                }
                else
                {
                    if (GameManager.idDay == ChallengeDeadCity.Sunday)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            GameManager.MaterialUpgrade[i+3] += (1);
                            textNumberMaterial[i].text = "x" + (1);
                        }
                    }
                    else
                    {
                        GameManager.MaterialUpgrade[idmaterial+3] += (1);
                        textNumberMaterial[idmaterial].text = "x" + (1);
                    }
                }
                break;
        }

    }

    IEnumerator StartEffectFireWork()
    {
        // Spawns ten firework effects under this object at a random scale from 70 to 199 and
        // random positions within ±750 by ±350. Each is destroyed after 5 seconds, with 0.1 to 0.6
        // seconds between them.
        for (int i = 0; i < 10; i++)
        {
            var effect = Instantiate(effects);
            effect.transform.SetParent(transform);
            int scale = UnityEngine.Random.Range(70, 200);
            effect.transform.localScale = new Vector3(scale, scale, scale);
            effect.GetComponent<RectTransform>().anchoredPosition = new Vector2(UnityEngine.Random.Range(-750, 750), UnityEngine.Random.Range(-350, 350));
            Destroy(effect, 5f);
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.6f));
        }
    }

    void AnimComplete(Spine.TrackEntry entry)
    {
        // Victory waits one second and Defeat half a second before the board appears, and other
        // animation names do nothing.
        if (entry.animation.name == "Victory")
        {
            StartCoroutine(AfterAnim(1f));
        }
        else if (entry.animation.name == "Defeat")
        {
            StartCoroutine(AfterAnim(0.5f));
        }
    }

    public void SetAnimSkeletonWinLose(string name, bool loop = false)
    {
        // The call is skipped when track 0 already plays the requested animation, so it does not
        // restart. Track 0 must have a current entry for this name check.
        if (skeletonWin.AnimationState.GetCurrent(0).Animation.Name != name)
        {
            skeletonWin.AnimationState.SetAnimation(0, name, loop);
        }
    }

    IEnumerator AfterAnim(float time)
    {
        yield return new WaitForSeconds(time);
        // Moves the skeleton to local y 1500 while the board is activated, scaled to 1 and moved
        // to anchored y 0 over a quarter second.
        skeletonWin.transform.DOLocalMoveY(1500, 0.5f).SetEase(Ease.Linear);
        Board.gameObject.SetActive(true);
        Board.transform.DOScale(1, 0.25f).SetEase(Ease.Linear);
        Board.DOAnchorPosY(0, 0.25f).SetEase(Ease.Linear);
    }

    public void OnclickHome()
    {
        GameManager.indexLoading = 0;
        SceneManager.LoadScene("Loading");
    }

    public void OnclickReplay()
    {
        // The only difference from OnclickHome is that indexMain is set to the Dead City challenge
        // before the Loading scene loads.
        GameManager.indexLoading = 0;
        GameManager.indexMain = (ObscuredInt)IndexMain.ChallengeDeadCity;
        SceneManager.LoadScene("Loading");
    }
}
