using System.IO;

internal static class fd
{
    /// <summary>
    /// Joins a root folder and a child segment into one path.
    /// </summary>
    public static string awm(string root, string child) => Path.Combine(root, child);

    public static string Combine(string root, string child) => awm(root, child);
}
