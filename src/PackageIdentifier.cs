#region PackageIdentifier

public sealed partial class PackageIdentifier : IEquatable<PackageIdentifier>
{
    #region Properties

    private string _packageId = string.Empty;

    public override string ToString()
    {
        System.Text.StringBuilder builder = new("PackageId");
        builder.Append(" { ");
        if (this.PrintMembers(builder))
            _ = builder.Append(' ');
        _ = builder.Append('}');
        return builder.ToString();
    }

    public static bool operator !=(PackageIdentifier left, PackageIdentifier right)
    {
        return !(left == right);
    }

    public static bool operator ==(PackageIdentifier left, PackageIdentifier right)
    {
        // Null-safe equality: a null left operand equals only a null right operand; otherwise the
        // instance Equals decides, which also returns false for a null right operand.
        return left is not null ? left.Equals(right) : right is null ? true : false;
    }

    public override int GetHashCode()
    {
        // The hash folds the runtime type with the id, matching Equals, which also compares types,
        // so equal instances always hash the same.
        int hash = EqualityComparer<Type>.Default.GetHashCode(this.EqualityContract());
        // Each field is mixed in by multiplying the running hash by a fixed odd constant before
        // adding; with a null or empty id the string comparer still yields a stable value.
        hash = (hash * -1521134295) + EqualityComparer<string>.Default.GetHashCode(_packageId);

        return hash;
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as PackageIdentifier);
    }

    public bool Equals(PackageIdentifier other)
    {
        // Two identifiers are equal only when they share the same runtime type and the same id, so
        // a null id equals only another null id.
        return ReferenceEquals(this, other) || (other is not null && this.EqualityContract() == other.EqualityContract() && _packageId == other._packageId);
    }

    #endregion

    #region Life
    public PackageIdentifier()
    {

    }

    private PackageIdentifier(string packageId)
    {
        PackageId = packageId;
    }

    /// <summary>
    /// The copy shares the id string, which is immutable, so the copy cannot be changed through the
    /// original.
    /// </summary>
    private PackageIdentifier(PackageIdentifier other)
    {
        _packageId = other._packageId;
    }
    #endregion

    #region Get/set

    public string PackageId { get => _packageId; set => _packageId = value; }
    #endregion

    private Type EqualityContract() => typeof(PackageIdentifier);

    private bool PrintMembers(System.Text.StringBuilder builder)
    {
        builder.Append("PackageId = ").Append(_packageId);
        return true;
    }
}

#endregion
