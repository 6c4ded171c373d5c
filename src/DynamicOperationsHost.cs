public sealed class DynamicOperationsHost
{
    private static bool isArrayComparerTemporallyUnsuported;
    private readonly ScanTarget diskInformation;
    private readonly bool onlyThis;
    public DynamicOperationsHost(ScanTarget diskInformation, bool onlyThis = false)
    {
        this.diskInformation = diskInformation;
        this.onlyThis = onlyThis;
        // Every host sets the shared flag, so it stays set once one host exists.
        isArrayComparerTemporallyUnsuported = true;
    }
}
