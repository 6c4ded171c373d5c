public sealed partial class FileEntry : System.IEquatable<FileEntry>
{
    /// <summary>
    /// All nine fields take part in Equals and GetHashCode, so changing any one of them changes
    /// equality.
    /// </summary>
    private SystemObjectKind systemObjectType;
    private System.IO.FileAttributes attributes;
    private System.DateTime creationTime;
    private System.DateTime lastAccessTime;
    private System.DateTime lastWriteTime;
    private long length;
    /// <summary>
    /// name and fullName start as empty strings rather than null, so an entry from the private
    /// constructor prints and hashes as empty text.
    /// </summary>
    private string name = string.Empty;
    private string fullName = string.Empty;
    /// <summary>
    /// Starts false and is changed through SetIsEmpty.
    /// </summary>
    private bool isEmpty;

    /// <summary>
    /// Leaves every field at its default: times at DateTime.MinValue, length 0, names empty and
    /// isEmpty false.
    /// </summary>
    private FileEntry()
    {
    }

    /// <summary>
    /// Sets each value through its private setter. isEmpty is not a parameter and starts false, so
    /// a folder is marked later with SetIsEmpty.
    /// </summary>
    internal FileEntry(
      SystemObjectKind systemObjectType,
      System.IO.FileAttributes attributes,
      System.DateTime creationTime,
      System.DateTime lastAccessTime,
      System.DateTime lastWriteTime,
      long length,
      string name,
      string fullName)
    {
        this.SystemObjectType = systemObjectType;
        this.SetAttributes(attributes);
        this.SetCreationTime(creationTime);
        this.SetLastAccessTime(lastAccessTime);
        this.SetLastWriteTime(lastWriteTime);
        this.SetLength(length);
        this.SetName(name);
        this.SetFullName(fullName);
    }

    /// <summary>
    /// Copies every field, including isEmpty, so the copy compares equal to its source.
    /// </summary>
    private FileEntry(FileEntry other)
    {
        this.systemObjectType = other.systemObjectType;
        this.attributes = other.attributes;
        this.creationTime = other.creationTime;
        this.lastAccessTime = other.lastAccessTime;
        this.lastWriteTime = other.lastWriteTime;
        this.length = other.length;
        this.name = other.name;
        this.fullName = other.fullName;
        this.isEmpty = other.isEmpty;
    }

    /// <summary>
    /// Read-only to callers; the constructor uses the private setter.
    /// </summary>
    public SystemObjectKind SystemObjectType
    {
        get => this.systemObjectType;
        private set => this.systemObjectType = value;
    }

    public override string ToString()
    {
        // The output is a looked-up string, then a second looked-up string, the members and " }".
        // PrintMembers always returns true, so the space before the brace is always added.
        System.Text.StringBuilder builder = new System.Text.StringBuilder(StringLookup.Get(91627506));
        builder.Append(StringLookup.Get(91635469));
        if (this.PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    public static bool operator !=(FileEntry left, FileEntry right)
    {
        return !(left == right);
    }

    /// <summary>
    /// Two nulls, or the same instance, are equal by the reference check. A null left with a
    /// non-null right gives false. Otherwise Equals(object) decides.
    /// </summary>
    public static bool operator ==(FileEntry left, FileEntry right)
    {
        if ((object)left == (object)right)
            return true;
        return (object)left != null && left.Equals((object)right);
    }

    /// <summary>
    /// Must hash exactly the fields that Equals compares. The multiply-add wraps on overflow rather
    /// than throwing. isEmpty is included, so marking an entry changes its hash; an entry used
    /// as a dictionary or set key is lost when toggled.
    /// </summary>
    public override int GetHashCode()
    {
        return ((((((((System.Collections.Generic.EqualityComparer<System.Type>.Default.GetHashCode(this.GetEqualityContract()) * -1521134295 + System.Collections.Generic.EqualityComparer<SystemObjectKind>.Default.GetHashCode(this.systemObjectType)) * -1521134295 + System.Collections.Generic.EqualityComparer<System.IO.FileAttributes>.Default.GetHashCode(this.attributes)) * -1521134295 + System.Collections.Generic.EqualityComparer<System.DateTime>.Default.GetHashCode(this.creationTime)) * -1521134295 + System.Collections.Generic.EqualityComparer<System.DateTime>.Default.GetHashCode(this.lastAccessTime)) * -1521134295 + System.Collections.Generic.EqualityComparer<System.DateTime>.Default.GetHashCode(this.lastWriteTime)) * -1521134295 + System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.length)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.name)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.fullName)) * -1521134295 + System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(this.isEmpty);
    }

    public override bool Equals(object obj)
    {
        // as yields null for any object that is not a FileEntry, so such objects compare unequal.
        return this.Equals(obj as FileEntry);
    }

    public bool Equals(FileEntry other)
    {
        // The same reference is equal at once, without comparing fields.
        if ((object)this == (object)other)
            return true;
        // The class is sealed, so both contracts are typeof(FileEntry) and this check passes for
        // any non-null other.
        if ((object)other != null && this.GetEqualityContract() == other.GetEqualityContract())
        {
            System.Collections.Generic.EqualityComparer<SystemObjectKind> equalityComparer1 = System.Collections.Generic.EqualityComparer<SystemObjectKind>.Default;
            // Fields are compared one by one, and the first mismatch falls through to false.
            if (equalityComparer1.Equals(this.systemObjectType, other.systemObjectType))
            {
                System.Collections.Generic.EqualityComparer<System.IO.FileAttributes> equalityComparer2 = System.Collections.Generic.EqualityComparer<System.IO.FileAttributes>.Default;
                if (equalityComparer2.Equals(this.attributes, other.attributes))
                {
                    System.Collections.Generic.EqualityComparer<System.DateTime> equalityComparer3 = System.Collections.Generic.EqualityComparer<System.DateTime>.Default;
                    // DateTime equality compares ticks and ignores Kind, so equal tick counts in
                    // local and UTC time count as equal, while times one tick apart differ.
                    if (equalityComparer3.Equals(this.creationTime, other.creationTime) && equalityComparer3.Equals(this.lastAccessTime, other.lastAccessTime) && equalityComparer3.Equals(this.lastWriteTime, other.lastWriteTime))
                    {
                        System.Collections.Generic.EqualityComparer<long> equalityComparer4 = System.Collections.Generic.EqualityComparer<long>.Default;
                        if (equalityComparer4.Equals(this.length, other.length))
                        {
                            System.Collections.Generic.EqualityComparer<string> equalityComparer5 = System.Collections.Generic.EqualityComparer<string>.Default;
                            // Strings are compared ordinally and case-sensitively, so "A.txt" and
                            // "a.txt" differ, while two null names are equal. isEmpty is compared
                            // last, so an entry marked empty is unequal to an otherwise identical
                            // unmarked one.
                            return equalityComparer5.Equals(this.name, other.name) && equalityComparer5.Equals(this.fullName, other.fullName) && System.Collections.Generic.EqualityComparer<bool>.Default.Equals(this.isEmpty, other.isEmpty);
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Each setter is a plain assignment with no checks; null strings and negative lengths are
    /// stored as given.
    /// </summary>
    private void SetAttributes(System.IO.FileAttributes value) => this.attributes = value;

    private void SetCreationTime(System.DateTime value) => this.creationTime = value;

    private void SetLastAccessTime(System.DateTime value) => this.lastAccessTime = value;

    private void SetLastWriteTime(System.DateTime value) => this.lastWriteTime = value;

    private void SetLength(long value) => this.length = value;

    private void SetName(string value) => this.name = value;

    private void SetFullName(string value) => this.fullName = value;

    /// <summary>
    /// Marks a folder as holding nothing (true) or not (false); the search sets it while it lists
    /// the folder.
    /// </summary>
    public void SetIsEmpty(bool value) => this.isEmpty = value;

    /// <summary>
    /// Whether the folder was found holding nothing.
    /// </summary>
    public bool IsEmpty() => this.isEmpty;

    /// <summary>
    /// The type that Equals requires of the other entry, as a record's EqualityContract.
    /// </summary>
    private System.Type GetEqualityContract() => typeof(FileEntry);

    /// <summary>
    /// Writes the values as "Name = value" pairs, as a record does; always true.
    /// </summary>
    private bool PrintMembers(System.Text.StringBuilder builder)
    {
        builder.Append($"SystemObjectType = {this.systemObjectType}, Attributes = {this.attributes}, ");
        builder.Append($"CreationTime = {this.creationTime}, LastAccessTime = {this.lastAccessTime}, LastWriteTime = {this.lastWriteTime}, ");
        builder.Append($"Length = {this.length}, Name = {this.name}, FullName = {this.fullName}");
        return true;
    }
}
