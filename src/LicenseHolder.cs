/*
 * Keeps one process-wide license record, starting as LicenseInfo.CreateDefault()'s value; any
 * caller may replace it through LicenseEntity.
 */
using LicenseRecord = LicenseInfo;

public static class LicenseHolder
{
    private static LicenseRecord licenseEntity = LicenseRecord.CreateDefault();

    public static LicenseRecord LicenseEntity
    {
        get => LicenseHolder.licenseEntity;
        set => LicenseHolder.licenseEntity = value;
    }
}
