public sealed class Notifier : NamedBase
{
    /// <summary>
    /// Passes two looked-up strings to the base constructor.
    /// </summary>
    public Notifier()
        : base(StringLookup.ala(-1834248837), StringLookup.ala(-1834249074))
    {
    }
}
