public static class SharedHost
{
    /// <summary>
    /// One ServiceHost is created for the whole process, on first use of this class.
    /// </summary>
    private static ServiceHost host = new();
}
