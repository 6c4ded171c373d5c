/// <summary>
/// A sealed class whose only member is an empty parameterless constructor.
/// </summary>
internal sealed class ReadOnlyViewModel
{
    public ReadOnlyViewModel()
    {
    }
}
