/*
 * Plays a gift-box opening sequence in three Spine stages, start, idle and attack, then hands its
 * reward back to ExchangeItemEvent and destroys itself. typeGift picks the Box, T or old animation
 * set for every stage. Finishing the start animation switches to idle, which waits one second and
 * then plays the one-shot attack animation. A Spine "attack" event inside that animation plays
 * sounds and spawns the burst effect, and finishing the attack calls ShowBonus.
 */
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;

public class OpenGiftEvent : MonoBehaviour
{
    /// <summary>
    /// 0, 1 and 2 pick the Box, T and old animation sets; any other value plays nothing, so the
    /// sequence never advances.
    /// </summary>
    public int typeGift; // type Eff
    public SkeletonGraphic skeletonGift;
    public GameObject _EffEvent;
    public ExchangeItemEvent _exchange;
    // id Reward
    public int _type;
    public int _number;
    public string _nameItem;
    // Start is called before the first frame update
    void Start()
    {
        // Subscribed before the first animation starts, so the first start completion is not
        // missed.
        skeletonGift.AnimationState.Complete += AnimationComplete;
        skeletonGift.AnimationState.Event += ActiveEvent;
        SetAnimationStart();
    }
    void SetAnimationStart()
    {
        switch (typeGift)
        {
            case 0:
                SetAnim("start_Box", true);
                break;
            case 1:
                SetAnim("start_T", true);
                break;
            case 2:
                SetAnim("start_old", true);
                break;
        }
    }
    void SetAnimationIdle()
    {
        switch (typeGift)
        {
            case 0:
                SetAnim("idle_Box", true);
                break;
            case 1:
                SetAnim("idle_T", true);
                break;
            case 2:
                SetAnim("idle_old", true);
                break;
        }
        // The one-second wait starts once idle begins and then hands over to the open animation.
        StartCoroutine(OpenNow());
    }
    IEnumerator OpenNow()
    {
        yield return new WaitForSeconds(1);
        SetAnimationOpen();
    }
    void SetAnimationOpen()
    {
        switch (typeGift)
        {
            case 0:
                // Not looped, so the Complete event fires once and ends the sequence.
                SetAnim("attack_Box", false);
                break;
            case 1:
                SetAnim("attack_T", false);
                break;
            case 2:
                SetAnim("attack_old", false);
                break;
        }
    }
    void SetAnim(string name, bool loop)
    {
        // Reads the current entry on track 0, so that track must already hold an animation;
        // setting the same name again is skipped, so the running animation does not restart.
        if (skeletonGift.AnimationState.GetCurrent(0).animation.name != name)
        {
            skeletonGift.AnimationState.SetAnimation(0, name, loop);
        }
    }
    void AnimationComplete(Spine.TrackEntry entry)
    {
        // Attack completion is the last step: the reward is shown only after the box has opened,
        // then the box removes itself.
        if (entry.animation.name == "attack_Box" || entry.animation.name == "attack_T" || entry.animation.name == "attack_old")
        {
            _exchange.ShowBonus(_type, _number, _nameItem);
            Destroy(gameObject);
        }
        else if (entry.animation.name == "start_Box" || entry.animation.name == "start_T" || entry.animation.name == "start_old")
        {
            SetAnimationIdle();
        }
    }
    void ActiveEvent(Spine.TrackEntry entry, Spine.Event e)
    {
        // Only the Spine event named "attack" triggers the sound and effect; other animation
        // events are ignored.
        if (e.Data.name == "attack")
        {
            MasterAudio.PlaySound("UISFX", 1f, null, 0.3f, "Christmas_Open");
            ShowEffEvent();
        }
    }
    void ShowEffEvent()
    {
        MasterAudio.PlaySound("UISFX", 1f, null, 0.3f, "Christmas_EffectBox");
        // The effect is parented to the box and set to sibling index 1, which fixes its draw order
        // among the box's children; its position, scale and anchor are reset so it sits centered
        // on the box.
        GameObject eff = Instantiate(_EffEvent,transform.position,Quaternion.identity);
        eff.transform.SetParent(transform);
        eff.transform.SetSiblingIndex(1);
        eff.transform.localPosition = Vector3.zero;
        eff.transform.localScale = Vector3.one;
        eff.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }
}
