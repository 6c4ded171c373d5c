/// <summary>
/// The drive analyzer's lists: folders, files and file extensions.
/// </summary>
public enum TabKind
{
    Directory,
    File,
    Extension
}
