/// <summary>
/// A static class that declares no comparers or other members.
/// </summary>
public static class SortComparers
{
}
