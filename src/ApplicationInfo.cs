/// <summary>
/// Holds one cleaner entry: its id, name, path style, description, kind and resource name, plus
/// checked and configurable flags that start true. The private constructors can only be called from
/// inside the record. Each longer constructor first runs a shorter one through this(...) and then
/// sets its extra fields, so name, path style, description and kind are always set the same way.
/// SectionDisplayName looks up its text by reflection and gives an empty string when nothing is
/// found.
/// </summary>
public sealed record ApplicationInfo
{
    private int _id;
    private bool _isChecked = true;
    private bool _isConfigurable = true;
    /// <summary>
    /// The enum value's ToString() text is the property name SectionDisplayName looks up, so
    /// renaming a member changes which text is shown.
    /// </summary>
    private ResourceNames _resourceName;
    private string _name = string.Empty;
    private string _description = string.Empty;
    private string _details = string.Empty;
    private string _pathStyle = string.Empty;
    private CleanerKind _kind;

    public ApplicationInfo()
    {
    }

    private ApplicationInfo(int id, string name, string pathStyle, string description, CleanerKind kind)
    {
        _id = id;
        Name = name;
        PathStyle = pathStyle;
        _description = description;
        _kind = kind;
    }

    private ApplicationInfo(int id, string name, string pathStyle, string description, CleanerKind kind, bool isChecked)
        : this(id, name, pathStyle, description, kind)
    {
        IsChecked = isChecked;
    }

    /// <summary>
    /// Leaves IsChecked and IsConfigurable at their default of true.
    /// </summary>
    private ApplicationInfo(int id, ResourceNames resourceName, string name, string details, string pathStyle, string description, CleanerKind kind)
        : this(id, name, pathStyle, description, kind)
    {
        _resourceName = resourceName;
        _details = details;
    }

    private ApplicationInfo(int id, ResourceNames resourceName, string name, string details, string pathStyle, string description, CleanerKind kind, bool isChecked, bool isConfigurable)
        : this(id, resourceName, name, details, pathStyle, description, kind)
    {
        IsChecked = isChecked;
        IsConfigurable = isConfigurable;
    }

    public bool IsChecked
    {
        get => _isChecked;
        set => _isChecked = value;
    }

    public bool IsConfigurable
    {
        get => _isConfigurable;
        set => _isConfigurable = value;
    }

    public string Name
    {
        get => _name;
        private set => _name = value;
    }

    public string PathStyle
    {
        get => _pathStyle;
        private set => _pathStyle = value;
    }

    public int Id => _id;

    public CleanerKind Type => _kind;

    public ResourceNames EngineCategoryType => _resourceName;

    /// <summary>
    /// The text of Language.Application named after the entry's tool.
    /// </summary>
    public string SectionDisplayName =>
        typeof(Mibetix.Common.Wpf.Core.Language.Application).GetProperty(_resourceName.ToString())?.GetValue(null)?.ToString() ?? string.Empty;
}
