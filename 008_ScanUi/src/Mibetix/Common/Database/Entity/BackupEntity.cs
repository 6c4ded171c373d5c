namespace Mibetix.Common.Database.Entity;

/// <summary>
/// Header for one backup run: which application made it, when, and how many items it holds.
/// </summary>
public sealed record BackupEntity : BaseEntity
{
    private AppSession mApplicationType;
    public AppSession ApplicationType
    {
        get => mApplicationType;
        set => mApplicationType = value;
    }
    /// <summary>
    /// Local time at construction, not UTC; the copy constructor keeps the original time.
    /// </summary>
    private System.DateTime mCreationDate = DateTime.Now;
    public System.DateTime CreationDate
    {
        get => mCreationDate;
        set => mCreationDate = value;
    }
    private long mTotalCount;
    public long TotalCount
    {
        get => mTotalCount;
        set => mTotalCount = value;
    }

    //Methods
    public BackupEntity() : base()
    {

    }
    private BackupEntity(AppSession applicationType, long totalCount) : this()
    {
        ApplicationType = applicationType;
        TotalCount = totalCount;
    }
    public static BackupEntity Create(AppSession applicationType, long totalCount)
    {
        return new BackupEntity(applicationType, totalCount);
    }
    /// <summary>
    /// Used by with-expressions; the copy keeps the original CreationDate rather than taking a new
    /// one.
    /// </summary>
    private BackupEntity(BackupEntity original) : base(original)
    {
        ApplicationType = original.ApplicationType;
        CreationDate = original.CreationDate;
        TotalCount = original.TotalCount;
    }
}
