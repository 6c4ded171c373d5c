using System.Collections.Generic;
using Mibetix.Common.Database.Entity;

namespace ScanUi;

/// <summary>
/// The findings of a scan as rows of the item list: path, or hive\key[\value], and size.
/// </summary>
internal sealed class ItemListViewModel : ClosableViewModel
{
    public ItemListViewModel(BaseWindow owner, List<ScanDataEntity> findings) : base(owner) =>
        Items = findings.Select(ScanController.ToResultItem).ToList();

    public List<ScanResultItem> Items { get; }
}
