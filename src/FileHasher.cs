/// <summary>
/// Reads the files that a backup keeps.
/// </summary>
public static class FileHasher
{
    /// <summary>
    /// The whole content of the file, kept so the file can be written back.
    /// </summary>
    public static byte[] GetLocalBasedAbsolutePath(string path) => System.IO.File.ReadAllBytes(path);
}
