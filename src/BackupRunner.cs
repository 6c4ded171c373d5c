/// <summary>
/// A sealed subclass that only passes kind and automatic flag to BackupOperation.
/// </summary>
public sealed class BackupRunner : BackupOperation
{
    public BackupRunner(ResourceNames kind, bool isAutomatic = false)
      : base(kind, isAutomatic)
    {
    }
}
