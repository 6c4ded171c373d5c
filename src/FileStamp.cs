/*
 * Serves as DuplicateFinder's grouping key. Default value-type equality compares every field, so
 * two stamps match only when size, both hashes and the signed flag all agree.
 */
using System.Runtime.CompilerServices;

public readonly struct FileStamp
{
	public readonly long size;

	public readonly ulong primaryHash;

	public readonly ulong secondaryHash;

	public readonly bool isSigned;

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public FileStamp(long size, ulong primaryHash, ulong secondaryHash, bool isSigned)
	{
		this.size = size;
		this.primaryHash = primaryHash;
		this.secondaryHash = secondaryHash;
		this.isSigned = isSigned;
	}
}
