/*
 * Captures one drive's name, label, serial, type, sizes, format and readiness as a value that
 * compares by content. Equals, == and != walk the same eight fields in the same order, after a
 * type check, and GetHashCode combines those same fields. Snapshots with equal fields are
 * therefore equal and hash alike. Setters and all constructors but the parameterless one are
 * private, so only this type fills the fields. A public new snapshot has empty strings, zero sizes
 * and not-ready. ToString builds its text from looked-up strings and the member list that
 * PrintMembers writes.
 */
using System;
using System.Collections.Generic;
using System.Text;

public sealed partial class DriveSnapshot : IEquatable<DriveSnapshot>
{
    private System.IO.DriveType _DriveType;
    private long _DriveSize;
    private long _DriveFreeSpace;
    private bool _DriveIsReady;
    private string _Name = string.Empty;
    private string _Label = string.Empty;
    private string _VolumeSerial = string.Empty;
    private string _DriveFormat = string.Empty;

    public DriveSnapshot()
    {
    }

    /// <summary>
    /// Stores the root path in Name, since no separate field holds it.
    /// </summary>
    private DriveSnapshot(string rootDirectoryPath)
    {
        this.Name = rootDirectoryPath;
    }

    /// <summary>
    /// Chains to the root-path constructor and then overwrites Name with name, so the root path
    /// does not remain in Name.
    /// </summary>
    private DriveSnapshot(string rootDirectoryPath, string name)
        : this(rootDirectoryPath)
    {
        this.Name = name;
    }

    /// <summary>
    /// Adds label, type and both sizes to the chained name; format, serial and readiness keep their
    /// defaults.
    /// </summary>
    private DriveSnapshot(string rootDirectoryPath,
                             string name,
                             string label,
                             System.IO.DriveType driveType,
                             long driveSize,
                             long driveFreeSpace)
       : this(rootDirectoryPath, name)
    {
        this.Label = label;
        this.DriveType = driveType;
        this.DriveSize = driveSize;
        this.DriveFreeSpace = driveFreeSpace;
    }

    private DriveSnapshot(string rootDirectoryPath,
                             string name,
                             string label,
                             System.IO.DriveType driveType,
                             long driveSize,
                             long driveFreeSpace,
                             bool driveIsReady)
        : this(rootDirectoryPath, name, label, driveType, driveSize, driveFreeSpace)
    {
        this.DriveIsReady = driveIsReady;
    }

    /// <summary>
    /// Copies every backing field directly, so the copy equals the source and hashes the same.
    /// </summary>
    private DriveSnapshot(DriveSnapshot driveKind)
    {
        _Name = driveKind._Name;
        _Label = driveKind._Label;
        _VolumeSerial = driveKind._VolumeSerial;
        _DriveType = driveKind._DriveType;
        _DriveSize = driveKind._DriveSize;
        _DriveFreeSpace = driveKind._DriveFreeSpace;
        _DriveFormat = driveKind._DriveFormat;
        _DriveIsReady = driveKind._DriveIsReady;
    }

    public string Name
    {
        get { return _Name; }
        private set { _Name = value; }
    }

    /// <summary>
    /// The text is built as two looked-up strings, then the member pairs, a space (PrintMembers
    /// always returns true), and a closing brace.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder(StringLookup.Get(-1834242461));
        builder.Append(StringLookup.Get(-1834253357));
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    public static bool operator !=(DriveSnapshot left, DriveSnapshot right)
    {
        return !(left == right);
    }

    /// <summary>
    /// The reference test comes first, so two nulls are equal and a null left operand never calls
    /// Equals.
    /// </summary>
    public static bool operator ==(DriveSnapshot left, DriveSnapshot right)
    {
        return (object)left == (object)right || ((object)left != null && left.Equals(right));
    }

    public override int GetHashCode()
    {
        // Starts from the contract's hash, then for each field multiplies by -1521134295 and adds
        // that field's hash. Int overflow wraps in an unchecked context. The field order matches
        // Equals.
        int hash = EqualityComparer<Type>.Default.GetHashCode(EqualityContract);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_Name);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_Label);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_VolumeSerial);
        hash = hash * -1521134295 + EqualityComparer<System.IO.DriveType>.Default.GetHashCode(_DriveType);
        hash = hash * -1521134295 + EqualityComparer<long>.Default.GetHashCode(_DriveSize);
        hash = hash * -1521134295 + EqualityComparer<long>.Default.GetHashCode(_DriveFreeSpace);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_DriveFormat);
        return hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_DriveIsReady);
    }

    public override bool Equals(object obj)
    {
        // A non-DriveSnapshot or null argument becomes null here, which makes the result false.
        return Equals(obj as DriveSnapshot);
    }

    public bool Equals(DriveSnapshot other)
    {
        if ((object)this == (object)other)
        {
            return true;
        }

        // The strings compare ordinally and are case-sensitive, so labels "DATA" and "data" make
        // two snapshots unequal.
        return (object)other != null
            && EqualityContract == other.EqualityContract
            && EqualityComparer<string>.Default.Equals(_Name, other._Name)
            && EqualityComparer<string>.Default.Equals(_Label, other._Label)
            && EqualityComparer<string>.Default.Equals(_VolumeSerial, other._VolumeSerial)
            && EqualityComparer<System.IO.DriveType>.Default.Equals(_DriveType, other._DriveType)
            && EqualityComparer<long>.Default.Equals(_DriveSize, other._DriveSize)
            && EqualityComparer<long>.Default.Equals(_DriveFreeSpace, other._DriveFreeSpace)
            && EqualityComparer<string>.Default.Equals(_DriveFormat, other._DriveFormat)
            && EqualityComparer<bool>.Default.Equals(_DriveIsReady, other._DriveIsReady);
    }

    public string Label { get => _Label; private set => _Label = value; }

    public System.IO.DriveType DriveType { get => _DriveType; private set => _DriveType = value; }

    public long DriveSize { get => _DriveSize; private set => _DriveSize = value; }

    public long DriveFreeSpace { get => _DriveFreeSpace; private set => _DriveFreeSpace = value; }

    public bool DriveIsReady { get => _DriveIsReady; private set => _DriveIsReady = value; }

    /// <summary>
    /// Fixed to this type; because the class is sealed, the contract check in Equals always passes
    /// for non-null snapshots.
    /// </summary>
    private Type EqualityContract => typeof(DriveSnapshot);

    /// <summary>
    /// Writes all eight fields as "Name = value" pairs separated by commas, with no trailing
    /// separator. The true result tells ToString to add a space.
    /// </summary>
    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append($"Name = {_Name}, Label = {_Label}, VolumeSerial = {_VolumeSerial}, DriveType = {_DriveType}, ");
        builder.Append($"DriveSize = {_DriveSize}, DriveFreeSpace = {_DriveFreeSpace}, DriveFormat = {_DriveFormat}, DriveIsReady = {_DriveIsReady}");
        return true;
    }
}
