/// <summary>
/// Runs work on the program's UI thread.
/// </summary>
public static class UiDispatcher
{
    /// <summary>
    /// Runs the action on the UI thread and waits for it.
    /// </summary>
    public static void Invoke(Action action) => System.Windows.Application.Current.Dispatcher.Invoke(action);

    /// <summary>
    /// Queues the action on the UI thread.
    /// </summary>
    public static void BeginInvoke(Action action) => System.Windows.Application.Current.Dispatcher.BeginInvoke(action);
}
