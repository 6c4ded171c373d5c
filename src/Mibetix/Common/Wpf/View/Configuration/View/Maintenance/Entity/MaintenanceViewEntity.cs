namespace Mibetix.Common.Wpf.View.Configuration.View.Maintenance.Entity;

/// <summary>
/// Visual entity that represents a controllable element in the application.
/// </summary>

public sealed class MaintenanceViewEntity : CheckableViewEntity
{
    #region Constructors and destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="MaintenanceViewEntity" /> class.
    /// </summary>

    public MaintenanceViewEntity()
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets a value indicating whether it is checked.
    /// </summary>

    public bool IsChecked
    {
        get => _isChecked;
        // A change notification is raised only when the value actually changes.
        set { if (_isChecked != value) { _isChecked = value; OnPropertyChanged(); } }
    }

    /// <summary>
    /// Gets or sets the element.
    /// </summary>

    public string Element { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the section.
    /// </summary>

    public string Section { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the name of the scan type.
    /// </summary>

    public string ScanTypeName
    {
        get => _scanTypeName;
        set { if (_scanTypeName != value) { _scanTypeName = value; OnPropertyChanged(); } }
    }

    /// <summary>
    /// The application entity.
    /// </summary>

    public ApplicationInfo ApplicationEntity { get; set; } = new();
    #endregion

    #region Fields
    private bool _isChecked;
    private string _scanTypeName;
    #endregion

}
