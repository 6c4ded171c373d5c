using Mibetix.Common.Database.Entity;

/// <summary>
/// A row of the restore centre: a backup that a repair kept, or a system restore point. Id is the
/// backup's RowId or the point's sequence number.
/// </summary>
public sealed class RestorableEntity
{
    public int Id { get; init; }

    /// <summary>
    /// The group the row is listed under: a backup's tool, a restore point's type.
    /// </summary>
    public string GroupType { get; init; } = string.Empty;

    public string Description { get; init; } = string.Empty;

    public DateTime CreationDate { get; init; }

    public long TotalCount { get; init; }

    public bool IsSystemRestore { get; init; }

    /// <summary>
    /// A backup's row, under the text of its tool.
    /// </summary>
    public static RestorableEntity FromBackup(BackupEntity backup) => new()
    {
        Id = backup.RowId,
        GroupType = typeof(Mibetix.Common.Wpf.Core.Language.Application).GetProperty(backup.ApplicationType.ToString())?.GetValue(null) as string ?? backup.ApplicationType.ToString(),
        CreationDate = backup.CreationDate,
        TotalCount = backup.TotalCount
    };
}
