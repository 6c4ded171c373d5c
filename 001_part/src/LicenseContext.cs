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
}
