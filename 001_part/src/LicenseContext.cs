public static class LicenseContext
{
    /// <summary>
    /// Starts from the default record; any caller can replace it through the public setter.
    /// </summary>
    private static LicenseRecord licenseEntity = LicenseRecord.CreateDefault();

    public static LicenseRecord LicenseEntity
    {
        get => licenseEntity;
        set => licenseEntity = value;
    }
}
