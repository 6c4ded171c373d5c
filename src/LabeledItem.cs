public abstract partial class LabeledItem : ScanBase
{
    #region Constructor(s)

    public LabeledItem(string folderName, string encryptionKey)
    {
        // A null or empty folder name keeps the inherited FolderName value.
        FolderName = !string.IsNullOrEmpty(folderName) ? folderName : FolderName;
        EncryptionKey = encryptionKey;
        DatabasePath = StringLookup.ala(91630018);
        // The database is opened before any tables are created.
        Open();
        CreateTables();
    }

    #endregion

    // The members of this twin under NamedBase's names.
    protected string FolderName { get => tableName; set => tableName = value; }

    protected string EncryptionKey { get => errorMessage; set => errorMessage = value; }

    protected string DatabasePath { get => statusText; set => statusText = value; }

    protected void Open() { cvp(); bhs(); }

    protected void CreateTables() => eak();
}
