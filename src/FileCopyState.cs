/// <summary>
/// Holds one copy's progress: bytes copied and total, rate, both paths, with canContinue starting
/// true.
/// </summary>
public sealed class FileCopyState
{
    private long copiedBytes;

    private long totalBytes;

    private long bytesPerSecond;

    private string sourcePath = string.Empty;

    private string destinationPath = string.Empty;

    private bool canContinue = true;
}
