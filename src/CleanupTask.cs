using System;
using ScanEventArgs = HostEventArgs;

public sealed class CleanupTask
{
	private CleanerKind cleanerKind;

	private bool isSilent = false;

	private EventHandler<ScanEventArgs> scanHandler;

	protected bool isActive = false;

	protected bool isEnabled;

	protected bool isPaused = false;

	protected bool isStopped = false;

	/// <summary>
	/// Tasks start enabled, active false, not paused or stopped; silent defaults to false.
	/// </summary>
	public CleanupTask(CleanerKind kind, bool silent = false)
	{
		cleanerKind = kind;
		isSilent = silent;
		isEnabled = true;
	}
}
