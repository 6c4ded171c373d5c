using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using Mibetix.Common.Database.Manager;

public abstract partial class CancelableViewModelBase : NotifyingModel
{
	protected readonly ViewModelContext services;

	/// <summary>
	/// A single source per view model; once cancelled it stays cancelled, so later work on it sees
	/// the cancellation right away.
	/// </summary>
	protected CancellationTokenSource cancellationSource = new CancellationTokenSource();

	protected CancelableViewModelBase(ViewModelContext context)
	{
		services = context;
		// Subscribes to a static event, which keeps this instance reachable for as long as the
		// subscription remains.
		AppEvents.Notified += OnAppEventNotified;
	}

	/// <summary>
	/// Closing the window cancels any pending work tied to this view model.
	/// </summary>
	public virtual void OnWindowClosing(object sender, CancelEventArgs e)
	{
		cancellationSource.Cancel();
	}
}
