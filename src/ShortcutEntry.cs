/// <summary>
/// 快捷方式项模型类
/// </summary>
public sealed partial record ShortcutEntry : IEquatable<ShortcutEntry>
{
    /// <summary>
    /// Every backing field starts as an empty string, so two parameterless-built entries compare
    /// equal and read empty rather than null until a setter runs.
    /// </summary>
    private string shortcutPath = string.Empty;

    private string name = string.Empty;

    private string targetPath = string.Empty;

    private string arguments = string.Empty;

    private string workingDirectory = string.Empty;

    /// <summary>
    /// Lets callers fill an entry through the property setters one at a time.
    /// </summary>
    public ShortcutEntry()
    {

    }

    /// <summary>
    /// Stores the five shortcut values as given without checking paths; record equality compares
    /// all of them.
    /// </summary>
    private ShortcutEntry(string path,
                          string nm,
                          string target,
                          string args,
                          string workDir)
    {
        // Goes through the setters, which only write the matching field.
        ShortcutPath = path;
        Name = nm;
        TargetPath = target;
        Arguments = args;
        WorkingDirectory = workDir;
    }

    /// <summary>
    /// The accessors are plain pass-throughs: any value, null included, is stored unchanged.
    /// </summary>
    public string Name { get => name; set => name = value; }

    public string ShortcutPath { get => shortcutPath; set => shortcutPath = value; }

    public string TargetPath { get => targetPath; set => targetPath = value; }

    public string Arguments { get => arguments; set => arguments = value; }

    public string WorkingDirectory { get => workingDirectory; set => workingDirectory = value; }
}
