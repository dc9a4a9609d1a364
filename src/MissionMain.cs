using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// A mission's progress; starMission 1 or more means its reward was received.
/// </summary>
[System.Serializable]
public class MissionMain
{
    public ObscuredInt idMission, progress, starMission;

    public static List<MissionMain> CreateList(List<MissionMainObs> list)
    {
        return JsonHelper.ConvertList<MissionMainObs, MissionMain>(list);
    }

    public static List<MissionMainObs> CreateList(List<MissionMain> list)
    {
        return JsonHelper.ConvertList<MissionMain, MissionMainObs>(list);
    }
}

/// <summary>
/// The plain form of MissionMain, as older saves hold it.
/// </summary>
[System.Serializable]
public class MissionMainObs
{
    public int idMission, progress, starMission;
}
