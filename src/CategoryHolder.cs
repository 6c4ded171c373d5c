/// <summary>
/// A static class with no members, holding no state and doing nothing.
/// </summary>
public static class CategoryHolder
{
}
