using System.Collections.Generic;

/// <summary>
/// An entry of the shop's refresh list; the save keeps only how many there are.
/// </summary>
[System.Serializable]
public class ItemsRefresh
{
    public static List<ItemsRefresh> CreateList(List<ItemsRefreshObs> list)
    {
        return JsonHelper.ConvertList<ItemsRefreshObs, ItemsRefresh>(list);
    }

    public static List<ItemsRefreshObs> CreateList(List<ItemsRefresh> list)
    {
        return JsonHelper.ConvertList<ItemsRefresh, ItemsRefreshObs>(list);
    }
}

[System.Serializable]
public class ItemsRefreshObs
{
}
