/*
 * Key of eight fields with value equality: two keys are equal only when every field matches under
 * its type's default comparer, and GetHashCode mixes the same eight fields so equal keys hash
 * alike. The == and != operators both go through Equals(RecordKey). ToString wraps the field text
 * from PrintMembers in braces.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public partial struct RecordKey : IEquatable<RecordKey>
{
    private ulong primaryId;

    private ushort kind;

    private ulong secondaryId;

    private string name;

    private string detail;

    private long stamp;

    private bool firstFlag;

    private bool secondFlag;

    public override readonly string ToString()
    {
        var stringBuilder = new StringBuilder(StringLookup.Get(-1834241367));
        stringBuilder.Append(StringLookup.Get(-1834253357));
        // A space is added before the closing brace only when PrintMembers returns true.
        if (this.PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }
        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    public static bool operator !=(RecordKey left, RecordKey right)
    {
        // Defined as the negation of ==, so the two operators cannot disagree.
        return !(left == right);
    }

    public static bool operator ==(RecordKey left, RecordKey right)
    {
        return left.Equals(right);
    }

    public override readonly int GetHashCode()
    {
        // Starts from primaryId's hash, then for each later field in declared order multiplies by
        // -1521134295 and adds that field's hash; a null name or detail contributes 0.
        return ((((((EqualityComparer<ulong>.Default.GetHashCode(this.primaryId) * -1521134295 + EqualityComparer<ushort>.Default.GetHashCode(this.kind)) * -1521134295 + EqualityComparer<ulong>.Default.GetHashCode(this.secondaryId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.name)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.detail)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.stamp)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.firstFlag)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.secondFlag);
    }

    public override readonly bool Equals(object obj)
    {
        // Gives false for null or for any other type; a boxed RecordKey is unboxed and compared
        // field by field.
        return obj is RecordKey && this.Equals((RecordKey)obj);
    }

    public readonly bool Equals(RecordKey other)
    {
        // Strings compare ordinally and case-sensitively, so two null names are equal but null and
        // an empty name are not.
        return EqualityComparer<ulong>.Default.Equals(this.primaryId, other.primaryId) && EqualityComparer<ushort>.Default.Equals(this.kind, other.kind) && EqualityComparer<ulong>.Default.Equals(this.secondaryId, other.secondaryId) && EqualityComparer<string>.Default.Equals(this.name, other.name) && EqualityComparer<string>.Default.Equals(this.detail, other.detail) && EqualityComparer<long>.Default.Equals(this.stamp, other.stamp) && EqualityComparer<bool>.Default.Equals(this.firstFlag, other.firstFlag) && EqualityComparer<bool>.Default.Equals(this.secondFlag, other.secondFlag);
    }

    /// <summary>
    /// Writes the values as "Name = value" pairs, as a record struct's PrintMembers does.
    /// </summary>
    private readonly bool PrintMembers(StringBuilder builder)
    {
        // A null name or detail prints as nothing after its equals sign.
        builder.Append($"PrimaryId = {primaryId}, Kind = {kind}, SecondaryId = {secondaryId}, Name = {name}, Detail = {detail}, ");
        builder.Append($"Stamp = {stamp}, FirstFlag = {firstFlag}, SecondFlag = {secondFlag}");
        // Always returns true, so ToString always puts a space before the closing brace.
        return true;
    }
}
