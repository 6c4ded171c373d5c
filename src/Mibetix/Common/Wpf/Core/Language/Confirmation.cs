#pragma warning disable 1591

namespace Mibetix.Common.Wpf.Core.Language
{
/// <summary>
/// Defaults follow the same "- " plus property name pattern, so renaming a property changes its
/// default text. Manager.GetValue searches only the configuration namespace, so it cannot read
/// these texts.
/// </summary>
public static class Confirmation
{
public static string CloseApplication { get; set; } = "- CloseApplication";
    public static string DeleteElement { get; set; } = "- DeleteElement";
    public static string DeleteElementLoss { get; set; } = "- DeleteElementLoss";
    public static string ExcludeElement { get; set; } = "- ExcludeElement";
    public static string ExclusionLimitReached { get; set; } = "- ExclusionLimitReached";
    public static string IncompatibleArchitecture { get; set; } = "- IncompatibleArchitecture";
    public static string InstallationUpdateFailure { get; set; } = "- InstallationUpdateFailure";
    public static string InstallationUpToDate { get; set; } = "- InstallationUpToDate";
    public static string LimitedBasicFunctionality { get; set; } = "- LimitedBasicFunctionality";
    public static string LimitedProfessionalFunctionality { get; set; } = "- LimitedProfessionalFunctionality";
    public static string LimitedPremiumFunctionality { get; set; } = "- LimitedPremiumFunctionality";
    public static string MissingInstallation { get; set; } = "- MissingInstallation";
    public static string UserChoiceProtectionModify { get; set; } = "- UserChoiceProtectionModify";
    public static string UserChoiceProtectionBlocked { get; set; } = "- UserChoiceProtectionBlocked";
    public static string PotentialDataLoss { get; set; } = "- PotentialDataLoss";
    public static string RecycleBinElements { get; set; } = "- RecycleBinElements";
    public static string SystemProtectionDisable { get; set; } = "- SystemProtectionDisable";
    public static string SystemRestore { get; set; } = "- SystemRestore";
}
}
