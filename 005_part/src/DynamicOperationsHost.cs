public sealed class DynamicOperationsHost : BaseProcessor
{
    private static bool isArrayComparerTemporallyUnsuported;
    public DynamicOperationsHost(ScanTarget diskInformation, bool onlyThis = false) : base(diskInformation, onlyThis)
    {
        // Runs after the base constructor, so this value replaces any the base set.
        this.isComparerTemporallyUnsuported = true;
    }
}
