/// <summary>
/// The scan categories an item belongs to, as flags; None for no category.
/// </summary>
[System.Flags]
public enum ScanCategoryTypesFlag
{
    None = 0
}
