/// <summary>
/// Declares no members of its own; all behaviour comes from BaseHandler.
/// </summary>
internal sealed class PlaceholderModel
{
    public PlaceholderModel()
    {
    }
}
