public sealed class DefaultTemplate : ScanBase
{
    /// <summary>
    /// The names and update URL are fixed, and they are set before OpenDatabase and LoadConfiguration
    /// run.
    /// </summary>
    public DefaultTemplate()
    {
        base.ProductName = "Drive Analyzer";
        base.CompanyName = "Mibetix";
        base.PublisherName = "Mibetix Project";
        base.UpdateUrl = "https://downloads.example/drive-analyzer/releases/latest";
        OpenDatabase();
        LoadConfiguration();
    }
}
