/// <summary>
/// How thorough a scan is. Callers compare the values as numbers, so the order is the scan depth.
/// </summary>
public enum CleanerKind
{
    Simple,
    Recommended,
    Custom
}
