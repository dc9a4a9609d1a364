/// <summary>
/// A user's record as the save server answers it: each part is the JSON that CreateUser sent.
/// </summary>
[System.Serializable]
public class UserGetData
{
    public string userID;
    public string userName;
    public string standardData;
    public string itemBags;
    public string heroInfo;
    public string missionSystem;
    public string missionDaily;
    public string listMissionEvent;
    public string itemRefresh;
    public string newMonster;
    public string eventSpecial;
}
