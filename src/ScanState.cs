/// <summary>
/// Where a scan page stands.
/// </summary>
public enum ScanState
{
    Idle,
    Scanning,
    Scanned,
    Repairing
}
