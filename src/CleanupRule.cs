public sealed partial record CleanupRule
{
    private int id;
    private string name = string.Empty;
    private string pathStyle = string.Empty;
    private string section = string.Empty;

    /// <summary>
    /// The public constructor leaves Id at 0, the strings empty, ApplicationType at its default and
    /// IsHiddenMode false.
    /// </summary>
    public CleanupRule()
    {
    }

    /// <summary>
    /// Reached through Create; it assigns through the properties, so the three strings and Id take
    /// the given values.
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

    public int Id { get; private set; }

    /// <summary>
    /// The tool and the hidden flag of the scan whose findings the category groups.
    /// </summary>
    public ResourceNames ApplicationType { get; private set; }

    public bool IsHiddenMode { get; private set; }

    /// <summary>
    /// No constructor takes ApplicationType or IsHiddenMode, so Create sets them in an object
    /// initializer, which their private setters allow inside the record.
    /// </summary>
    public static CleanupRule Create(int id, string name, string pathStyle, string section, ResourceNames applicationType, bool isHiddenMode) =>
        new(id, name, pathStyle, section) { ApplicationType = applicationType, IsHiddenMode = isHiddenMode };
}
