/// <summary>
/// Static class that declares no members, so it offers nothing to call.
/// </summary>
public static class ScanCategoryHelper
{
}
