/// <summary>
/// Holds no members.
/// </summary>
public static class ScanCategories
{
}
