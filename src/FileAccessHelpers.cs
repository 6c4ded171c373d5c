/// <summary>
/// An empty sealed class that holds no state and has only a parameterless constructor.
/// </summary>
public sealed class FileAccessHelpers
{
    public FileAccessHelpers()
    {
    }
}
