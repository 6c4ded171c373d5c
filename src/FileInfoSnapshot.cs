/// <summary>
/// Snapshot of the state of a system object.
/// </summary>
public sealed record FileInfoSnapshot
{
    /// <summary>
    /// System object type.
    /// </summary>
    public SystemObjectKind SystemObjectType
    {
        get;
        // Settable only inside the type, so callers cannot change the kind once Create returns.
        private set;
    }
    /// <summary>
    /// Record equality compares these private fields too, so two snapshots are equal only when
    /// every captured value matches.
    /// </summary>
    private System.IO.FileAttributes ChangedObjectFileAttributes;
    private System.DateTime ChangedObjectCreationTime;
    private System.DateTime ChangedObjectAccessTime;
    private System.DateTime ChangedObjectWriteTime;
    private long ChangedObjectSize;
    private bool ChangedObjectIsReadOnly;
    /// <summary>
    /// These start empty, not null, but the constructor overwrites them with whatever is passed,
    /// null included.
    /// </summary>
    private string ChangedPropertyName = string.Empty;
    private string ChangedObjectValue = string.Empty;
    /// <summary>
    /// Private, so callers outside the type must go through Create.
    /// </summary>
    private FileInfoSnapshot()
    {
    }
    private FileInfoSnapshot(
        SystemObjectKind systemObjectType,
        System.IO.FileAttributes fileAttributes,
        System.DateTime creationTime,
        System.DateTime accessTime,
        System.DateTime writeTime,
        long size,
        string value,
        string changedPropertyName)
    {
        this.SystemObjectType = systemObjectType;
        this.ChangedObjectFileAttributes = fileAttributes;
        this.ChangedObjectCreationTime = creationTime;
        this.ChangedObjectAccessTime = accessTime;
        this.ChangedObjectWriteTime = writeTime;
        this.ChangedObjectSize = size;
        this.ChangedObjectValue = value;
        this.ChangedPropertyName = changedPropertyName;
    }

    /// <summary>
    /// The only public way to build a snapshot; the arguments are passed through unchanged in the
    /// same order, with no validation.
    /// </summary>
    public static FileInfoSnapshot Create(SystemObjectKind systemObjectType, System.IO.FileAttributes fileAttributes, System.DateTime creationTime, System.DateTime accessTime, System.DateTime writeTime, long size, string value, string changedPropertyName) =>
        new(systemObjectType, fileAttributes, creationTime, accessTime, writeTime, size, value, changedPropertyName);
}
