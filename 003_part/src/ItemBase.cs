using ObservableBase = ScanBase;
using StringTable = StringLookup;

/// <summary>
/// 可观察项基类
/// </summary>
public abstract partial class ItemBase : ObservableBase
{
    protected ItemBase(string key, string title)
    {
        Key = !string.IsNullOrEmpty(key) ? key : Key;
        Title = title;
        Category = StringTable.Get(-1210647911);
        Glyph = !string.IsNullOrEmpty(key) ? StringTable.Get(-1210647958) : Glyph;
        // Runs after Key, Title, Category and Glyph are set, and before Initialize.
        Refresh();
        Initialize();
    }
}

/// <summary>
/// The item's names over the store's table, status and value column; Refresh opens the database and
/// Initialize creates the table.
/// </summary>
public abstract partial class ItemBase
{
    protected string Key { get => tableName; set => tableName = value; }

    protected string Category { get => statusText; set => statusText = value; }

    protected string Glyph { get => valueColumnName; set => valueColumnName = value; }

    protected void Refresh() { CreateDatabaseFolder(); OpenConnection(); }

    protected void Initialize() => CreateStoreTable();
}
