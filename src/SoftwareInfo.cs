/// <summary>
/// Plain data holder; every string starts as empty rather than null, and Type starts as None.
/// </summary>
public sealed class SoftwareInfo
{
    #region Fields

    /// <summary>
    /// The setters store whatever they are given, null included, so the empty start holds only
    /// until a caller assigns a value.
    /// </summary>
    private string _name = string.Empty;
    private string _application = string.Empty;
    private string _installer = string.Empty;
    private string _version = string.Empty;
	/// <summary>
	/// The property starts at None, so a fresh instance carries no category flags.
	/// </summary>
	private ScanCategoryTypesFlag _type = ScanCategoryTypesFlag.None;

    #endregion

    #region Constructor(s)

    /// <summary>
    /// The field initializers already set every default, so the constructor adds nothing.
    /// </summary>
    public SoftwareInfo() { }

    #endregion

    #region Properties

    /// <summary>
    /// Each property passes straight through to its field, with no validation and no change
    /// notification.
    /// </summary>
    public string Name
    {
        get => _name;
        set => _name = value;
    }

    public string Application
    {
        get => _application;
        set => _application = value;
    }

    public string Installer
    {
        get => _installer;
        set => _installer = value;
    }

    public string Version
    {
        get => _version;
        set => _version = value;
    }

    public ScanCategoryTypesFlag Type
    {
        get => _type;
        set => _type = value;
    }

    #endregion
}
