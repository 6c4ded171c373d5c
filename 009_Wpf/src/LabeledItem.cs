public abstract partial class LabeledItem : SqliteDatabase
{
    #region Constructor(s)

    public LabeledItem(string folderName, string encryptionKey)
    {
        // A null or empty folder name keeps the inherited FolderName value.
        FolderName = !string.IsNullOrEmpty(folderName) ? folderName : FolderName;
        EncryptionKey = encryptionKey;
        DatabasePath = ResourceStrings.GetString(91630018);
        // The database is opened before any tables are created.
        Open();
        CreateTables();
    }

    #endregion
}
