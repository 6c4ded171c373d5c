using System.Management;

/// <summary>
/// Windows' system restore, through WMI (root\default).
/// </summary>
public static class SystemRestoreChecker
{
    private const string Scope = @"root\default";

    /// <summary>
    /// Whether system restore makes points: its configuration has a session interval. False when
    /// WMI cannot be read.
    /// </summary>
    public static bool IsSystemRestoreEnabled()
    {
        try
        {
            using var searcher = new ManagementObjectSearcher(Scope, "SELECT RPSessionInterval FROM SystemRestoreConfig WHERE MyKey = 'SR'");
            return searcher.Get().Cast<ManagementBaseObject>().Any(config => Convert.ToInt64(config["RPSessionInterval"]) != 0);
        }
        catch (Exception)
        {
            return false;
        }
    }

    public static List<RestorableEntity> GetRestorePoints()
    {
        using var searcher = new ManagementObjectSearcher(Scope, "SELECT * FROM SystemRestore");
        return searcher.Get().Cast<ManagementBaseObject>().Select(point => new RestorableEntity
        {
            Id = Convert.ToInt32(point["SequenceNumber"]),
            GroupType = Convert.ToString(point["RestorePointType"]) ?? string.Empty,
            Description = Convert.ToString(point["Description"]) ?? string.Empty,
            CreationDate = ManagementDateTimeConverter.ToDateTime(Convert.ToString(point["CreationTime"])),
            IsSystemRestore = true
        }).OrderByDescending(point => point.CreationDate).ToList();
    }

    /// <summary>
    /// Makes a restore point of the type that marks a change of settings (12), begun and ended in
    /// one call (event 100).
    /// </summary>
    public static void CreateRestorePoint(string description) =>
        Invoke("CreateRestorePoint", ("Description", description), ("RestorePointType", 12), ("EventType", 100));

    /// <summary>
    /// Hands the point to Windows, which restores it at the next restart.
    /// </summary>
    public static void Restore(int sequenceNumber) => Invoke("Restore", ("SequenceNumber", (uint)sequenceNumber));

    private static void Invoke(string method, params (string Name, object Value)[] parameters)
    {
        using var systemRestore = new ManagementClass(Scope, "SystemRestore", null);
        using var arguments = systemRestore.GetMethodParameters(method);
        foreach (var (name, value) in parameters) arguments[name] = value;
        systemRestore.InvokeMethod(method, arguments, null);
    }
}
