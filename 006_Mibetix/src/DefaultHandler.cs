public sealed class DefaultHandler : Clock
{
    /// <summary>
    /// All setup is left to the Clock base constructor.
    /// </summary>
    public DefaultHandler()
    {
    }
}
