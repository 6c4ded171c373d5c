/// <summary>
/// An empty static class that declares no members and keeps no state.
/// </summary>
public static class PropertyValueReader
{
}
