/*
 * A record entity that holds a name and an integer version on top of BaseEntity. Its copy,
 * printing, hashing and equality code each handle the base members first and then its own two
 * fields. Create builds an instance from given values, and the public constructor starts with an
 * empty name and version 1.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Mibetix.Common.Database.Entity;

public sealed record VersionEntity : BaseEntity
{
    private string _name;

    private int _version;

    public VersionEntity()
    {
        _name = string.Empty;
        _version = 1;
    }

    private VersionEntity(string name, int version)
    {
        _name = name;
        _version = version;
    }

    /// <summary>
    /// Copy constructor used by with-expressions; the base copy runs before the two fields are
    /// copied.
    /// </summary>
    private VersionEntity(VersionEntity original) : base(original)
    {
        _name = original._name;
        _version = original._version;
    }

    /// <summary>
    /// Equality needs the exact runtime type VersionEntity, not just a compatible one.
    /// </summary>
    protected override Type EqualityContract => typeof(VersionEntity);

    public string Name
    {
        get => _name;
        set => _name = value;
    }

    public int Version
    {
        get => _version;
        set => _version = value;
    }

    public static VersionEntity Create(string name, int version) => new(name, version);

    public override string ToString()
    {
        var sb = new StringBuilder(nameof(VersionEntity));
        sb.Append(" { ");
        // PrintMembers here always returns true, so output looks like "VersionEntity { ..., Name =
        // a, Version = 2 }".
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');
        return sb.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append("Name = ");
        builder.Append(Name);
        builder.Append(", Version = ");
        builder.Append(Version);
        return true;
    }

    public override int GetHashCode() => (((base.GetHashCode() * -1521134295) + EqualityComparer<string>.Default.GetHashCode(_name)) * -1521134295) + EqualityComparer<int>.Default.GetHashCode(_version);

    /// <summary>
    /// Name and version are compared only after reference identity fails and base.Equals succeeds.
    /// </summary>
    public bool Equals(VersionEntity? other) => (object)this == other || base.Equals(other) && EqualityComparer<string>.Default.Equals(_name, other!._name) && EqualityComparer<int>.Default.Equals(_version, other._version);
}
