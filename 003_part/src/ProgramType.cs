/// <summary>
/// What kind of program a program record describes.
/// </summary>
public enum ProgramType
{
    Unknown,
    Uninstall,
    Desktop
}
