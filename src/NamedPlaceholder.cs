using NamedItemBase = NamedBase;

public sealed class NamedPlaceholder : NamedItemBase
{
    /// <summary>
    /// Placeholder with an empty first value and a fixed second one.
    /// </summary>
    public NamedPlaceholder() : base(string.Empty, "PasswordManager")
    {
    }
}
