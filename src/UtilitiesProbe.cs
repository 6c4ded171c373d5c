public static class UtilitiesProbe
{
    /// <summary>
    /// Mibetix Utilities starts its tools in a mode other than the standalone one (0), the test the
    /// tool windows make when they title themselves.
    /// </summary>
    public static bool IsMibetixUtilities() => (int)CleanerSettings.GetMode() != 0;
}
