using System.ComponentModel;

public abstract partial class ClosableViewModel : CheckableViewEntity
{
    protected readonly BaseWindow Owner;
    protected CancellationTokenSource shutdownSource = new();

    protected ClosableViewModel(BaseWindow owner)
    {
        Owner = owner;
        // The static event keeps a reference to this instance until the handler is removed.
        AppLifecycle.LifecycleChanged += OnLifecycleChanged;
    }

    public virtual void OnWindowClosing(object sender, CancelEventArgs e)
    {
        // Cancels pending work but does not set e.Cancel, so the window still closes.
        shutdownSource.Cancel();
    }

    /// <summary>
    /// Runs the action on the owner window's thread, where bound collections may change.
    /// </summary>
    protected void Invoke(Action action) => Owner.Dispatcher.Invoke(action);

    private Task storeWork = Task.CompletedTask;

    /// <summary>
    /// The last piece of background work asked for.
    /// </summary>
    protected Task StoreWork => storeWork;

    /// <summary>
    /// Runs the work in the background, one piece after another in the order it was asked for;
    /// once the window closes, pieces not yet started are dropped.
    /// </summary>
    protected void InBackground(Action action) =>
        storeWork = storeWork.ContinueWith(_ => action(), shutdownSource.Token, TaskContinuationOptions.LazyCancellation, TaskScheduler.Default);

    /// <summary>
    /// When the main window closes, pending work stops and the static event lets go of this
    /// instance.
    /// </summary>
    private void OnLifecycleChanged(LifecycleEvent lifecycleEvent)
    {
        shutdownSource.Cancel();
        AppLifecycle.LifecycleChanged -= OnLifecycleChanged;
    }
}
