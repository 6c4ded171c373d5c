public sealed partial record DiagnosticEntry
{
    private uint _SecurityLevel;

    /// <summary>
    /// Stamped with the local clock when the record is created, unless the private constructor
    /// overwrites it.
    /// </summary>
    private DateTime _LastReviewed = DateTime.Now;

    private string _Description = string.Empty;

    public DiagnosticEntry()
    {
    }

    /// <summary>
    /// Only code inside the record can call this; it fills all three values through the private
    /// setters.
    /// </summary>
    private DiagnosticEntry(uint securityLevel, DateTime lastReviewed, string description)
    {
        SecurityLevel = securityLevel;
        LastReviewed = lastReviewed;
        Description = description;
    }

    public string Description
    {
        get => _Description;
        private set => _Description = value;
    }

    public uint SecurityLevel { get => _SecurityLevel; private set => _SecurityLevel = value; }

    public DateTime LastReviewed { get => _LastReviewed; private set => _LastReviewed = value; }
}

public static class CategoryRegistry
{
    /// <summary>
    /// One list shared across the program; it starts empty, and as a readonly field its contents
    /// can change but the list itself cannot be replaced.
    /// </summary>
    public static readonly List<ApplicationInfo> categories = [];
}
