/// <summary>
/// One category of a scan as the settings windows list it, taken from its entry.
/// </summary>
public sealed class GroupSummary
{
    private readonly int _id;

    public GroupSummary(ApplicationInfo applicationInfo)
    {
        _id = applicationInfo.Id;
        Name = applicationInfo.Name;
        EngineCategoryType = applicationInfo.EngineCategoryType;
    }

    public string Name { get; }

    public ResourceNames EngineCategoryType { get; }

    public int GetId() => _id;
}
