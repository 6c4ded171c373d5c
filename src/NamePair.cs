/// <summary>
/// Immutable pair of names, set once in the constructor.
/// </summary>
public sealed class NamePair
{
    private readonly string primary;
    private readonly string secondary;

    public NamePair(string primary, string secondary)
    {
        this.primary = primary;
        this.secondary = secondary;
    }
}
