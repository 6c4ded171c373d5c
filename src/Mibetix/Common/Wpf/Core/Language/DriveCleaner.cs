namespace Mibetix.Common.Wpf.Core.Language;

/// <summary>
/// Names of the drive cleaner's rules, read by reflection when a rule's name is translatable. The default is "- " plus the property name, as in the other text classes.
/// </summary>
public static class DriveCleaner
{
    public static string Included { get; set; } = "- Included";
}
