/// <summary>
/// Holds no members; it exists only as a named static type.
/// </summary>
public static class StringCaches
{
}
