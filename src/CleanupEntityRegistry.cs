/*
 * Holds one process-wide, mutable list of cleanup rules that every caller shares.
 */
using System.Collections.Generic;

public static class CleanupEntityRegistry
{
	public static readonly List<CleanupRule> entities = new List<CleanupRule>();
}
