/// <summary>
/// What AppLifecycle announces about the program's main window.
/// </summary>
public enum LifecycleEvent
{
    Closed
}
