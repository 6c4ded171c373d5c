/// <summary>
/// The health of the drive's physical disk, as the storage management reports it.
/// </summary>
public enum HealthLevel
{
    Good,
    Warning,
    Failure,
    Unknown
}
