/*
 * Identifies a system object by its kind, section, file snapshot and category, with value equality
 * over exactly these four fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public sealed partial class ItemIdentity : IEquatable<ItemIdentity>
{
	private SystemObjectKind systemObjectType;

	private string section = string.Empty;

	/// <summary>
	/// Each new instance stamps its default snapshot with the current time, and fileInfo takes part
	/// in Equals and GetHashCode.
	/// </summary>
	private FileInfoSnapshot fileInfo = FileInfoSnapshot.Create(SystemObjectKind.Drive, FileAttributes.None, DateTime.Now, DateTime.Now, DateTime.Now, 0L, string.Empty, string.Empty);

	private ItemCategory category = ItemCategory.Other;

	public ItemIdentity()
	{
	}

	/// <summary>
	/// Builds a file item: the kind is always File, and the other three fields come from the
	/// arguments.
	/// </summary>
	private ItemIdentity(string section, FileInfoSnapshot fileInfo, ItemCategory category)
	{
		SystemObjectType = SystemObjectKind.File;
		Section = section;
		this.SetFileInfo(fileInfo);
		this.SetCategory(category);
	}

	/// <summary>
	/// Copies the four fields one by one.
	/// </summary>
	private ItemIdentity(ItemIdentity original)
	{
		systemObjectType = original.systemObjectType;
		section = original.section;
		fileInfo = original.fileInfo;
		category = original.category;
	}

	public SystemObjectKind SystemObjectType
	{
		get
		{
			return systemObjectType;
		}
		set
		{
			systemObjectType = value;
		}
	}

	public string Section
	{
		get
		{
			return section;
		}
		set
		{
			section = value;
		}
	}

	public override string ToString()
	{
		// PrintMembers always returns true, so a space always comes before the closing brace.
		StringBuilder stringBuilder = new StringBuilder(ResourceLookup.GetString(-107609796));
		stringBuilder.Append(ResourceLookup.GetString(-107548139));
		if (this.PrintMembers(stringBuilder))
		{
			stringBuilder.Append(' ');
		}
		stringBuilder.Append('}');
		return stringBuilder.ToString();
	}

	public static bool operator !=(ItemIdentity left, ItemIdentity right)
	{
		return !(left == right);
	}

	public static bool operator ==(ItemIdentity left, ItemIdentity right)
	{
		// Two nulls are equal through ReferenceEquals. A null left side with a non-null right side
		// gives false without calling Equals.
		return ReferenceEquals(left, right) || (left is not null && left.Equals(right));
	}

	public override int GetHashCode()
	{
		// Starts from the type's hash, then for each field multiplies by -1521134295 and adds that
		// field's hash, wrapping on overflow. The fields and their order must match Equals.
		int hash = EqualityComparer<Type>.Default.GetHashCode(this.GetEqualityContract());
		hash = hash * -1521134295 + EqualityComparer<SystemObjectKind>.Default.GetHashCode(systemObjectType);
		hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(section);
		hash = hash * -1521134295 + EqualityComparer<FileInfoSnapshot>.Default.GetHashCode(fileInfo);
		return hash * -1521134295 + EqualityComparer<ItemCategory>.Default.GetHashCode(category);
	}

	public override bool Equals(object obj)
	{
		// Anything that is not an ItemIdentity becomes null here, and so compares unequal.
		return Equals(obj as ItemIdentity);
	}

	public bool Equals(ItemIdentity other)
	{
		// The contract is always typeof(ItemIdentity) and the class is sealed, so that check
		// passes for any non-null other. Section is compared ordinally and case-sensitively.
		return ReferenceEquals(this, other)
			|| (other is not null
				&& this.GetEqualityContract() == other.GetEqualityContract()
				&& EqualityComparer<SystemObjectKind>.Default.Equals(systemObjectType, other.systemObjectType)
				&& EqualityComparer<string>.Default.Equals(section, other.section)
				&& EqualityComparer<FileInfoSnapshot>.Default.Equals(fileInfo, other.fileInfo)
				&& EqualityComparer<ItemCategory>.Default.Equals(category, other.category));
	}

	private void SetFileInfo(FileInfoSnapshot value) => fileInfo = value;

	private void SetCategory(ItemCategory value) => category = value;

	private Type GetEqualityContract() => typeof(ItemIdentity);

	private bool PrintMembers(StringBuilder builder)
	{
		builder.Append("SystemObjectType = ").Append(systemObjectType).Append(", Section = ").Append(section).Append(", FileInfo = ").Append(fileInfo).Append(", Category = ").Append(category);
		return true;
	}
}
