namespace App.Widgets;

/// <summary>
/// How the results window and the password manager order their rows.
/// </summary>
public enum SortOrder
{
    ElementAscending,
    SizeDescending,
    ElementDescending
}
