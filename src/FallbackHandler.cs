internal sealed class FallbackHandler
{
    /// <summary>
    /// Sets nothing; the class holds no state.
    /// </summary>
    public FallbackHandler()
    {
    }
}
