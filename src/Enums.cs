/// <summary>Reward types of the upper upgrade materials, the ones MaterialUpgrade[3..5] hold.</summary>
public enum IndexMaterialUp
{
    MaterialSorindviol = 14,
    MaterialGoblinPack = 15,
    MaterialAlioth = 16
}

/// <summary>Reward type of the trial ticket, the one MaterialCondition[1] holds.</summary>
public enum IndexMaterialCondition
{
    TrialTickets = 9
}

/// <summary>Reward type that shows a hero in the reward popup.</summary>
public enum IndexSupHero
{
    Rainier = 19
}

/// <summary>Heroes by their index in GameManager.levelHero.</summary>
public enum HeroID
{
    Rainier = 9
}

public enum ChallengeDeadCity
{
    Monday,
    Tuesday,
    Wednesday,
    Thursday,
    Friday,
    Saturday,
    Sunday
}

public class EasyHardHell
{
    public const int Easy = 0;
    public const int Hard = 1;
    public const int Hell = 2;
}

public class IndexMain
{
    public const int ChallengeDeadCity = 5;
}
