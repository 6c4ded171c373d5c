
/// <summary>
/// Stores an operation's settings. The resource kind and the automatic flag are fixed in the
/// constructor, isEnabled starts true, and the other state flags start false.
/// </summary>
public class BackupOperation
{
    private ResourceNames cleanerKind;
    private bool isAutomatic;
    private System.EventHandler<HostEventArgs> completed;
    protected bool isRunning;
    protected bool isEnabled;
    protected bool isCancelled;
    protected bool isCompleted;

    public BackupOperation(ResourceNames kind, bool isAutomatic = false)
    {
        this.cleanerKind = kind;
        this.isAutomatic = isAutomatic;
        this.isEnabled = true;
    }
}
