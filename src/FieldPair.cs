/*
 * Pairs two Record values with value equality. Two pairs are equal when both report the FieldPair
 * contract and their first and second members are equal by the default comparer. The hash combines
 * the contract type with both members in the same order. ToString prints a looked-up label and
 * both members inside braces.
 */
using System;
using System.Collections.Generic;

public sealed partial class FieldPair : IEquatable<FieldPair>
{
    private Record first;
    private Record second;

    private FieldPair(Record first,
                      Record second)
    {
        SetFirst(first);
        SetSecond(second);
    }

    private FieldPair(FieldPair original)
    {
        first = original.first;
        second = original.second;
    }

    public override string ToString()
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder(ResourceLookup.GetString(2041914014));

        builder.Append(ResourceLookup.GetString(2041931909));

        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    public static bool operator !=(FieldPair left,
                                   FieldPair right)
    {
        return !(left == right);
    }

    public static bool operator ==(FieldPair left,
                                   FieldPair right)
    {
        // A null left operand equals only a null right one; otherwise Equals decides, and it
        // returns false for a null right.
        return left is not null ?
               left.Equals(right) :
               right is null;
    }

    public override int GetHashCode()
    {
        // Multiplies the running hash by -1521134295 before adding each member, so swapping first
        // and second usually changes the hash.
        return ((EqualityComparer<Type>.Default.GetHashCode(EqualityContract) *
                 -1521134295) +
                EqualityComparer<Record>.Default.GetHashCode(first)) *
               -1521134295 +
               EqualityComparer<Record>.Default.GetHashCode(second);
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as
                               FieldPair);
    }

    public bool Equals(FieldPair other)
    {
        // Comparing EqualityContract as well means equality holds only when both sides report the
        // same contract type.
        return ReferenceEquals(this, other) ||
               other is not null &&
               EqualityContract == other.EqualityContract &&
               EqualityComparer<Record>.Default.Equals(first,
                                                             other.first) &&
               EqualityComparer<Record>.Default.Equals(second,
                                                             other.second);
    }

    private Type EqualityContract => typeof(FieldPair);

    private void SetFirst(Record value) => first = value;

    private void SetSecond(Record value) => second = value;

    private bool PrintMembers(System.Text.StringBuilder builder)
    {
        builder.Append("First = ").Append(first).Append(", Second = ").Append(second);
        return true;
    }
}
