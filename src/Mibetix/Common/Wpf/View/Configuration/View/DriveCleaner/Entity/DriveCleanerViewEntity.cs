/*
 * Row in the drive cleaner lists. It holds a display name, a Section used for grouping and
 * sorting, an IsIncluded marker, its database entity, and a tick that notifies bindings only when
 * its value changes.
 */
namespace Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.Entity;

public sealed class DriveCleanerViewEntity : CheckableViewEntity
{
    private bool _isChecked;

    public string Element { get; set; } = string.Empty;

    public string Section { get; set; } = string.Empty;

    public bool IsIncluded { get; set; }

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
