/*
 * Holds one registry permission row as five strings with value equality: entries are equal when
 * all five strings match, and GetHashCode mixes the same five so equal entries hash alike. Only
 * Name can be set from outside; the private constructors fill the rest. A fresh entry has every
 * field empty, not null.
 */
using System;
using System.Collections.Generic;
using System.Text;

public sealed partial class RegistryPermissionEntry : IEquatable<RegistryPermissionEntry>
{
    private string keyPath = string.Empty;

    private string name = string.Empty;

    private string account = string.Empty;

    private string rights = string.Empty;

    private string accessType = string.Empty;

    public RegistryPermissionEntry()
    {
    }

    /// <summary>
    /// The private setters store each value as given, null included.
    /// </summary>
    private RegistryPermissionEntry(string keyPath, string name, string account, string rights, string accessType)
    {
        SetKeyPath(keyPath);
        Name = name;
        SetAccount(account);
        SetRights(rights);
        SetAccessType(accessType);
    }

    private RegistryPermissionEntry(RegistryPermissionEntry other)
    {
        keyPath = other.keyPath;
        name = other.name;
        account = other.account;
        rights = other.rights;
        accessType = other.accessType;
    }

    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            // Name feeds Equals and GetHashCode, so changing it on an entry held in a hash set or
            // used as a dictionary key leaves it under its old hash.
            name = value;
        }
    }

    public override string ToString()
    {
        // For fields a to e this gives "Filter { KeyPath = a, Name = b, Account = c, Rights = d,
        // AccessType = e }"; PrintMembers always returns true, so the space is always added.
        StringBuilder stringBuilder = new StringBuilder("Filter");
        stringBuilder.Append(" { ");
        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }

        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    public static bool operator !=(RegistryPermissionEntry left, RegistryPermissionEntry right)
    {
        return !(left == right);
    }

    public static bool operator ==(RegistryPermissionEntry left, RegistryPermissionEntry right)
    {
        // The object casts compare references without calling this operator again; two nulls are
        // equal, a null left with a non-null right is not.
        return (object)left == right || ((object)left != null && left.Equals(right));
    }

    public override int GetHashCode()
    {
        // Each step multiplies by -1521134295 and adds the next field's hash, wrapping on
        // overflow; a null field adds 0.
        return ((((EqualityComparer<Type>.Default.GetHashCode(GetEqualityContract()) * -1521134295
            + EqualityComparer<string>.Default.GetHashCode(keyPath)) * -1521134295
            + EqualityComparer<string>.Default.GetHashCode(name)) * -1521134295
            + EqualityComparer<string>.Default.GetHashCode(account)) * -1521134295
            + EqualityComparer<string>.Default.GetHashCode(rights)) * -1521134295
            + EqualityComparer<string>.Default.GetHashCode(accessType);
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as RegistryPermissionEntry);
    }

    public bool Equals(RegistryPermissionEntry other)
    {
        // The class is sealed, so the contract check passes for any non-null other; the result
        // rests on ordinal, case-sensitive string comparisons, where two nulls match.
        return (object)this == other || ((object)other != null && GetEqualityContract() == other.GetEqualityContract() && EqualityComparer<string>.Default.Equals(keyPath, other.keyPath) && EqualityComparer<string>.Default.Equals(name, other.name) && EqualityComparer<string>.Default.Equals(account, other.account) && EqualityComparer<string>.Default.Equals(rights, other.rights) && EqualityComparer<string>.Default.Equals(accessType, other.accessType));
    }

    private void SetKeyPath(string value) => keyPath = value;

    private void SetAccount(string value) => account = value;

    private void SetRights(string value) => rights = value;

    private void SetAccessType(string value) => accessType = value;

    private Type GetEqualityContract() => typeof(RegistryPermissionEntry);

    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append("KeyPath = ").Append(keyPath).Append(", Name = ").Append(name).Append(", Account = ").Append(account).Append(", Rights = ").Append(rights).Append(", AccessType = ").Append(accessType);
        return true;
    }
}
