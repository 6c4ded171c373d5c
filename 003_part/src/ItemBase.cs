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
