public abstract partial class LabeledItem : ScanBase
{
    #region Constructor(s)

    public LabeledItem(string folderName, string encryptionKey)
    {
        // A null or empty folder name keeps the inherited tableName value.
        tableName = !string.IsNullOrEmpty(folderName) ? folderName : tableName;
        errorMessage = encryptionKey;
        statusText = StringLookup.Get(91630018);
        // The database is opened before any tables are created.
        OpenDatabase();
        CreateStoreTable();
    }

    #endregion
}
