public sealed partial record CleanupRule
{
    private int id;
    private string name = string.Empty;
    private string pathStyle = string.Empty;
    private string section = string.Empty;

    public CleanupRule()
    {
    }

    /// <summary>
    /// Assigns through the properties, so any logic in the setters also runs on this path.
    /// </summary>
    private CleanupRule(int id, string name, string pathStyle, string section)
    {
        this.Id = id;
        this.Name = name;
        this.PathStyle = pathStyle;
        this.Section = section;
    }

    public string Name
    {
        get => this.name;
        set => this.name = value;
    }

    public string PathStyle
    {
        get => this.pathStyle;
        set => this.pathStyle = value;
    }

    public string Section
    {
        get => this.section;
        set => this.section = value;
    }
}
