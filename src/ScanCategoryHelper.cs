/// <summary>
/// Static holder with no members in this part.
/// </summary>
public static class ScanCategoryHelper
{
}
