/// <summary>
/// Where the licence stands: Checking until it is validated, then its edition.
/// </summary>
public enum LicenseState
{
    Checking,
    None,
    Free,
    Basic,
    Professional,
    Premium,
    Banned
}
