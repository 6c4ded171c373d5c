using System.Collections.Generic;

public static class ParentChain
{
	internal static IEnumerable<Record> EnumerateParents(Record node)
	{
		if (node.GetContainingKey() != null)
		{
			yield return node.GetContainingKey();
		}
		// GetParentKey is skipped when the comparer treats it as the same node as GetContainingKey, so one node is not
		// yielded twice.
		if (node.GetParentKey() != null && !NodeComparer.AreSame(node.GetParentKey(), node.GetContainingKey()))
		{
			yield return node.GetParentKey();
		}
	}
}
