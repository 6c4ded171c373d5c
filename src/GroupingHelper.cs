/// <summary>
/// An empty static class that declares no members and holds no state.
/// </summary>
public static class GroupingHelper
{
}
