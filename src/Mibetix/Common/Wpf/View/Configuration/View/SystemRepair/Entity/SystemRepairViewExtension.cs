/*
 * Builds a checkable view row for one scanner group by finding the scanner with the group's id in
 * a cached list and setting its tick from a stored comma-separated selection. The selection is
 * re-read and split on every call.
 */
using System.Collections.Concurrent;
using System.Linq;


namespace Mibetix.Common.Wpf.View.Configuration.View.SystemRepair.Entity
{
    public static class SystemRepairViewExtension
    {
        /// <summary>
        /// The tick is the scanner's default flipped when the group id is listed. With the list
        /// "3,5" and id 5, a default-checked scanner comes out unchecked and a default-unchecked
        /// one comes out checked; id 7 keeps its default.
        /// </summary>
        public static SystemRepairViewEntity ToSystemRepairViewEntity(this GroupSummary engineCategoryEntity, bool isTaskMode)
        {
            // Entries are matched to the id as exact strings, and Split does not trim them, so "
            // 5" never matches id 5.
            var selectedItemsEngine = new ConcurrentBag<string>();

            // Task mode reads the scheduled-task selection, otherwise the interactive one. Both
            // are comma-separated lists.
            if (isTaskMode) 
            {
                foreach (var item in Mibetix.Common.Wpf.Core.Configuration.SystemRepair.ScanTypeTaskCustomSelection.Split(','))
                {
                    selectedItemsEngine.Add(item);
                }
            }
            else
            {
                foreach (var item in Mibetix.Common.Wpf.Core.Configuration.SystemRepair.ScanTypeCustomSelection.Split(','))
                {
                    selectedItemsEngine.Add(item);
                }
            }


            // Throws InvalidOperationException when no scanner matches this group.
            var entity = LinqCaches.Scanners.First(entity => entity.Id == engineCategoryEntity.GetId());
            // A listed id turns the scanner's default tick round.
            return new SystemRepairViewEntity
            {
                IsChecked = entity.IsChecked ?
                !selectedItemsEngine.Contains(engineCategoryEntity.GetId().ToString()) :
                !entity.IsChecked && selectedItemsEngine.Contains(engineCategoryEntity.GetId().ToString()),
                Element = engineCategoryEntity.Name,
                Section = entity.SectionDisplayName,
                ApplicationEntity = entity
            };
        }
    }

}
