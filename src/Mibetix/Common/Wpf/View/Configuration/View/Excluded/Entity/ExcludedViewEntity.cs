/*
 * A checkable view row that pairs display text with its source exclusion record, and whose checked
 * state notifies listeners.
 */
namespace Mibetix.Common.Wpf.View.Configuration.View.Excluded.Entity;

public sealed class ExcludedViewEntity : CheckableViewEntity
{

    public string Element { get; set; } = string.Empty;

    private bool isChecked;

    public bool IsChecked
    {
        get => isChecked;
        set
        {
            // Assigning the same value returns early, so no change notification is raised.
            if (isChecked == value) return;
            isChecked = value;
            OnPropertyChanged(StringLookup.Get(-1834248230));
        }
    }

    public Database.Entity.ExcludedEntity ExcludedEntity { get; set; } = new();
}
