/// <summary>
/// The lists of the drive cleaner: a rule's PathStyle names the one it is shown in.
/// </summary>
public static class PathStyles
{
    public const string Applications = "Applications";

    public const string Browsers = "Browsers";

    public const string Windows = "Windows";
}
