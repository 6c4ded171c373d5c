/// <summary>
/// 空占位类型
/// </summary>
public sealed class EmptyPlaceholder
{
    /// <summary>
    /// Carries no data and does not override equality, so instances compare only by reference.
    /// </summary>
    public EmptyPlaceholder()
    {

    }
}
