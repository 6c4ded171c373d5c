/*
 * A list of icons with case-insensitive lookup by name and a selection kept as a name plus the
 * index of its first match.
 */
using System.Collections.Generic;
using Mibetix.Common.Drawing.Icon;
using System;

public sealed partial class SingleIconCollection : List<SingleIcon>
{
    /// <summary>
    /// Updated only when SelectedName is set, so later adds or removals leave it as it was; -1
    /// means no match.
    /// </summary>
    private int selectedIndex = -1;
    private string selectedName;
    public SingleIconCollection()
    {
    }
    public SingleIconCollection(IEnumerable<SingleIcon> collection)
    {
        AddRange(collection);
    }
    public SingleIconCollection(SingleIcon icon) { Add(icon); SelectedName = icon.Name; }
    public SingleIcon this[string name]
    {
        get
        {
            for (int i = 0; i < Count; i++)
            {
                // Returns the first icon whose name matches ignoring case, so "ICON" finds "icon",
                // or null if none does; an icon whose Name is null makes this throw.
                if (this[i].Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    return this[i];
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Gets or sets the selected icon's name; setting it selects the first icon of that name,
    /// ignoring case, or none (-1).
    /// </summary>
    public string SelectedName
    {
        get => selectedName;
        set
        {
            selectedName = value;
            selectedIndex = FindIndex(icon => icon.Name.Equals(value, StringComparison.OrdinalIgnoreCase));
        }
    }
}
