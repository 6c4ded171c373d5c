/// <summary>
/// 文件记录模型类
/// </summary>
public sealed class FileDetails
{
    private long length;

    private long creationTicks;

    private long lastWriteTicks;

    private string fullPath = string.Empty;

    private string name = string.Empty;

    /// <summary>
    /// Starts true, unlike the other fields' zero and empty defaults, so a fresh record counts as
    /// available.
    /// </summary>
    private bool isAvailable = true;

    public FileDetails()
    {

    }
}
