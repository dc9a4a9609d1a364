/*
 * Holds a serializable snapshot of the event counters kept in GameManager's static fields:
 * CreateDataEvent copies them into a new EventSpecial, and ParseEventData writes a loaded instance
 * back into the same fields, so the pair carries event progress out to storage and back in.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

[System.Serializable]
class EventSpecial
{
    public ObscuredInt numberSnowman;
    public ObscuredInt pointEvent;
    public ObscuredInt[] numberItemEvent;
    public ObscuredInt ItemOpenInvenEvent;

    public ObscuredInt[] BonusLoginEvent;

    public EventSpecial(ObscuredInt _numberSnowman, ObscuredInt _pointEvent, ObscuredInt[] _numberItemEvent, ObscuredInt ItemOpenInvenEvent, ObscuredInt[] BonusLoginEvent)
    {
        this.numberSnowman = _numberSnowman;
        this.pointEvent = _pointEvent;
        this.numberItemEvent = _numberItemEvent;
        this.ItemOpenInvenEvent = ItemOpenInvenEvent;
        this.BonusLoginEvent = BonusLoginEvent;
    }

    /// <summary>
    /// Reads GameManager at the moment of the call, so the snapshot holds the values as of that
    /// save.
    /// </summary>
    public static EventSpecial CreateDataEvent()
    {
        EventSpecial _eventInfo = new EventSpecial
            (
            GameManager.numberSnowman,

            GameManager.pointEvent,

            GameManager.numberItemEvent,

            GameManager.ItemOpenInvenEvent,

            GameManager.BonusLoginEvent
            );
        return _eventInfo;
    }

    /// <summary>
    /// A null argument changes nothing; otherwise every field is written back, including a null
    /// numberItemEvent, but BonusLoginEvent is kept as it is when the loaded one is null.
    /// </summary>
    public static void ParseEventData(EventSpecial _eventData)
    {
        if (_eventData != null)
        {
            GameManager.numberSnowman = _eventData.numberSnowman;
            GameManager.pointEvent = _eventData.pointEvent;
            GameManager.numberItemEvent = _eventData.numberItemEvent;
            GameManager.ItemOpenInvenEvent = _eventData.ItemOpenInvenEvent;
            if (_eventData.BonusLoginEvent != null)
            {
                GameManager.BonusLoginEvent = _eventData.BonusLoginEvent;
            }
        }
    }

}
