using System.Collections.Concurrent;

namespace Mibetix.Common.Wpf.View.Configuration.View.Maintenance.Entity;

/// <summary>
/// Extensions to transform application domain objects into visual entities for the user interface.
/// </summary>

public static class MaintenanceViewExtension
{
    /// <summary>
    /// Converts an engine category entry into its visual representation.
    /// </summary>
    /// <returns>
    /// A MaintenanceViewEntity object ready to be displayed in the UI.
    /// </returns>

    public static MaintenanceViewEntity ToMaintenanceViewEntity(this GroupSummary engineCategoryEntity, bool isTaskMode)
    {
        // Holds the category type names taken from the saved selection that applies to the current
        // mode.
        var selectedScanTypes = new ConcurrentBag<string>();

        if (isTaskMode)
        {
            // The setting is a comma-separated list of category type names. Task mode reads its
            // own setting.
            foreach (var scanTypeCustomTask in Mibetix.Common.Wpf.Core.Configuration.Maintenance.ScanTypeTaskCustomSelection.Split(','))
            {
                selectedScanTypes.Add(scanTypeCustomTask);
            }
        }
        else
        {
            foreach (var scanTypeCustom in Mibetix.Common.Wpf.Core.Configuration.Maintenance.ScanTypeCustomSelection.Split(','))
            {
                selectedScanTypes.Add(scanTypeCustom);
            }
        }

        // First throws if no registry item has this category type.
        var applicationEntity = ItemRegistry.Items.First(entity => entity.EngineCategoryType == engineCategoryEntity.EngineCategoryType);

        // Exclusive-or: a listed category flips its registry default. For example, a default
        // checked item that is listed shows unchecked, and a default unchecked item that is listed
        // shows checked.
        return new MaintenanceViewEntity()
        {
            IsChecked = applicationEntity.IsChecked && !selectedScanTypes.Contains(engineCategoryEntity.EngineCategoryType.ToString()) ||
                        !applicationEntity.IsChecked && selectedScanTypes.Contains(engineCategoryEntity.EngineCategoryType.ToString()),
            Element = engineCategoryEntity.Name,

            Section = applicationEntity.SectionDisplayName,

            ApplicationEntity = applicationEntity
        };
    }
}
