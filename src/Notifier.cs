/// <summary>
/// Passes two lookup strings to the NamedBase constructor and adds nothing else.
/// </summary>
public sealed class Notifier : NamedBase
{
    public Notifier()
        : base(StringLookup.Get(-1834248837), StringLookup.Get(-1834249074))
    {
    }
}
