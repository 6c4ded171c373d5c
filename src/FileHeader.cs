/*
 * Holds one file's metadata values together with an open SafeFileHandle, and gives the class
 * record-like value semantics over all of them. The two private constructors set the fields,
 * either positionally or by copying another instance. Equals, GetHashCode and the == and !=
 * operators all rest on the same seventeen fields in the same order, so equal instances hash
 * alike. ToString prints every field except the handle through PrintMembers, and Dispose releases
 * the handle.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32.SafeHandles;

public sealed partial class FileHeader : IDisposable, IEquatable<FileHeader>
{
	/// <summary>
	/// Takes part in Equals and GetHashCode like every other field, and Dispose releases it.
	/// </summary>
	private SafeFileHandle hFileHandle;

	private string differenceType;

	private ushort differencia;

	private byte esCarpeta;

	private uint fileSize;

	private byte IsNormal;

	private uint fileID;

	private uint fileSizeWithCompress;

	private ushort checksum;

	private uint creationTime;

	private uint lastWriteTime;

	private uint lastAccessTime;

	private uint Index;

	private long fileSizeLong;

	private long fileSizeLowLevelLong;

	private long fileSizeWithCompressLong;

	private ulong indexLong;

	/// <summary>
	/// Assigns the arguments in parameter order; several neighbours share a type (the uint sizes
	/// and times, the three longs), so a swapped argument still compiles.
	/// </summary>
	private FileHeader(SafeFileHandle hFileHandle, string differenceType, ushort differencia, byte esCarpeta, uint fileSize, byte IsNormal, uint fileID, uint fileSizeWithCompress, ushort checksum, uint creationTime, uint lastWriteTime, uint lastAccessTime, uint Index, long fileSizeLong, long fileSizeLowLevelLong, long fileSizeWithCompressLong, ulong indexLong)
	{
		this.hFileHandle = hFileHandle;
		this.differenceType = differenceType;
		this.differencia = differencia;
		this.esCarpeta = esCarpeta;
		this.fileSize = fileSize;
		this.IsNormal = IsNormal;
		this.fileID = fileID;
		this.fileSizeWithCompress = fileSizeWithCompress;
		this.checksum = checksum;
		this.creationTime = creationTime;
		this.lastWriteTime = lastWriteTime;
		this.lastAccessTime = lastAccessTime;
		this.Index = Index;
		this.fileSizeLong = fileSizeLong;
		this.fileSizeLowLevelLong = fileSizeLowLevelLong;
		this.fileSizeWithCompressLong = fileSizeWithCompressLong;
		this.indexLong = indexLong;
	}

	/// <summary>
	/// Copies each field as is, so the copy references the same SafeFileHandle object as the
	/// source; disposing either instance releases that one handle for both, and the two compare
	/// equal.
	/// </summary>
	private FileHeader(FileHeader value)
	{
		hFileHandle = value.hFileHandle;
		differenceType = value.differenceType;
		differencia = value.differencia;
		esCarpeta = value.esCarpeta;
		fileSize = value.fileSize;
		IsNormal = value.IsNormal;
		fileID = value.fileID;
		fileSizeWithCompress = value.fileSizeWithCompress;
		checksum = value.checksum;
		creationTime = value.creationTime;
		lastWriteTime = value.lastWriteTime;
		lastAccessTime = value.lastAccessTime;
		Index = value.Index;
		fileSizeLong = value.fileSizeLong;
		fileSizeLowLevelLong = value.fileSizeLowLevelLong;
		fileSizeWithCompressLong = value.fileSizeWithCompressLong;
		indexLong = value.indexLong;
	}

	/// <summary>
	/// A null handle makes this throw NullReferenceException, and afterwards the field keeps the
	/// disposed handle, which still counts in Equals and GetHashCode.
	/// </summary>
	public void Dispose()
	{
		hFileHandle.Dispose();
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Starts from two looked-up strings, then adds the members; PrintMembers always returns true,
	/// so one space always goes before the closing brace.
	/// </summary>
	public override string ToString()
	{
		StringBuilder builder = new StringBuilder(StringLookup.Get(-1834240538));
		builder.Append(StringLookup.Get(-1834253357));
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	public static bool operator !=(FileHeader a, FileHeader b)
	{
		return !(a == b);
	}

	/// <summary>
	/// Two nulls are equal by ReferenceEquals; a null left side with a non-null right gives false
	/// without calling Equals, and otherwise a.Equals(b) decides, which returns false for a null
	/// right side.
	/// </summary>
	public static bool operator ==(FileHeader a, FileHeader b)
	{
		return ReferenceEquals(a, b) || (a is not null && a.Equals(b));
	}

	/// <summary>
	/// Seeds with the type's hash, then folds in each field in Equals' order as hash * -1521134295
	/// + fieldHash; in the default unchecked context the products wrap, and a null string or handle
	/// adds 0.
	/// </summary>
	public override int GetHashCode()
	{
		int hash = EqualityComparer<Type>.Default.GetHashCode(typeof(FileHeader));
		hash = hash * -1521134295 + EqualityComparer<SafeFileHandle>.Default.GetHashCode(hFileHandle);
		hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(differenceType);
		hash = hash * -1521134295 + EqualityComparer<ushort>.Default.GetHashCode(differencia);
		hash = hash * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(esCarpeta);
		hash = hash * -1521134295 + EqualityComparer<uint>.Default.GetHashCode(fileSize);
		hash = hash * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(IsNormal);
		hash = hash * -1521134295 + EqualityComparer<uint>.Default.GetHashCode(fileID);
		hash = hash * -1521134295 + EqualityComparer<uint>.Default.GetHashCode(fileSizeWithCompress);
		hash = hash * -1521134295 + EqualityComparer<ushort>.Default.GetHashCode(checksum);
		hash = hash * -1521134295 + EqualityComparer<uint>.Default.GetHashCode(creationTime);
		hash = hash * -1521134295 + EqualityComparer<uint>.Default.GetHashCode(lastWriteTime);
		hash = hash * -1521134295 + EqualityComparer<uint>.Default.GetHashCode(lastAccessTime);
		hash = hash * -1521134295 + EqualityComparer<uint>.Default.GetHashCode(Index);
		hash = hash * -1521134295 + EqualityComparer<long>.Default.GetHashCode(fileSizeLong);
		hash = hash * -1521134295 + EqualityComparer<long>.Default.GetHashCode(fileSizeLowLevelLong);
		hash = hash * -1521134295 + EqualityComparer<long>.Default.GetHashCode(fileSizeWithCompressLong);
		hash = hash * -1521134295 + EqualityComparer<ulong>.Default.GetHashCode(indexLong);
		return hash;
	}

	/// <summary>
	/// A null or non-FileHeader argument becomes null through 'as', which the typed overload
	/// answers with false.
	/// </summary>
	public override bool Equals(object? value)
	{
		return Equals(value as FileHeader);
	}

	public bool Equals(FileHeader? value)
	{
		if (ReferenceEquals(this, value))
		{
			return true;
		}
		// Since the class is sealed, a non-null argument always has the same type here, so in
		// effect this rules out only null.
		if (value is null || GetType() != value.GetType())
		{
			return false;
		}
		// The default string comparer is ordinal, so differenceType matches only with identical
		// case, and a null value equals only another null.
		return EqualityComparer<SafeFileHandle>.Default.Equals(hFileHandle, value.hFileHandle)
			&& EqualityComparer<string>.Default.Equals(differenceType, value.differenceType)
			&& differencia == value.differencia
			&& esCarpeta == value.esCarpeta
			&& fileSize == value.fileSize
			&& IsNormal == value.IsNormal
			&& fileID == value.fileID
			&& fileSizeWithCompress == value.fileSizeWithCompress
			&& checksum == value.checksum
			&& creationTime == value.creationTime
			&& lastWriteTime == value.lastWriteTime
			&& lastAccessTime == value.lastAccessTime
			&& Index == value.Index
			&& fileSizeLong == value.fileSizeLong
			&& fileSizeLowLevelLong == value.fileSizeLowLevelLong
			&& fileSizeWithCompressLong == value.fileSizeWithCompressLong
			&& indexLong == value.indexLong;
	}

	/// <summary>
	/// Writes the values as "Name = value" pairs, as a record does; the handle is left out.
	/// </summary>
	private bool PrintMembers(StringBuilder builder)
	{
		builder.Append($"DifferenceType = {differenceType}, Differencia = {differencia}, EsCarpeta = {esCarpeta}, FileSize = {fileSize}, IsNormal = {IsNormal}, FileID = {fileID}, ");
		builder.Append($"FileSizeWithCompress = {fileSizeWithCompress}, Checksum = {checksum}, CreationTime = {creationTime}, LastWriteTime = {lastWriteTime}, LastAccessTime = {lastAccessTime}, ");
		builder.Append($"Index = {Index}, FileSizeLong = {fileSizeLong}, FileSizeLowLevelLong = {fileSizeLowLevelLong}, FileSizeWithCompressLong = {fileSizeWithCompressLong}, IndexLong = {indexLong}");
		return true;
	}
}
