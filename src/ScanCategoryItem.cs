/*
 * Holds one scan category row for a view: its checked state, the counts of items found and
 * checked, display strings and the cleanup rule it stands for. Only IsChecked, TotalCount and
 * TotalChecked raise the inherited OnPropertyChanged, and only when the value really changes. The
 * other properties are plain fields, so a bound view sees their later changes only if it reads
 * them again.
 */
using Mibetix.Common.Database.Entity;

public sealed class ScanCategoryItem : CheckableViewEntity
{
    private bool _isChecked;
    private long _totalCount;
    private long _totalChecked;
    private string _element = string.Empty;
    private string _pathStyle = string.Empty;
    private string _section = string.Empty;
    private string _formattedSize = string.Empty;
    /// <summary>
    /// Starts as a new CleanupRule so the property is not null before it is set.
    /// </summary>
    private CleanupRule _scanCategoryEntity = new CleanupRule();

    public bool IsChecked
    {
        get => _isChecked;
        set
        {
            if (_isChecked != value)
            {
                _isChecked = value;
                OnPropertyChanged();
            }
        }
    }

    public string Element
    {
        get => _element;
        set => _element = value;
    }

    public string PathStyle
    {
        get => _pathStyle;
        set => _pathStyle = value;
    }

    public string Section
    {
        get => _section;
        set => _section = value;
    }

    public long TotalCount
    {
        get => _totalCount;
        set
        {
            if (_totalCount != value)
            {
                _totalCount = value;
                OnPropertyChanged();
            }
        }
    }

    public long TotalChecked
    {
        get => _totalChecked;
        set
        {
            if (_totalChecked != value)
            {
                _totalChecked = value;
                OnPropertyChanged();
            }
        }
    }

    public string FormattedSize
    {
        get => _formattedSize;
        set => _formattedSize = value;
    }

    public CleanupRule ScanCategoryEntity
    {
        get => _scanCategoryEntity;
        set => _scanCategoryEntity = value;
    }
}
