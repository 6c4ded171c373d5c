/// <summary>
/// Where a scan host stands: running, cancelled, finished.
/// </summary>
public sealed class HostEventArgs(bool isRunning, bool isCancelled, bool isFinished) : EventArgs
{
    public bool IsRunning { get; } = isRunning;

    public bool IsCancelled { get; } = isCancelled;

    public bool IsFinished { get; } = isFinished;
}
