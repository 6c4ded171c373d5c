/*
 * Holds the summary row of one backup: its application type, its creation time and a total count.
 */
namespace Mibetix.Common.Database.Entity;

public sealed record BackupEntity() : BaseEntity
{
    public ResourceNames ApplicationType { get; set; }
    /// <summary>
    /// Taken from the local clock whenever the initializer runs.
    /// </summary>
    public DateTime CreationDate { get; set; } = DateTime.Now;
    public long TotalCount { get; set; }

    private BackupEntity(ResourceNames applicationType, long totalCount) :
        this()
    {
        ApplicationType = applicationType;
        TotalCount = totalCount;
    }

    public static BackupEntity Create(
        ResourceNames applicationType,
        long totalCount)
        => new(applicationType, totalCount);

    /// <summary>
    /// Specialized constructor for use only with with expressions. Use the
    /// Create static method instead.
    /// </summary>
    private BackupEntity(BackupEntity original) : base(original)
    {
        ApplicationType = original.ApplicationType;
        // Overwrites the DateTime.Now set by the initializer, so a with copy keeps the original
        // time.
        CreationDate = original.CreationDate;
        TotalCount = original.TotalCount;
    }
}
