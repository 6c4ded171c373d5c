/*
 * Records which cleaner kind a task is for and whether it runs silently. Construction marks the
 * task enabled, and the active, paused and stopped flags start false.
 */
using System;

public sealed class CleanupTask
{
	private CleanerKind cleanerKind;

	private bool isSilent = false;

	private EventHandler<HostEventArgs> scanHandler;

	protected bool isActive = false;

	protected bool isEnabled;

	protected bool isPaused = false;

	protected bool isStopped = false;

	public CleanupTask(CleanerKind kind, bool silent = false)
	{
		cleanerKind = kind;
		isSilent = silent;
		isEnabled = true;
	}
}
