/*
 * Tracks the run state of one module's scan. After each of start, cancel and finish it raises
 * StatusChanged with a snapshot of the running, cancelled and finished flags.
 */
using System;
using System.Diagnostics.CodeAnalysis;

[SuppressMessage("ReSharper", "ArrangeAttributes")]
[SuppressMessage("ReSharper", "ArrangeConstructorOrDestructorBody")]
[SuppressMessage("ReSharper", "ArrangeObjectCreationWhenTypeNotEvident")]
public sealed class ScanHost
{
	private ResourceNames module;
	private bool quietMode;
	private EventHandler<HostEventArgs> notification;

	protected bool isRunning;
	protected bool isEnabled;
	protected bool isCancelled;
	protected bool isFinished;

	public ScanHost(ResourceNames module, bool quietMode = false)
	{
		this.module = module;
		this.quietMode = quietMode;
		isEnabled = true;
	}

	/// <summary>
	/// Raised when the run starts, is cancelled or finishes.
	/// </summary>
	public event EventHandler<HostEventArgs> StatusChanged
	{
		add => notification += value;
		remove => notification -= value;
	}

	public ResourceNames Module => module;

	public bool IsRunning => isRunning;

	/// <summary>
	/// Set by Cancel: the scan and repair loops stop at their next item.
	/// </summary>
	public bool IsCancelled => isCancelled;

	public void Start()
	{
		// Starting clears the cancelled and finished flags so the same host can run again.
		isRunning = true;
		isCancelled = false;
		isFinished = false;
		Notify();
	}

	public void Cancel()
	{
		// Cancel leaves isRunning true; the run counts as running until Finish.
		isCancelled = true;
		Notify();
	}

	public void Finish()
	{
		// Finish does not reset isCancelled, so a cancelled run that finishes reports cancelled
		// and finished together.
		isRunning = false;
		isFinished = true;
		Notify();
	}

	/// <summary>
	/// Each call sends a new snapshot of the flags; with no subscribers nothing is raised.
	/// </summary>
	private void Notify() => notification?.Invoke(this, new HostEventArgs(isRunning, isCancelled, isFinished));
}
