/// <summary>
/// The group an item identity is filed under.
/// </summary>
public enum ItemCategory
{
    Other
}
