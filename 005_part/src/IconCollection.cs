/// <summary>
/// Collection of icons that can be looked up by name.
/// </summary>
public sealed partial class IconCollection : System.Collections.Generic.List<Mibetix.Common.Drawing.Icon.SingleIcon>
{
    private string iconName;
    /// <summary>
    /// Starts at -1, outside the range of valid list indexes.
    /// </summary>
    private int iconIndex = -1;
    public IconCollection()
    {
    }
    /// <summary>
    /// AddRange throws if icons is null.
    /// </summary>
    public IconCollection(System.Collections.Generic.IEnumerable<Mibetix.Common.Drawing.Icon.SingleIcon> icons)
    {
        this.AddRange(icons);
    }
    public IconCollection(Mibetix.Common.Drawing.Icon.SingleIcon icon)
    {
        this.Add(icon);
        // icon must not be null, because its Name is read right after it is added.
        this.Name = icon.Name;
    }
    /// <summary>
    /// Gets the icon with the given name, ignoring case, or null when there is none.
    /// </summary>
    public Mibetix.Common.Drawing.Icon.SingleIcon? this[string name]
    {
        get
        {
            // Linear scan that returns the first match, so with duplicate names the lowest index
            // wins.
            for (int index = 0; index < this.Count; index++)
            {
                // A null name matches nothing here, but an icon whose Name is null throws.
                if (base[index].Name.Equals(name, System.StringComparison.OrdinalIgnoreCase))
                {
                    return base[index];
                }
            }
            return null;
        }
    }
}
