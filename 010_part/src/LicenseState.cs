public static class LicenseState
{
    /// <summary>
    /// Starts from the default licence, so the property is never null before any licence is set.
    /// </summary>
    private static LicenseModel _LicenseEntity = LicenseModel.CreateDefault();

    public static LicenseModel LicenseEntity
    {
        get => _LicenseEntity;
        set => _LicenseEntity = value;
    }
}
