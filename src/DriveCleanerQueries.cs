using Mibetix.Common.Database.Entity;
using Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.Entity;

/// <summary>
/// The drive cleaner's rules, with the row of the included locations after them.
/// </summary>
public static class DriveCleanerQueries
{
    /// <summary>
    /// The rules of the drive cleaner. No rule data comes with the program, so the list is empty.
    /// </summary>
    public static readonly List<DriveCleanerEntity> Entities = [];

    /// <summary>
    /// The files and folders that the user includes, kept in the included store (IncludedWindow).
    /// </summary>
    public static readonly DriveCleanerEntity Included = DriveCleanerEntity.CreateCustom(
        3009, nameof(Mibetix.Common.Wpf.Core.Language.DriveCleaner.Included), true, PathStyles.Windows, string.Empty, false, false, CleanerKind.Simple, CleanupAction.Repair, string.Empty);

    /// <summary>
    /// A row for each rule: ticked when its default is, unless the saved custom selection of the
    /// mode (scheduled or manual) lists its Id, which turns the tick round.
    /// </summary>
    public static IEnumerable<DriveCleanerViewEntity> GetEntities(bool isTaskMode, bool _)
    {
        var selection = (isTaskMode
            ? Mibetix.Common.Wpf.Core.Configuration.DriveCleaner.ScanTypeTaskCustomSelection
            : Mibetix.Common.Wpf.Core.Configuration.DriveCleaner.ScanTypeCustomSelection).Split(',');

        return Entities.Append(Included).Select(entity =>
        {
            var row = entity.ToDriveCleanerViewEntity();
            row.IsChecked = entity.IsChecked ^ selection.Contains(entity.Id.ToString());
            return row;
        }).ToList();
    }
}
