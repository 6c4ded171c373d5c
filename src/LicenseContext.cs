public static class LicenseContext
{
    /// <summary>
    /// Starts from the default record; any caller can replace it through the public setter.
    /// </summary>
    private static LicenseInfo licenseEntity = LicenseInfo.CreateDefault();

    public static LicenseInfo LicenseEntity
    {
        get => licenseEntity;
        set => licenseEntity = value;
    }

    /// <summary>
    /// Asks the licence server for the licence of this e-mail and serial number (of the edition
    /// asked for, if any). Only a valid answer becomes the program's licence; a change of its
    /// edition is applied. Gives the server's answer.
    /// </summary>
    public static LicenseInfo Activate(string email, string serialNumber, LicenseState? kind)
    {
        var answer = LicenseServer.Activate(email, serialNumber, kind);
        if (!LicenseChecker2.IsValid(answer)) return answer;
        bool isTypeChanged = answer.Type != licenseEntity.Type;
        licenseEntity = answer;
        if (isTypeChanged) Mibetix.Common.Wpf.Core.Configuration.Manager.ApplyLicenseTypeChange();
        return answer;
    }
}
