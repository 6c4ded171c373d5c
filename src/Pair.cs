/*
 * Holds two read-only values and compares, hashes and prints them as a pair, with the element
 * types' default equality comparers deciding both equality and hashing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

internal sealed class Pair<T0, T1>
{
	[System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private readonly T0 Item1;

	[System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private readonly T1 Item2;

	[System.Diagnostics.DebuggerHidden]
	public Pair(T0 item1, T1 item2)
	{
		Item1 = item1;
		Item2 = item2;
	}

	public T0 GetFirst()
	{
		return Item1;
	}

	public T1 GetSecond()
	{
		return Item2;
	}

	[System.Diagnostics.DebuggerHidden]
	public override bool Equals(object? obj)
	{
		Pair<T0, T1>? other = obj as Pair<T0, T1>;
		return ReferenceEquals(this, other) || (other != null && EqualityComparer<T0>.Default.Equals(Item1, other.Item1) && EqualityComparer<T1>.Default.Equals(Item2, other.Item2));
	}

	[System.Diagnostics.DebuggerHidden]
	public override int GetHashCode()
	{
		// A null item hashes as 0 through the default comparer, so a pair of two nulls gives
		// 2001013891 * -1521134295, wrapped.
		return (2001013891 + EqualityComparer<T0>.Default.GetHashCode(Item1!)) * -1521134295 + EqualityComparer<T1>.Default.GetHashCode(Item2!);
	}

	[System.Diagnostics.DebuggerHidden]
	public override string ToString()
	{
		string format = StringLookup.Get(-1834253858);
		object?[] values = new object?[2];
		// Null items stay null here, and string.Format prints a null argument as an empty string.
		values[0] = Item1?.ToString();
		values[1] = Item2?.ToString();
		return string.Format((IFormatProvider?)null, format, values);
	}
}
