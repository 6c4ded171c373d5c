/// <summary>
/// What kind of program an item of the history or a package stands for.
/// </summary>
public enum ProgramType
{
    Unknown,
    Desktop,
    Uninstall
}
