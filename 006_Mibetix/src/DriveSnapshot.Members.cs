using System.Text;

/// <summary>
/// The record members DriveSnapshot's constructors, equality and text call, over its fields.
/// </summary>
public sealed partial class DriveSnapshot
{
    public string Label { get => _Label; private set => _Label = value; }

    public System.IO.DriveType DriveType { get => _DriveType; private set => _DriveType = value; }

    public long DriveSize { get => _DriveSize; private set => _DriveSize = value; }

    public long DriveFreeSpace { get => _DriveFreeSpace; private set => _DriveFreeSpace = value; }

    public bool DriveIsReady { get => _DriveIsReady; private set => _DriveIsReady = value; }

    private Type EqualityContract => typeof(DriveSnapshot);

    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append("Name = ").Append(_Name).Append(", Label = ").Append(_Label).Append(", DriveType = ").Append(_DriveType).Append(", DriveSize = ").Append(_DriveSize).Append(", DriveFreeSpace = ").Append(_DriveFreeSpace).Append(", DriveIsReady = ").Append(_DriveIsReady);
        return true;
    }
}
