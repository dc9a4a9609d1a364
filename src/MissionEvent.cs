/*
 * Binds one event mission row to a MissionMain and shows it as a progress bar, a description and a
 * button state. SetMissionEvent must run first, because the other methods read the stored mission.
 * A starMission below 1 means the reward is unclaimed; then progress against maxprogressEvent
 * decides between the Go button and the Receive button.
 */
using DG.Tweening;
using I2.Loc;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

public class MissionEvent : MonoBehaviour
{
    MissionMain _Mission;
    public GameObject btnReceive;
    public GameObject Received;
    public GameObject btnGo;
    public Image clipProgress;
    public Text textDesMission;
    public Text textProgress;
    public DailyRewards _dailyReward;

    public void SetMissionEvent(MissionMain _mis)
    {

        _Mission = _mis;
        SetTextNameMission();
        SetBtnAndBonus();

    }
    private void SetTextNameMission()
    {
        // Builds a 1-based localization key: idMission 0 looks up "Mission/Des_EventMission_1".
        textDesMission.text = ScriptLocalization.Get("Mission/Des_EventMission_" + ((int)_Mission.idMission + 1), true, 0, true);
    }
    public void SetBtnAndBonus()
    {

        if (_Mission.starMission < 1)
        {
            // Progress at or over the max shows the max on both sides, so 12 of 10 reads "10/10"
            // with a full bar.
            if ((float)_Mission.progress >= GameManager.maxprogressEvent[_Mission.idMission])
            {
                // Showbtn received
                btnReceive.SetActive(true);
                btnGo.SetActive(false);

                textProgress.text = GameManager.maxprogressEvent[_Mission.idMission] + "/" + GameManager.maxprogressEvent[_Mission.idMission];
                clipProgress.fillAmount = 1;
            }
            else
            {
                //Show btnGo
                btnReceive.SetActive(false);
                btnGo.SetActive(true);
                // Cast to float so the fill is fractional: progress 3 of max 10 gives 0.3 and
                // "3/10".
                clipProgress.fillAmount = (float)_Mission.progress / GameManager.maxprogressEvent[_Mission.idMission];
                textProgress.text = _Mission.progress + "/" + GameManager.maxprogressEvent[_Mission.idMission];
            }
            Received.SetActive(false);
        }
        else
        {   // Hide button received
            btnReceive.SetActive(false);
            Received.SetActive(true);
            btnGo.SetActive(false);
            clipProgress.fillAmount = 1;
            textProgress.gameObject.SetActive(false);
        }
    }
    public void OnclickReceive()
    {
        // Raising starMission makes the next SetBtnAndBonus call show the claimed state, which
        // hides the Receive button against a repeat claim.
        _Mission.starMission++;
        GameManager.numberSnowman++; // Nhan phan thuong

        SetBtnAndBonus();
        _dailyReward.checkPointRedEvent(); // check red dot event

    }
    public void OnclickGo()
    {
        _dailyReward.GotoMission(_Mission.idMission);
    }
}
