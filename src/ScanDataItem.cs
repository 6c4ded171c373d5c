/*
 * A checkable list item pairing a text element with a scan-data entity. The constructor gives each
 * item a fresh entity, so ScanDataEntity starts non-null.
 */
using Mibetix.Common.Database.Entity;

public sealed class ScanDataItem : CheckableViewEntity
{
    private string _Element = string.Empty;
    private ScanDataEntity _ScanDataEntity;

    public ScanDataItem()
    {
        this.ScanDataEntity = new ScanDataEntity();
    }

    public string Element
    {
        get { return _Element; }
        set { _Element = value; }
    }

    public ScanDataEntity ScanDataEntity
    {
        get { return _ScanDataEntity; }
        set { _ScanDataEntity = value; }
    }
}
