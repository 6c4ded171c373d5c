/// <summary>
/// How a startup entry starts: a Run value of the registry, a Task Scheduler task, or the startup
/// task of an app package.
/// </summary>
public enum StartupKind
{
    Registry,
    TaskScheduler,
    PackageTask
}
