public static class EntityLists
{
    /// <summary>
    /// Plain List instances, so concurrent access needs outside synchronization.
    /// </summary>
    public static readonly List<ApplicationInfo> Entities = [];
    public static readonly List<DriveSnapshot> Entries = [];
}
