/*
 * A checkable result row holding a checked flag, element text, a preformatted size string and its
 * ScanDataEntity. Only IsChecked raises a change notification, so setting the other properties
 * notifies nothing.
 */
using Mibetix.Common.Database.Entity;

public sealed class ScanResultItem : CheckableViewEntity
{
    /// <summary>
    /// New items start checked.
    /// </summary>
    private bool _isChecked = true;
    private string _element = string.Empty;
    private string _formattedSize = string.Empty;
    private ScanDataEntity _scanDataEntity = new ScanDataEntity();

    public ScanResultItem() : base()
    {
    }

    public bool IsChecked
    {
        get => _isChecked;
        set
        {
            // Skips the notification when the value is unchanged.
            if (_isChecked != value)
            {
                _isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }
    }

    public string Element
    {
        get => _element;
        set { _element = value; }
    }

    public string FormattedSize
    {
        get => _formattedSize;
        set { _formattedSize = value; }
    }

    public ScanDataEntity ScanDataEntity
    {
        get => _scanDataEntity;
        set { _scanDataEntity = value; }
    }
}
