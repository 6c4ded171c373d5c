/// <summary>
/// The progress of a quarantine scan; the report only keeps one.
/// </summary>
internal sealed class ProgressTracker
{
}
