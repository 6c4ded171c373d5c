internal sealed class FallbackHandler
{
    /// <summary>
    /// Adds nothing to ResultBase; it only runs the base constructor.
    /// </summary>
    public FallbackHandler()
    {
    }
}
