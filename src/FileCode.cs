/// <summary>
/// The kind of file a FileVersionInfo describes.
/// </summary>
public enum FileCode
{
    Unknown
}
