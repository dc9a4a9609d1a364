using System.Collections.Generic;

public class SystemMailController
{
    /// <summary>The mails of the signed-in account; loading another account's save clears them.</summary>
    public static List<string> listMail = new List<string>();
}
