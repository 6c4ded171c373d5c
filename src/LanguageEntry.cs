/// <summary>
/// Name and value are fixed at construction and cannot be changed afterwards.
/// </summary>
public sealed class LanguageEntry
{
    private readonly string _name;
    private readonly string _value;

    public LanguageEntry(string name, string value)
    {
        _name = name;
        _value = value;
    }

    /// <summary>
    /// The text shown.
    /// </summary>
    public string Name => _name;

    /// <summary>
    /// The value kept.
    /// </summary>
    public string Value => _value;
}
