using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

[System.Serializable]
public class HeroInfo
{
    public ObscuredInt id, quality, pointLevel, soul;

    public static List<HeroInfo> CreateList(List<HeroInfoObs> list)
    {
        return JsonHelper.ConvertList<HeroInfoObs, HeroInfo>(list);
    }

    public static List<HeroInfoObs> CreateList(List<HeroInfo> list)
    {
        return JsonHelper.ConvertList<HeroInfo, HeroInfoObs>(list);
    }
}

/// <summary>
/// The plain form of HeroInfo, as older saves hold it.
/// </summary>
[System.Serializable]
public class HeroInfoObs
{
    public int id, quality, pointLevel, soul;
}
