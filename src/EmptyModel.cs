/// <summary>
/// A sealed class with no state whose constructor does nothing.
/// </summary>
public sealed class EmptyModel
{
    public EmptyModel()
    {
    }
}
