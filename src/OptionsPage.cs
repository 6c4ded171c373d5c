using System.Windows.Controls;
using Mibetix.Common.Database.Entity;

public sealed partial class OptionsPage : ScanBase
{
    public OptionsPage()
    {
        base.signatureField = StringLookup.Get(-1834246588);
        base.fileExtension = StringLookup.Get(-1834246555);
        // Base fields are set before CreateDatabaseFolder runs.
        this.CreateDatabaseFolder();
        this.OpenConnection();
        this.CreateStoreTable();
    }

    public List<ExcludedEntity> GetAll() => ReadRows<ExcludedEntity>();

    public void Delete(List<ExcludedEntity> excludedEntities) => DeleteRows(excludedEntities);

    /// <summary>
    /// AddOrUpdate stores all new rows in one statement.
    /// </summary>
    public bool HasExcludedLimit(int count) => count > MaxParameters;

    /// <summary>
    /// A row that names a stored location replaces it; the others are added.
    /// </summary>
    public void AddOrUpdate(List<ExcludedEntity> excludedEntities)
    {
        var stored = GetAll();
        List<ExcludedEntity> added = [];
        foreach (var excludedEntity in excludedEntities)
        {
            var same = stored.FirstOrDefault(row => row.AreEqual(excludedEntity));
            if (same is null) added.Add(excludedEntity);
            else UpdateRow(same.RowId, excludedEntity);
        }

        InsertRows(added);
    }
}
