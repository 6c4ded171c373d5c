/*
 * Holds a version number, a file hash string, a content hash string and a creation timestamp as a
 * record deriving from BaseEntity. Instances come either from the parameterless constructor plus
 * setters or from Create. The private copy constructor carries every field over for record
 * cloning, the timestamp included. Equality, hashing and the text form each cover the base
 * record's members followed by these four fields, so a new field has to be added to all of them
 * and to the copy constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Mibetix.Common.Database.Entity;

public sealed record SynchronizationEntity : BaseEntity
{
	#region Attributes

	private int _version;
	/// <summary>
	/// Taken from the local clock when the object is built and included in equality, so two
	/// entities made from the same arguments at different moments compare unequal.
	/// </summary>
	private DateTime _creationDate = DateTime.Now;
	private string _contentHash = string.Empty;
	private string _fileHash = string.Empty;

	#endregion

	#region Constructors

	public SynchronizationEntity() { }

	private SynchronizationEntity(int version, string fileHash, string contentHash)
	{
		Version = version;
		FileHash = fileHash;
		ContentHash = contentHash;
	}

	/// <summary>
	/// CreationDate is copied too, so a with-expression keeps the source's timestamp rather than
	/// the clone's construction time.
	/// </summary>
	private SynchronizationEntity(SynchronizationEntity original) : base(original)
	{
		_creationDate = original._creationDate;
		_contentHash = original._contentHash;
		_fileHash = original._fileHash;
		_version = original._version;
	}

	#endregion

	#region Properties

	protected override Type EqualityContract => typeof(SynchronizationEntity);

	public DateTime CreationDate
	{
		get => _creationDate;
		set => _creationDate = value;
	}

	public string ContentHash
	{
		get => _contentHash;
		set => _contentHash = value;
	}

	public string FileHash
	{
		get => _fileHash;
		set => _fileHash = value;
	}

	public int Version
	{
		get => _version;
		set => _version = value;
	}

	#endregion

	#region Methods

	public static SynchronizationEntity Create(int version, string fileHash, string contentHash)
	{
		return new SynchronizationEntity(version, fileHash, contentHash);
	}

	public override string ToString()
	{
		var sb = new StringBuilder(StringLookup.Get(-1834246938));

		sb.Append(StringLookup.Get(-1834253357));

		// PrintMembers here always returns true, so the space before the closing brace is always
		// written.
		if (PrintMembers(sb))
		{
			sb.Append(' ');
		}

		sb.Append('}');

		return sb.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(StringLookup.Get(-1834248719));
		}

		builder.Append(StringLookup.Get(-1834248150));
		builder.Append(CreationDate.ToString());
		builder.Append(StringLookup.Get(-1834247038));
		builder.Append(ContentHash);
		builder.Append(StringLookup.Get(-1834246987));
		builder.Append(FileHash);
		builder.Append(StringLookup.Get(-1834247079));
		builder.Append(Version.ToString());

		return true;
	}

	public override int GetHashCode()
	{
		// Each step multiplies the running value by the constant and adds the next field's hash,
		// in the order base, date, content hash, file hash, version. For example, if every part
		// hashes to 0 except Version at 5, the result is 5, since an int hashes to itself. Null
		// strings hash to 0 through the default comparer.
		return (((((base.GetHashCode() * -1521134295) + EqualityComparer<DateTime>.Default.GetHashCode(_creationDate)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(_contentHash)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_fileHash)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(_version);
	}

	public bool Equals(SynchronizationEntity? other)
	{
		return ((object)this == other || (base.Equals(other) && EqualityComparer<DateTime>.Default.Equals(_creationDate, other._creationDate) && EqualityComparer<string>.Default.Equals(_contentHash, other._contentHash) && EqualityComparer<string>.Default.Equals(_fileHash, other._fileHash) && EqualityComparer<int>.Default.Equals(_version, other._version)));
	}

	#endregion
}
