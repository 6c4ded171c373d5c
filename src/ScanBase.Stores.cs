/// <summary>
/// The stores' names for the table and its value column (NamedBase's shared keys).
/// </summary>
public abstract partial class ScanBase
{
    protected string cvm { get => tableName; set => tableName = value; }

    protected string cvl { get => valueColumnName; set => valueColumnName = value; }
}
