using System.Collections.Generic;

public static class ParentChain
{
	internal static IEnumerable<Record> EnumerateParents(Record node)
	{
		if (node.ajs() != null)
		{
			yield return node.ajs();
		}
		// cgw is skipped when the comparer treats it as the same node as ajs, so one node is not
		// yielded twice.
		if (node.cgw() != null && !NodeComparer.cgy(node.cgw(), node.ajs()))
		{
			yield return node.cgw();
		}
	}
}
