/*
 * Holds a list of access rules, a list of audit rules and an owner security identifier, and gives
 * them record-style equality, hashing and text output. The private constructors store the rule
 * lists they are given without copying them, so a policy shares its lists with whoever built it.
 * Equals, GetHashCode and both operators compare each list through its default comparer, which for
 * List means reference identity. Two policies whose lists hold the same rules but are distinct
 * instances are therefore unequal.
 */
#pragma warning disable IDE0060, IDE0052

using System;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;

public sealed partial class AccessPolicy : IEquatable<AccessPolicy>
{
    /// <summary>
    /// The public constructor leaves both lists empty; the private constructors replace them with
    /// the caller's lists.
    /// </summary>
    private List<AuthorizationRule> accessRules = new List<AuthorizationRule>();
    private List<AuthorizationRule> auditRules = new List<AuthorizationRule>();
    private SecurityIdentifier ownerSid;
    public AccessPolicy()
    {
    }

    private AccessPolicy(
        List<AuthorizationRule> rawAccess
        , List<AuthorizationRule> rawAudit)
    {
        ProcessRawDacl(rawAccess);
        ProcessRawSacl(rawAudit);
    }
    /// <summary>
    /// Chains to the two-list constructor first, so the rules are stored before the owner is set.
    /// </summary>
    private AccessPolicy(
        List<AuthorizationRule> rawAccess
        , List<AuthorizationRule> rawAudit
        , SecurityIdentifier ownerSid
    ) : this(rawAccess, rawAudit)
    {
        this.ownerSid = ownerSid;
    }

    /// <summary>
    /// Copies the three references, not the lists, so both policies share the same rule lists and
    /// stay equal under Equals.
    /// </summary>
    private AccessPolicy(AccessPolicy other)
    {
        accessRules = other.accessRules;
        auditRules = other.auditRules;
        ownerSid = other.ownerSid;
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder("SecureDescriptor{");

        sb.Append("\r\naccessRules={");
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');

        return sb.ToString();
    }
    public static bool operator !=(AccessPolicy left, AccessPolicy right)
    {
        return !(left == right);
    }
    public static bool operator == (AccessPolicy left, AccessPolicy right)
    {
        // Two nulls are equal, and a null left with a non-null right is not; otherwise Equals
        // decides, and it returns false for a null right.
        return ReferenceEquals(left, right) || (!ReferenceEquals(left, null) && left.Equals(right));
    }

    public override int GetHashCode()
    {
        // Each step multiplies the running value by the same constant and adds the next field's
        // hash; a null owner adds 0, and lists hash by identity, matching Equals.
        int hashes = EqualityComparer<Type>.Default.GetHashCode(EqualityContract());
        hashes = (hashes * -1521134295)
            + EqualityComparer<List<AuthorizationRule>>.Default.GetHashCode(accessRules);
        hashes = (hashes * -1521134295)
            + EqualityComparer<List<AuthorizationRule>>.Default.GetHashCode(auditRules);
        hashes = (hashes * -1521134295)
            + EqualityComparer<SecurityIdentifier>.Default.GetHashCode(ownerSid);
        return hashes;
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as AccessPolicy);
    }
    public bool Equals(AccessPolicy other)
    {
        return (ReferenceEquals(this, other))
            || (!ReferenceEquals(other, null)
                && EqualityContract() == other.EqualityContract()
                && EqualityComparer<List<AuthorizationRule>>.Default.Equals(
                    accessRules
                    , other.accessRules
                )
                && EqualityComparer<List<AuthorizationRule>>.Default.Equals(
                    auditRules
                    , other.auditRules
                )
                && EqualityComparer<SecurityIdentifier>.Default.Equals(
                    ownerSid
                    , other.ownerSid
                )
            );
    }

    /// <summary>
    /// Stores the list as given, with no null check and no copy.
    /// </summary>
    private void ProcessRawDacl(List<AuthorizationRule> rules) => accessRules = rules;

    private void ProcessRawSacl(List<AuthorizationRule> rules) => auditRules = rules;

    /// <summary>
    /// The type that Equals requires of the other policy, as a record's EqualityContract.
    /// </summary>
    private Type EqualityContract() => typeof(AccessPolicy);

    /// <summary>
    /// Writes the members as a record's PrintMembers does; always true.
    /// </summary>
    private bool PrintMembers(StringBuilder builder)
    {
        // Append(object) writes each list through its ToString, so the individual rules are not
        // written out.
        builder.Append("AccessRules = ").Append(accessRules).Append(", AuditRules = ").Append(auditRules).Append(", OwnerSid = ").Append(ownerSid);
        return true;
    }
}
