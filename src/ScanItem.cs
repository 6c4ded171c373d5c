/// <summary>
/// One file of a duplicate group in the duplicate finder's results; a checked file is a copy to
/// delete.
/// </summary>
public sealed class ScanItem : CheckableViewEntity
{
    private bool isChecked;

    public bool IsChecked
    {
        get => isChecked;
        set
        {
            if (isChecked != value)
            {
                isChecked = value;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// The file's full path.
    /// </summary>
    public string Element { get; set; } = string.Empty;

    public long Size { get; set; }

    public string FormattedSize { get; set; } = string.Empty;

    /// <summary>
    /// The number of the group of equal files the file belongs to.
    /// </summary>
    public int Group { get; set; }

    /// <summary>
    /// The media family its header tells (FileSignatures), 0 for none.
    /// </summary>
    public int MediaTypeId { get; set; }
}
