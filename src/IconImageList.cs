public sealed partial class IconImageList : System.Collections.Generic.List<Mibetix.Common.Drawing.Icon.SingleIcon>
{
    private int selectedIndex = -1;
    private string name;

    public IconImageList()
    {
    }

    public IconImageList(System.Collections.Generic.IEnumerable<Mibetix.Common.Drawing.Icon.SingleIcon> icons)
    {
        this.AddRange(icons);
    }

    /// <summary>
    /// The list takes its name from this first icon.
    /// </summary>
    public IconImageList(Mibetix.Common.Drawing.Icon.SingleIcon icon)
    {
        this.Add(icon);
        this.Name = icon.Name;
    }

    /// <summary>
    /// Linear search that returns the first entry whose Name matches ignoring case, or null when
    /// none does.
    /// </summary>
    public Mibetix.Common.Drawing.Icon.SingleIcon this[string iconName]
    {
        get
        {
            for (int index = 0; index < this.Count; ++index)
            {
                if (this[index].Name.Equals(iconName, System.StringComparison.OrdinalIgnoreCase))
                    return this[index];
            }
            return null;
        }
    }

    /// <summary>
    /// Gets or sets the selected icon's name; setting it selects the first icon of that name,
    /// ignoring case, or none (-1). IconCollection's SelectedName.
    /// </summary>
    public string Name
    {
        get => name;
        set
        {
            name = value;
            selectedIndex = FindIndex(icon => icon.Name.Equals(value, System.StringComparison.OrdinalIgnoreCase));
        }
    }
}
