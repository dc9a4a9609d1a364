/*
 * Every time the object is enabled, fills each mission slot with the event mission whose idMission
 * matches GameManager.idMissionEvent at that slot's index, then reorders the slots in the layout.
 */
using UnityEngine;

public class ChallengeEventController : MonoBehaviour
{
    public MissionEvent[] _missionEvent;
    private void OnEnable()
    {
        LoadMissionEvent();
    }

    void LoadMissionEvent()
    {
        for (int i = 0; i < _missionEvent.Length; i++)
        {
            for (int j = 0; j < DataController.ListMissionEvent.Count; j++)
            {
                if(DataController.ListMissionEvent[j].idMission == GameManager.idMissionEvent[i])
                {
                    _missionEvent[i].SetMissionEvent(DataController.ListMissionEvent[j]);

                    // A mission with starMission of zero or less moves to the top once its
                    // progress reaches the GameManager.maxprogressEvent entry for its id, and
                    // otherwise keeps its place. A positive starMission sends the slot to the
                    // bottom. Slots are handled in order, so a later slot moved to the top ends up
                    // above an earlier one.
                    if(DataController.ListMissionEvent[j].starMission <= 0)
                    {
                        if (DataController.ListMissionEvent[j].progress >= GameManager.maxprogressEvent[DataController.ListMissionEvent[j].idMission])
                        {
                            _missionEvent[i].transform.SetAsFirstSibling();
                        }
                    }
                    else
                    {
                        _missionEvent[i].transform.SetAsLastSibling();
                    }
                }
            }
        }
    }
}
