using System;
using System.Collections.Generic;

public sealed partial class FieldPair : IEquatable<FieldPair>
{
    private Record first;
    private Record second;

    /// <summary>
    /// The private constructors mean instances come only from factory members of this type.
    /// </summary>
    private FieldPair(Record a,
                      Record m)
    {
        bbq(a);
        bbr(m);
    }

    private FieldPair(FieldPair a)
    {
        first = a.first;
        second = a.second;
    }

    public override string ToString()
    {
        System.Text.StringBuilder a = new System.Text.StringBuilder(ResourceLookup.bev(2041914014));

        a.Append(ResourceLookup.bev(2041931909));

        if (bbq(a))
        {
            a.Append(' ');
        }

        a.Append('}');

        return a.ToString();
    }

    public static bool operator !=(FieldPair a,
                                   FieldPair m)
    {
        return !(a == m);
    }

    public static bool operator ==(FieldPair a,
                                   FieldPair m)
    {
        // Two null operands compare equal; a null left operand never calls Equals.
        return a is not null ?
               a.Equals(m) :
               m is null;
    }

    public override int GetHashCode()
    {
        // Hash combines the type key with both items using the multiplier -1521134295 at each
        // step, matching the fields compared in Equals so equal pairs hash alike.
        return ((EqualityComparer<Type>.Default.GetHashCode(dmu) *
                 -1521134295) +
                EqualityComparer<Record>.Default.GetHashCode(first)) *
               -1521134295 +
               EqualityComparer<Record>.Default.GetHashCode(second);
    }

    public override bool Equals(object a)
    {
        return Equals(a as
                               FieldPair);
    }

    public bool Equals(FieldPair a)
    {
        // Equality needs the same type key and equal first and second items, in order; swapped
        // items make a different pair.
        return ReferenceEquals(this, a) ||
               a is not null &&
               dmu == a.dmu &&
               EqualityComparer<Record>.Default.Equals(first,
                                                             a.first) &&
               EqualityComparer<Record>.Default.Equals(second,
                                                             a.second);
    }

    private Type dmu => typeof(FieldPair);

    private void bbq(Record a) => first = a;

    private void bbr(Record a) => second = a;

    private bool bbq(System.Text.StringBuilder a)
    {
        a.Append("First = ").Append(first).Append(", Second = ").Append(second);
        return true;
    }
}
