/// <summary>
/// Where an installed application comes from: an Uninstall key of the registry, or an app package.
/// </summary>
public enum UninstallSource
{
    Registry,
    Package
}
