public sealed partial class DefaultFileSource : ScanBase
{
    public DefaultFileSource()
        : base()
    {
        this.ArchiveFileName = Local.UI_UI_TXT_UI_BIN;
        this.Comment = Local.UI_UI_TXT_UI_BIN;
        this.Extension = Local.UI_UI_TXT;
        this.SignatureFieldString = Local.UI_UI_TXT_UI_BIN;
        // Password properties are set up before ApplyFileFilter runs.
        this.InitPasswordAdvancedProperties();
        this.ApplyFileFilter();
    }
}
