public class DetectedCheatController
{
    /// <summary>Set when cheating was detected; it travels with the save.</summary>
    public static int _cheatData;
}
