using System.Collections.Generic;
using System.Linq;
using Mibetix.Common.Drawing.Icon;

/// <summary>
/// Provides multiple <see cref="SingleIcon"/> icons.
/// </summary>
public sealed partial class IconCollection : System.Collections.Generic.List<SingleIcon>
{
    #region Fields

    private string? selectedName;
    /// <summary>
    /// Starts at -1, outside any valid list index.
    /// </summary>
    private int selectedIndex = -1;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// Initializes an empty collection.
    /// </summary>
    public IconCollection()
    {
    }

    /// <summary>
    /// Initializes the collection with the specified icons.
    /// </summary>
    public IconCollection(IEnumerable<SingleIcon> icons)
    {
        // A null sequence makes AddRange throw ArgumentNullException; duplicate icons are kept.
        AddRange(icons);
    }

    /// <summary>
    /// Initializes the collection with a single icon and selects it.
    /// </summary>
    public IconCollection(SingleIcon icon)
    {
        // Added before selecting so the named icon is already in the list when SelectedName is
        // set.
        Add(icon);
        SelectedName = icon.Name;
    }

    #endregion Constructors

    #region properties

    /// <summary>
    /// Gets the icon with the specified name, or null if there is none.
    /// </summary>
    public SingleIcon? this[string name] =>
        this.FirstOrDefault(singleIcon => singleIcon.Name.Equals(name, System.StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// Gets or sets the selected icon's name; setting it selects the first icon of that name,
    /// ignoring case, or none (-1).
    /// </summary>
    public string? SelectedName
    {
        get => selectedName;
        set
        {
            selectedName = value;
            selectedIndex = FindIndex(singleIcon => singleIcon.Name.Equals(value, System.StringComparison.OrdinalIgnoreCase));
        }
    }

    #endregion Properties
}
