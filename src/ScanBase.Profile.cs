/// <summary>
/// The names the product profiles (ConfigurationBase, DefaultTemplate) give the store's fields, in
/// NamedBase's order: company as the table, product as the message, publisher as the status text,
/// update address as the value column. OpenDatabase opens the database; LoadConfiguration creates
/// the table.
/// </summary>
public abstract partial class ScanBase
{
    protected string CompanyName { get => tableName; set => tableName = value; }

    protected string ProductName { get => errorMessage; set => errorMessage = value; }

    protected string PublisherName { get => statusText; set => statusText = value; }

    protected string UpdateUrl { get => valueColumnName; set => valueColumnName = value; }

    protected void LoadConfiguration() => CreateStoreTable();
}
