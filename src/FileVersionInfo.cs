/// <summary>
/// Holds a file's code, version and two hashes.
/// </summary>
public sealed class FileVersionInfo
{
    private int version;
    /// <summary>
    /// Starts as Unknown with empty hashes, so no field begins as null.
    /// </summary>
    private FileCode code = FileCode.Unknown;
    private string fileHash = string.Empty;
    private string contentHash = string.Empty;

    public FileVersionInfo()
    {
    }

    public FileCode Code
    {
        get => code;
        set => code = value;
    }

    public string FileHash
    {
        get => fileHash;
        set => fileHash = value;
    }

    public string ContentHash
    {
        get => contentHash;
        set => contentHash = value;
    }

    public int Version
    {
        get => version;
        set => version = value;
    }
}
