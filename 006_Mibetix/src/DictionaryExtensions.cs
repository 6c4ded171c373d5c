public static class DictionaryExtensions
{
    /// <summary>
    /// One static lock shared by every caller of these extensions.
    /// </summary>
    private static readonly System.Threading.Lock _lock = new();
}
