/*
 * Holds an owner security identifier with lists of access and audit rules, and gives them
 * record-style value semantics written by hand. Equality, hashing and ToString each read the same
 * three fields, with equality and hashing starting from EqualityContract. The lists go through
 * their default comparer, which for List<T> is reference equality. So two sets are equal only when
 * they share the same list objects and an equal owner.
 */
using Microsoft.Win32.TaskScheduler;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows.Data;

#region AccessRuleSet
public sealed partial class AccessRuleSet : IEquatable<AccessRuleSet>
{
    #region Properties

    private SecurityIdentifier _owner;
    private List<AuthorizationRule> _accessRules = new();
    private List<AuthorizationRule> _auditRules = new();
    #endregion

    #region Constructor
    public AccessRuleSet()
    {

    }

    private AccessRuleSet(List<AuthorizationRule> accessRules, List<AuthorizationRule> auditRules)
    {
        this.SetAccessRules(accessRules);
        SetAuditRules(auditRules);
    }

    /// <summary>
    /// Chains to the two-list constructor first, so the rule lists are set before the owner.
    /// </summary>
    private AccessRuleSet(List<AuthorizationRule> accessRules, List<AuthorizationRule> auditRules, SecurityIdentifier owner) : this(accessRules, auditRules)
    {
        this.Owner = owner;
    }

    /// <summary>
    /// The copy takes the other set's list references, so rules added to either list show in both
    /// sets.
    /// </summary>
    private AccessRuleSet(AccessRuleSet other)
    {
        _accessRules = other._accessRules;
        _auditRules = other._auditRules;
        _owner = other._owner;
    }
    #endregion

    #region Overrides
    public override string ToString()
    {
        // The text is a looked-up prefix and ": ", then the members; PrintMembers always returns
        // true, so a space always precedes the closing brace.
        StringBuilder builder = new(StringLookup.Get(1634409062));
        _ = builder.Append(": ");

        if (this.PrintMembers(builder))
            _ = builder.Append(' ');

        _ = builder.Append('}');

        return builder.ToString();
    }

    public static bool operator !=(AccessRuleSet left, AccessRuleSet right)
    {
        return !(left == right);
    }

    public static bool operator ==(AccessRuleSet left, AccessRuleSet right)
    {
        // Two nulls are equal through ReferenceEquals, and a null left with a non-null right is
        // unequal without calling Equals.
        return ReferenceEquals(left, right) || (left is not null && left.Equals(right));
    }

    public override int GetHashCode()
    {
        // Each step multiplies by -1521134295 and adds the next field's hash, wrapping on overflow
        // in the default unchecked context; a null owner adds 0.
        int hash = EqualityComparer<Type>.Default.GetHashCode(EqualityContract());
        hash = (hash * -1521134295) + EqualityComparer<List<AuthorizationRule>>.Default.GetHashCode(_accessRules);
        hash = (hash * -1521134295) + EqualityComparer<List<AuthorizationRule>>.Default.GetHashCode(_auditRules);
        hash = (hash * -1521134295) + EqualityComparer<SecurityIdentifier>.Default.GetHashCode(_owner);

        return hash;
    }

    public override bool Equals(object obj)
    {
        return this.Equals(obj as AccessRuleSet);
    }

    public bool Equals(AccessRuleSet other)
    {
        // Compares the contract type, then each field with its default comparer, so a null list or
        // owner matches only null.
        return ReferenceEquals(this, other) || (other is not null && EqualityContract() == other.EqualityContract() && EqualityComparer<List<AuthorizationRule>>.Default.Equals(_accessRules, other._accessRules) && EqualityComparer<List<AuthorizationRule>>.Default.Equals(_auditRules, other._auditRules) && EqualityComparer<SecurityIdentifier>.Default.Equals(_owner, other._owner));
    }
    #endregion
}
#endregion

/// <summary>
/// The record members of the rule set: its setters, the equality contract and the members
/// ToString writes.
/// </summary>
public sealed partial class AccessRuleSet
{
    public SecurityIdentifier Owner { get => _owner; private set => _owner = value; }

    private void SetAccessRules(List<AuthorizationRule> accessRules) => _accessRules = accessRules;

    private void SetAuditRules(List<AuthorizationRule> auditRules) => _auditRules = auditRules;

    private Type EqualityContract() => typeof(AccessRuleSet);

    private bool PrintMembers(StringBuilder builder)
    {
        // Appending a list writes its ToString, which for List<T> is its type name rather than its
        // rules.
        builder.Append("AccessRules = ").Append(_accessRules).Append(", AuditRules = ").Append(_auditRules).Append(", Owner = ").Append(_owner);
        return true;
    }
}
