/// <summary>
/// Adds nothing to CommandBase beyond a public parameterless constructor.
/// </summary>
internal sealed class DefaultCommand : CommandBase
{
    public DefaultCommand()
    {
    }
}
