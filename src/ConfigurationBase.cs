public abstract partial class ConfigurationBase : ScanBase
{
    protected ConfigurationBase(string companyName, string productName)
    {
        // A null or empty companyName leaves CompanyName and UpdateUrl at the base's values;
        // ProductName is set even when null.
        base.CompanyName = ((!string.IsNullOrEmpty(companyName)) ? companyName : base.CompanyName);
        base.ProductName = productName;
        base.PublisherName = "Mibetix Project";
        base.UpdateUrl = ((!string.IsNullOrEmpty(companyName)) ? "https://downloads.example/drive-analyzer/releases/latest" : base.UpdateUrl);
        // The names are already in place when the database opens and configuration loads.
        OpenDatabase();
        LoadConfiguration();
    }
}
