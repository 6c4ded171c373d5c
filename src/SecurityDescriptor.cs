using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;


public sealed partial class SecurityDescriptor : IEquatable<SecurityDescriptor>
{
    #region Fields

    private SecurityIdentifier? _owner;
    /// <summary>
    /// Both rule lists start empty, never null; the owner starts null.
    /// </summary>
    private List<AuthorizationRule> _accessRules = new();
    private List<AuthorizationRule> _auditRules = new();

    #endregion

    #region Constructor(s)

    public SecurityDescriptor() { }

    private SecurityDescriptor(List<AuthorizationRule> accessRules, List<AuthorizationRule> auditRules)
    {
        SetAccessRules(accessRules);
        SetAuditRules(auditRules);
    }

    private SecurityDescriptor(List<AuthorizationRule> accessRules, List<AuthorizationRule> auditRules, SecurityIdentifier owner) : this(accessRules, auditRules)
    {
        Owner = owner;
    }

    /// <summary>
    /// The copy shares both rule lists with the source, so adding a rule to one descriptor changes
    /// the other.
    /// </summary>
    private SecurityDescriptor(SecurityDescriptor descriptor)
    {
        _accessRules = descriptor._accessRules;
        _auditRules = descriptor._auditRules;
        _owner = descriptor._owner;
    }

    #endregion

    #region Override methods

    public override string ToString()
    {
        var stringBuilder = new StringBuilder(StringLookup.Get(91635506));
        _ = stringBuilder.Append(" { ");
        if (PrintMembers(stringBuilder))
            _ = stringBuilder.Append(' ');
        _ = stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    public static bool operator !=(SecurityDescriptor? left, SecurityDescriptor? right)
    {
        return !(left == right);
    }

    public static bool operator ==(SecurityDescriptor? left, SecurityDescriptor? right)
    {
        return ReferenceEquals(left, right) || (left is not null && left.Equals(right));
    }

    /// <summary>
    /// Returns the hash for this instance.
    /// </summary>
    public override int GetHashCode()
    {
        var hash = new HashCode();
        hash.Add(EqualityContract);
        // The lists are hashed by reference, matching Equals, which also compares them by
        // reference.
        hash.Add(_accessRules);
        hash.Add(_auditRules);
        hash.Add(_owner);
        return hash.ToHashCode();
    }

    /// <summary>
    /// Determines whether the specified <see cref="object"/>, is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="object"/> to compare with this instance.</param>
    public override bool Equals(object? obj)
    {
        return Equals(obj as SecurityDescriptor);
    }

    /// <summary>
    /// Determines whether the specified <see cref="SecurityDescriptor"/>, is equal to this instance.
    /// </summary>
    /// <param name="other">The <see cref="SecurityDescriptor"/> to compare with this instance.</param>
    public bool Equals(SecurityDescriptor? other)
    {
        // Rule lists are equal only when they are the same list object; two lists with the same
        // rules are unequal.
        return ReferenceEquals(this, other) || (other is not null && EqualityContract == other.EqualityContract && Equals(_accessRules, other._accessRules) && Equals(_auditRules, other._auditRules) && Equals(_owner, other._owner));
    }

    #endregion

    private void SetAccessRules(List<AuthorizationRule> value) => _accessRules = value;

    private void SetAuditRules(List<AuthorizationRule> value) => _auditRules = value;

    public SecurityIdentifier? Owner { get => _owner; private set => _owner = value; }

    private Type EqualityContract => typeof(SecurityDescriptor);

    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append("Owner = ").Append(_owner).Append(", AccessRules = ").Append(_accessRules).Append(", AuditRules = ").Append(_auditRules);
        return true;
    }
}
