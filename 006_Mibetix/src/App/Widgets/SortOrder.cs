namespace App.Widgets;

/// <summary>
/// How the results window orders its rows.
/// </summary>
public enum SortOrder
{
    ElementAscending,
    SizeDescending
}
