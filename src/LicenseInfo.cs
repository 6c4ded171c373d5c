public sealed partial class LicenseInfo : IEquatable<LicenseInfo>
{
    private string email;
    private string serialNumber;
    private LicenseState type;
    private string hardware;
    private string creationDate;
    private string expirationDate;

    /// <summary>
    /// Copy constructor. Strings are immutable, so copying the references is enough.
    /// </summary>
    private LicenseInfo(LicenseInfo toBeCloned)
    {
        email = toBeCloned.email;
        serialNumber = toBeCloned.serialNumber;
        type = toBeCloned.type;
        hardware = toBeCloned.hardware;
        creationDate = toBeCloned.creationDate;
        expirationDate = toBeCloned.expirationDate;
    }

    public LicenseInfo()
    {
        email = string.Empty;
        serialNumber = string.Empty;
        // A fresh instance starts in the Checking state with every text field empty.
        type = LicenseState.Checking;
        hardware = string.Empty;
        creationDate = string.Empty;
        expirationDate = string.Empty;
    }

    public string Email
    {
        get => email;
        set => email = value;
    }

    public string SerialNumber
    {
        get => serialNumber;
        set => serialNumber = value;
    }

    public LicenseState Type
    {
        get => type;
        set => type = value;
    }

    public string Hardware
    {
        get => hardware;
        set => hardware = value;
    }

    public string CreationDate
    {
        get => creationDate;
        set => creationDate = value;
    }

    public string ExpirationDate
    {
        get => expirationDate;
        set => expirationDate = value;
    }

    private System.Type EqualityContract => typeof(LicenseInfo);

    /// <summary>
    /// Goes on from the "Email = " that ToString writes: the e-mail, then the other members.
    /// </summary>
    private bool PrintMembers(System.Text.StringBuilder builder)
    {
        builder.Append(email).Append(", SerialNumber = ").Append(serialNumber).Append(", Type = ").Append(type)
            .Append(", Hardware = ").Append(hardware).Append(", CreationDate = ").Append(creationDate)
            .Append(", ExpirationDate = ").Append(expirationDate);
        return true;
    }

    public override string ToString()
    {
        var sb = new System.Text.StringBuilder("LicenseKey { ");
        sb.Append("Email = ");
        // The text starts with "Email = " before PrintMembers appends the member list.
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }

        sb.Append('}');
        return sb.ToString();
    }

    public static bool operator !=(LicenseInfo? left, LicenseInfo? right)
    {
        return !(left == right);
    }

    public static bool operator ==(LicenseInfo? left, LicenseInfo? right)
    {
        // Two nulls are equal, and a null on only one side is unequal.
        return left is null ? right is null : left.Equals(right);
    }

    public override int GetHashCode()
    {
        // Hash mixes EqualityContract with every field using the -1521134295 multiplier.
        // Arithmetic wraps on overflow.
        return (((((EqualityComparer<System.Type>.Default.GetHashCode(EqualityContract) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(email)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(serialNumber)) * -1521134295 + EqualityComparer<LicenseState>.Default.GetHashCode(type)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(hardware)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(creationDate)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(expirationDate);
    }

    public override bool Equals(object? obj)
    {
        return Equals(obj as LicenseInfo);
    }

    public bool Equals(LicenseInfo? other)
    {
        // The EqualityContract check makes instances of different runtime types compare unequal
        // even when their fields match.
        return ReferenceEquals(this, other) || (other is not null && EqualityContract == other.EqualityContract && EqualityComparer<string>.Default.Equals(email, other.email) && EqualityComparer<string>.Default.Equals(serialNumber, other.serialNumber) && EqualityComparer<LicenseState>.Default.Equals(type, other.type) && EqualityComparer<string>.Default.Equals(hardware, other.hardware) && EqualityComparer<string>.Default.Equals(creationDate, other.creationDate) && EqualityComparer<string>.Default.Equals(expirationDate, other.expirationDate));
    }

    /// <summary>
    /// A fresh licence, still being checked.
    /// </summary>
    public static LicenseInfo CreateDefault() => new();

    /// <summary>
    /// Whether this licence lacks what the tier gives: it is of a lower state, banned, or expired.
    /// </summary>
    public bool IsBelow(LicenseState tier) => type == LicenseState.Banned || type < tier || LicenseChecker2.IsRestricted(this);

    public LicenseState eea() => type;

    /// <summary>
    /// The expiration date; DateTime.MinValue when none is given or it cannot be read.
    /// </summary>
    public DateTime chd() => DateTime.TryParse(expirationDate, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var date) ? date : DateTime.MinValue;
}
