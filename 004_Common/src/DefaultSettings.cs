using SettingsBase = ScanBase;

public sealed partial class DefaultSettings : SettingsBase
{
    /// <summary>
    /// The four settings values are assigned before the two setup calls, which may depend on them.
    /// </summary>
    public DefaultSettings()
    {
        cpi = ResourceLookup.bev(2041924345);
        cpm = ResourceLookup.bev(2041937437);
        cpj = ResourceLookup.bev(2041924121);
        cpl = ResourceLookup.bev(2041937665);

        cpp();
        bda();
    }
}

/// <summary>
/// The four settings names over the store's fields, as StartupOptions sets them; cpp opens the
/// database and bda creates the table.
/// </summary>
public sealed partial class DefaultSettings
{
    private string cpi { get => signatureField; set => signatureField = value; }

    private string cpm { get => tableName; set => tableName = value; }

    private string cpj { get => fileExtension; set => fileExtension = value; }

    private string cpl { get => valueColumnName; set => valueColumnName = value; }

    private void cpp() { CreateDatabaseFolder(); OpenConnection(); }

    private void bda() => CreateStoreTable();
}
