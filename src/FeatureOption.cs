/// <summary>
/// Option with an identifier and its default state.
/// </summary>
public sealed record FeatureOption
{
    /// <summary>
    /// Backing field for Id; the property adds no checks around it.
    /// </summary>
    private long _id;
    /// <summary>
    /// The identifier.
    /// </summary>
    public long Id
    {
        get { return _id; }
        set { _id = value; }
    }
    private bool _isDefaultEnabled;
    /// <summary>
    /// Whether the option is enabled by default.
    /// </summary>
    public bool IsDefaultEnabled
    {
        get { return _isDefaultEnabled; }
        set { _isDefaultEnabled = value; }
    }
    /// <summary>
    /// Record equality compares these backing fields, so two options with the same Id and default
    /// state are equal.
    /// </summary>
    public FeatureOption()
    {
    }
    /// <summary>
    /// Assigns through the property setters rather than the fields directly.
    /// </summary>
    private FeatureOption(long id, bool isDefaultEnabled)
    {
        Id = id;
        IsDefaultEnabled = isDefaultEnabled;
    }
}
