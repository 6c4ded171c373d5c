/*
 * Provides cloud sync status and error messages as static strings with English defaults that any
 * code can replace.
 */
namespace Mibetix.Common.Wpf.Core.Language;

public static class Synchronization
{
    public static string AlreadySynced      { get; set; } = "Already synchronized";
    public static string Checking           { get; set; } = "Checking";
    /// <summary>
    /// The size here is fixed wording and is not linked to any numeric limit in this class.
    /// </summary>
    public static string FileSizeExceeded   { get; set; } = "Upload file exceeds 5 GB";
    public static string Synchronized       { get; set; } = "Synchronized";
    public static string ServerFailure      { get; set; } = "Server failure, please try again";
}
