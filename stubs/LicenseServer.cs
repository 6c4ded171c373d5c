/// <summary>
/// Stand-in for the licence server, which cannot be reached from here: it refuses every request,
/// answering with a licence of no edition (None). It makes no key.
/// </summary>
public static class LicenseServer
{
    public static LicenseInfo Activate(string email, string serialNumber, LicenseState? kind) =>
        new() { Email = email, SerialNumber = serialNumber, Type = LicenseState.None };
}
