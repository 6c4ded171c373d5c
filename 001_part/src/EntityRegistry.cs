using System.Collections.Generic;

public static class EntityRegistry
{
	/// <summary>
	/// One shared mutable list for the whole process; access is not synchronized.
	/// </summary>
	public static readonly List<CleanupEntry> entities = new List<CleanupEntry>();
}
