/// <summary>
/// Stateless formatter with only a public default constructor.
/// </summary>
public sealed class AccessRuleFormatter
{
    #region Constructor(s)

    public AccessRuleFormatter() { }

    #endregion

    /// <summary>
    /// PathGuard.bfl: false only for a folder that is there but may not be read.
    /// </summary>
    public static bool asz(string path) => PathGuard.bfl(path);

    /// <summary>
    /// PathGuard.dzw: lets the current user read the folder and returns the rules to put back.
    /// </summary>
    public static System.Security.AccessControl.DirectorySecurity? cix(string path) => PathGuard.dzw(path);

    /// <summary>
    /// PathGuard.bfl: puts back the rules cix saved.
    /// </summary>
    public static void asz(string path, System.Security.AccessControl.DirectorySecurity saved) => PathGuard.bfl(path, saved);
}
