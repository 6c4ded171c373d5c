public sealed partial record ScanTarget
{
    private int _Id;

    /// <summary>
    /// Name, PathStyle and Path start as empty strings rather than null, so a target from the
    /// parameterless constructor reads as empty text.
    /// </summary>
    private string _Name = string.Empty;

    private string _PathStyle = string.Empty;

    private string _Path = string.Empty;

    public ScanTarget()
    {
    }

    /// <summary>
    /// Sets all four values through the public setters; only code inside the record can call it,
    /// while others use the parameterless constructor.
    /// </summary>
    private ScanTarget(int id, string name, string pathStyle, string path)
    {
        Id = id;
        Name = name;
        PathStyle = pathStyle;
        Path = path;
    }

    /// <summary>
    /// Plain storage: no setter here checks, trims or announces a change.
    /// </summary>
    public int Id
    {
        get => _Id;
        set => _Id = value;
    }

    public string Name
    {
        get => _Name;
        set => _Name = value;
    }

    public string PathStyle
    {
        get => _PathStyle;
        set => _PathStyle = value;
    }

    public string Path
    {
        get => _Path;
        set => _Path = value;
    }
}
