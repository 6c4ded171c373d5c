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

	/// <summary>
	/// Only isEnabled starts true. The running, cancelled and finished flags start false.
	/// </summary>
	public ScanHost(ResourceNames module, bool quietMode = false)
	{
		this.module = module;
		this.quietMode = quietMode;
		isEnabled = true;
	}
}
