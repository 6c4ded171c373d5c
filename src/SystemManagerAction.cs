/// <summary>
/// What the System Manager does with an included entry.
/// </summary>
public enum SystemManagerAction
{
    Install,
    Uninstall,
    Optimize,
    Configure
}
