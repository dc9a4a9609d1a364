using System.Linq;
using UnityEngine;

/// <summary>
/// The event window: holds the shared gray material, the popup parent and the event's red dot.
/// </summary>
public class DailyRewards : MonoBehaviour
{
    public Material _Gray;
    public Transform pointParent;
    public GameObject redDotEvent;

    /// <summary>
    /// Lights the red dot while something can be claimed: a checked-in login bonus, a finished event
    /// mission not yet received, or tokens enough for an exchange.
    /// </summary>
    public void checkPointRedEvent()
    {
        bool loginBonus = GameManager.BonusLoginEvent.Any(state => state == 1);
        bool mission = DataController.ListMissionEvent.Any(m => m.starMission < 1 && m.progress >= GameManager.maxprogressEvent[m.idMission]);
        bool exchange = GameManager.numberSnowman >= 4
            || (GameManager.numberItemEvent[0] >= 2 && GameManager.numberItemEvent[1] >= 3 && GameManager.numberItemEvent[2] >= 2);
        redDotEvent.SetActive(loginBonus || mission || exchange);
    }

    public void ShowNotificeReward(int type, int number, string nameItem = "")
    {
        GameObject popup = Instantiate(Resources.Load("NotificeRewardGeneral") as GameObject, pointParent);
        popup.GetComponent<NotificeRewardGeneral>().SetBonus(type, number, nameItem);
    }

    public void SetChild(GameObject child)
    {
        child.transform.SetParent(pointParent);
        child.transform.localPosition = Vector3.zero;
        child.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Closes the event window so the player goes to play the mission.
    /// </summary>
    public void GotoMission(int idMission)
    {
        gameObject.SetActive(false);
    }
}
