/// <summary>
/// 程序信息模型类
/// </summary>
public sealed class ProgramInfo
{
    /// <summary>
    /// Every string field starts empty rather than null, so the properties return empty text until
    /// a caller assigns something else.
    /// </summary>
    private string name = string.Empty;

    private string application = string.Empty;

    private string installer = string.Empty;

    private string version = string.Empty;

    /// <summary>
    /// Defaults to Desktop, so a record whose type is never set counts as a desktop program.
    /// </summary>
    private ProgramType type = ProgramType.Desktop;

    private string hash = string.Empty;

    public ProgramInfo()
    {

    }

    public string Name { get => name; set => name = value; }

    public string Application { get => application; set => application = value; }

    public string Installer { get => installer; set => installer = value; }

    public string Version { get => version; set => version = value; }

    public ProgramType Type { get => type; set => type = value; }

    public string Hash { get => hash; set => hash = value; }
}
