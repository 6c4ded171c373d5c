/// <summary>
/// An internal sealed class whose only constructor takes no arguments and does nothing.
/// </summary>
internal sealed class DefaultPolicy
{
    public DefaultPolicy()
    {

    }
}
