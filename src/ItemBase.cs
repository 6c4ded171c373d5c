/// <summary>
/// 可观察项基类
/// </summary>
public abstract partial class ItemBase : ScanBase
{
    protected ItemBase(string key, string title)
    {
        tableName = !string.IsNullOrEmpty(key) ? key : tableName;
        Title = title;
        statusText = StringLookup.Get(-1210647911);
        valueColumnName = !string.IsNullOrEmpty(key) ? StringLookup.Get(-1210647958) : valueColumnName;
        // Runs after the table name, title, status text and value column are set, and before the
        // table is created.
        OpenDatabase();
        CreateStoreTable();
    }
}
