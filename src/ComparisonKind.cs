/// <summary>
/// How a tweak compares the registry data it finds with its default data.
/// </summary>
public enum ComparisonKind
{
    Equal
}
