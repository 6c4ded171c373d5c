/// <summary>
/// 候选项筛选辅助方法
/// </summary>
public static class EntryFilters
{
}
