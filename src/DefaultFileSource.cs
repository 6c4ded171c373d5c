public sealed partial class DefaultFileSource : ScanBase
{
    public DefaultFileSource()
        : base()
    {
        this.ArchiveFileName = Local.UiFileName;
        this.Comment = Local.UiFileName;
        this.Extension = Local.TextExtension;
        this.SignatureFieldString = Local.UiFileName;
        // The database is opened before ApplyFileFilter runs.
        this.OpenDatabase();
        this.ApplyFileFilter();
    }

    // The file's names and its table call, as this store names them: the file lies in the
    // data folder; the extension and signature are kept, the database being unencrypted.
    private string ArchiveFileName { get => System.IO.Path.GetFileName(databasePath); set => databasePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(databasePath)!, value); }

    private string Comment { get => Description; set => Description = value; }

    private string Extension { get => fileExtension; set => fileExtension = value; }

    private string SignatureFieldString { get => signatureField; set => signatureField = value; }

    private void ApplyFileFilter() => CreateStoreTable();
}
