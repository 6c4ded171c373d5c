public sealed partial class DriveDetails : System.IEquatable<DriveDetails>
{
    /// <summary>
    /// All eight fields take part in Equals, GetHashCode and ToString, so a new field has to be
    /// added to each of them.
    /// </summary>
    private bool isReady;
    private string name = string.Empty;
    private string volumeLabel = string.Empty;
    private string driveFormat = string.Empty;
    private System.IO.DriveType driveType;
    private long totalSize;
    private long availableFreeSpace;
    /// <summary>
    /// Has no setter. Apart from the copy constructor, no constructor writes it, so it stays empty
    /// unless it is copied from another instance.
    /// </summary>
    private string rootDirectory = string.Empty;

    /// <summary>
    /// Leaves the strings empty, the drive type at its default, the sizes at zero and readiness
    /// false. Two instances made this way compare equal.
    /// </summary>
    public DriveDetails()
    {
    }

    /// <summary>
    /// The constructors chain: name, then label, then format, type and sizes, then readiness. Each
    /// one adds its fields on top of the previous one.
    /// </summary>
    private DriveDetails(string name)
    {
        // Stored through the private setter with no check, so a null name is kept as null.
        this.Name = name;
    }

    private DriveDetails(string name, string volumeLabel)
        : this(name)
    {
        this.SetVolumeLabel(volumeLabel);
    }

    private DriveDetails(string name, string volumeLabel, string driveFormat, System.IO.DriveType driveType, long totalSize, long availableFreeSpace)
        : this(name, volumeLabel)
    {
        this.SetDriveFormat(driveFormat);
        this.SetDriveType(driveType);
        this.SetTotalSize(totalSize);
        this.SetAvailableFreeSpace(availableFreeSpace);
    }

    private DriveDetails(string name, string volumeLabel, string driveFormat, System.IO.DriveType driveType, long totalSize, long availableFreeSpace, bool isReady)
        : this(name, volumeLabel, driveFormat, driveType, totalSize, availableFreeSpace)
    {
        this.SetIsReady(isReady);
    }

    /// <summary>
    /// Copies every field, so the copy compares equal to its source.
    /// </summary>
    private DriveDetails(DriveDetails other)
    {
        this.name = other.name;
        this.volumeLabel = other.volumeLabel;
        this.driveFormat = other.driveFormat;
        this.driveType = other.driveType;
        this.totalSize = other.totalSize;
        this.availableFreeSpace = other.availableFreeSpace;
        this.rootDirectory = other.rootDirectory;
        this.isReady = other.isReady;
    }

    public string Name
    {
        get => this.name;
        private set => this.name = value;
    }

    /// <summary>
    /// Same shape as the other records: the prefix and separator, then the members, then a space
    /// only if PrintMembers wrote any, then '}'.
    /// </summary>
    public override string ToString()
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder(StringLookup.Get(91635414));
        builder.Append(StringLookup.Get(91635469));
        // PrintMembers always returns true, so the space before the closing brace is always
        // written.
        if (this.PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    public static bool operator !=(DriveDetails left, DriveDetails right)
    {
        // Defined through ==, so it handles nulls the same way.
        return !(left == right);
    }

    /// <summary>
    /// Two nulls are equal. A null on only one side is unequal.
    /// </summary>
    public static bool operator ==(DriveDetails left, DriveDetails right)
    {
        if ((object)left == (object)right)
            return true;
        // A non-null left side defers to Equals(object), which casts the right side with as.
        return (object)left != null && left.Equals((object)right);
    }

    /// <summary>
    /// Must cover the same fields as Equals. availableFreeSpace is one of them, so two snapshots of
    /// the same drive differ once its free space changes.
    /// </summary>
    public override int GetHashCode()
    {
        // Starts from the type's hash. For each of the eight fields it multiplies the running
        // value by -1521134295 and adds that field's hash. For example, a running value of 1 and a
        // field hash of 2 give -1521134293. Overflow wraps when unchecked, and reordering the
        // fields changes the result.
        return (((((((System.Collections.Generic.EqualityComparer<System.Type>.Default.GetHashCode(this.GetEqualityContract()) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.name)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.volumeLabel)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.driveFormat)) * -1521134295 + System.Collections.Generic.EqualityComparer<System.IO.DriveType>.Default.GetHashCode(this.driveType)) * -1521134295 + System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.totalSize)) * -1521134295 + System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.availableFreeSpace)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.rootDirectory)) * -1521134295 + System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(this.isReady);
    }

    public override bool Equals(object obj)
    {
        // Null, or an object of another type, becomes null through as, and the typed Equals then
        // returns false.
        return this.Equals(obj as DriveDetails);
    }

    public bool Equals(DriveDetails other)
    {
        if ((object)this == (object)other)
            return true;
        // GetEqualityContract always returns typeof(DriveDetails), so for a non-null other this
        // test passes and only the fields decide.
        if ((object)other != null && this.GetEqualityContract() == other.GetEqualityContract())
        {
            System.Collections.Generic.EqualityComparer<string> equalityComparer = System.Collections.Generic.EqualityComparer<string>.Default;
            // Names and labels are compared ordinally and case-sensitively. All eight fields must
            // match.
            if (equalityComparer.Equals(this.name, other.name) && equalityComparer.Equals(this.volumeLabel, other.volumeLabel) && equalityComparer.Equals(this.driveFormat, other.driveFormat) && (System.Collections.Generic.EqualityComparer<System.IO.DriveType>.Default.Equals(this.driveType, other.driveType) && System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.totalSize, other.totalSize)) && System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.availableFreeSpace, other.availableFreeSpace) && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.rootDirectory, other.rootDirectory) && System.Collections.Generic.EqualityComparer<bool>.Default.Equals(this.isReady, other.isReady))
                return true;
        }
        return false;
    }

    /// <summary>
    /// These setters do no validation. The chained constructors use them to store each argument as
    /// given, including negative sizes.
    /// </summary>
    private void SetVolumeLabel(string value) => this.volumeLabel = value;

    private void SetDriveFormat(string value) => this.driveFormat = value;

    private void SetDriveType(System.IO.DriveType value) => this.driveType = value;

    private void SetTotalSize(long value) => this.totalSize = value;

    private void SetAvailableFreeSpace(long value) => this.availableFreeSpace = value;

    private void SetIsReady(bool value) => this.isReady = value;

    /// <summary>
    /// The class is sealed, so every instance reports the same contract.
    /// </summary>
    private System.Type GetEqualityContract() => typeof(DriveDetails);

    /// <summary>
    /// Writes the eight fields as "Field = value" pairs separated by commas, in the order Equals
    /// compares them, and always reports that it wrote something.
    /// </summary>
    private bool PrintMembers(System.Text.StringBuilder builder)
    {
        builder.Append($"Name = {this.name}, VolumeLabel = {this.volumeLabel}, DriveFormat = {this.driveFormat}, DriveType = {this.driveType}, ");
        builder.Append($"TotalSize = {this.totalSize}, AvailableFreeSpace = {this.availableFreeSpace}, RootDirectory = {this.rootDirectory}, IsReady = {this.isReady}");
        return true;
    }
}
