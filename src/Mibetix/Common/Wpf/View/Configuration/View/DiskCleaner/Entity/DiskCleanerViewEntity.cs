using Mibetix.Common.Database.Entity;
using System.Reflection;

namespace Mibetix.Common.Wpf.View.Configuration.View.DiskCleaner.Entity;

/// <summary>
/// Represents the viewer entity associated with 
/// <see cref="DriveCleanerEntity" />.
/// </summary>
public sealed class DiskCleanerViewEntity : CheckableViewEntity
{
    /// <summary>
    /// A new entity starts ticked until its stored state is copied in.
    /// </summary>
    private bool _isChecked = true;

    /// <summary>
    /// Gets or sets the element name.
    /// </summary>
    public string Element
    {
        get;
        set;
    } = string.Empty;

    /// <summary>
    /// Gets or sets the section.
    /// </summary>
    public string Section
    {
        get;
        set;
    } = string.Empty;

    /// <summary>
    /// Gets or sets the <see cref="DriveCleanerEntity" /> associated with.
    /// </summary>
    public DriveCleanerEntity DiskCleanerEntity
    {
        get;
        set;
    } = new();

    /// <summary>
    /// Gets or sets whether the element is checked or not.
    /// </summary>
    public bool IsChecked
    {
        get => _isChecked;
        set
        {
            if (_isChecked == value)
            {
                return;
            }

            _isChecked = value;
            NotifyPropertyChanged(nameof(IsChecked));
        }
    }

    /// <summary>
    /// Gets or sets whether the element is an included configuration.
    /// </summary>
    public bool IsIncluded
    {
        get;
        set;
    }
}

/// <summary>
/// Represents the extension for viewer entity DiskCleaner.
/// </summary>
public static class DiskCleanerViewExtension
{
    /// <summary>
    /// Provides a conversion from DriveCleanerEntity to DiskCleanerViewEntity
    /// </summary>
    public static DiskCleanerViewEntity ToDiskCleanerViewEntity(this DriveCleanerEntity diskCleanerEntity)
    {
        // Untranslatable names are shown as stored. A translatable name with no matching property
        // in Core.Language.DiskCleaner also falls back to the stored name.
        var element = diskCleanerEntity.Name;

        if (diskCleanerEntity.IsTranslatableName)
        {
            var resource =
                typeof(Core.Language.DriveCleaner).GetProperty(element, BindingFlags.Public | BindingFlags.Static);

            element = resource?.GetValue(resource.Name)?.ToString() ?? element;
        }

        // The entry with Id 3009 is the one marked as included and opens its own editor when
        // ticked.
        return new DiskCleanerViewEntity
        {
            IsChecked          = diskCleanerEntity.IsChecked,
            Element            = element,
            Section            = diskCleanerEntity.Section,
            IsIncluded         = diskCleanerEntity.Id == 3009,
            DiskCleanerEntity = diskCleanerEntity
        };
    }
}

/// <summary>
/// The drive cleaner's rows (DriveCleanerQueries.GetEntities) as this twin's rows.
/// </summary>
public static class DiskCleanerEntityLoader
{
    public static List<DiskCleanerViewEntity> ListDiskCleanerViewEntities(bool isTaskMode, bool option) =>
        DriveCleanerQueries.GetEntities(isTaskMode, option).Select(row =>
        {
            var entity = row.DriveCleanerEntity.ToDiskCleanerViewEntity();
            entity.IsChecked = row.IsChecked;
            return entity;
        }).ToList();
}
