/// <summary>
/// A NamedBase given an empty string and "PasswordManager", adding nothing more.
/// </summary>
public sealed class NamedPlaceholder : NamedBase
{
    public NamedPlaceholder() : base(string.Empty, "PasswordManager")
    {
    }
}
