using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;

public abstract partial class CancelableViewModelBase : ClosableViewModel
{
	protected BaseWindow services => Owner;

	/// <summary>
	/// A single source per view model; once cancelled it stays cancelled, so later work on it sees
	/// the cancellation right away.
	/// </summary>
	protected CancellationTokenSource cancellationSource => shutdownSource;

	protected CancelableViewModelBase(BaseWindow context) : base(context)
	{
	}
}
