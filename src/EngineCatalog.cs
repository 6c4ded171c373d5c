/// <summary>
/// Two shared static lists, one of config entries and one of drive details; any caller may fill or
/// read them.
/// </summary>
public static class EngineCatalog
{
    public static readonly System.Collections.Generic.List<ConfigEntry> items = new System.Collections.Generic.List<ConfigEntry>();
    public static readonly System.Collections.Generic.List<DriveDetails> drives = new System.Collections.Generic.List<DriveDetails>();
}
