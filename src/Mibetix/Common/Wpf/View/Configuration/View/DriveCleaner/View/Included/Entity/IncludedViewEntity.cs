/*
 * Row of the included-items list. It holds the shown path, a detail text, the database entity it
 * came from, and a tick that notifies bindings only when its value actually changes.
 */
using Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.Entity;

namespace Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.View.Included.Entity;

public sealed class IncludedViewEntity : CheckableViewEntity
{
    private bool _isChecked;

    public string Element { get; set; } = string.Empty;

    public string Detail { get; set; } = string.Empty;

    public Mibetix.Common.Database.Entity.DriveCleanerEntity DriveCleanerEntity { get; set; } = new();

    public bool IsChecked
    {
        get => _isChecked;
        set
        {
            if (_isChecked != value)
            {
                _isChecked = value;
                OnPropertyChanged(nameof(IsChecked));
            }
        }
    }
}
