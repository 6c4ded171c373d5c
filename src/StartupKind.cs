/// <summary>
/// How a startup entry starts: a value under a Run key of the registry, a scheduled task with a
/// logon or boot trigger, or an app package's startup task.
/// </summary>
public enum StartupKind
{
    Registry,
    TaskScheduler,
    PackageTask
}
