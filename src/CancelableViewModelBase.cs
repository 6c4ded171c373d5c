/*
 * Declares an abstract view model base whose constructor passes the window context on to
 * ClosableViewModel.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;

public abstract partial class CancelableViewModelBase : ClosableViewModel
{
	protected CancelableViewModelBase(BaseWindow context) : base(context)
	{
	}
}
