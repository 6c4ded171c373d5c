using System.Collections.Generic;
using CleanupEntry = CleanupRule;

public static class CleanupEntityRegistry
{
	/// <summary>
	/// One shared mutable list for the whole process; access is not synchronized.
	/// </summary>
	public static readonly List<CleanupEntry> entities = new List<CleanupEntry>();
}
