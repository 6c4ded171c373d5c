/// <summary>
/// A sealed internal class with no members, carrying no data.
/// </summary>
internal sealed class EmptyMarker
{
}
