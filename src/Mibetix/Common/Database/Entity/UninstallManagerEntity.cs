/*
 * Pairs a display name with a package family name as a BaseEntity record, built through Create or
 * through the parameterless constructor and setters.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Mibetix.Common.Database.Entity;

public sealed record UninstallManagerEntity : BaseEntity
{
	#region Attributes

	private string _name = string.Empty;
	private string _packageFamilyName = string.Empty;

	#endregion

	#region Constructors

	public UninstallManagerEntity() { }

	private UninstallManagerEntity(string name, string packageFamilyName)
	{
		Name = name;
		PackageFamilyName = packageFamilyName;
	}

	/// <summary>
	/// Copies both strings from the original for record cloning, so a with-expression alters only
	/// the members it names.
	/// </summary>
	private UninstallManagerEntity(UninstallManagerEntity original) : base(original)
	{
		_name = original._name;
		_packageFamilyName = original._packageFamilyName;
	}

	#endregion

	#region Properties

	protected override Type EqualityContract => typeof(UninstallManagerEntity);

	public string Name
	{
		get => _name;
		set => _name = value;
	}

	public string PackageFamilyName
	{
		get => _packageFamilyName;
		set => _packageFamilyName = value;
	}

	#endregion

	#region Methods

	public static UninstallManagerEntity Create(string name, string packageFamilyName)
	{
		return new UninstallManagerEntity(name, packageFamilyName);
	}

	public override string ToString()
	{
		var sb = new StringBuilder(StringLookup.Get(-1834246504));

		sb.Append(StringLookup.Get(-1834253357));

		if (PrintMembers(sb))
		{
			sb.Append(' ');
		}

		sb.Append('}');

		return sb.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// A separator follows the base members only when the base printed any. The name and then
		// the package family name are each written after their label string.
		if (base.PrintMembers(builder))
		{
			builder.Append(StringLookup.Get(-1834248719));
		}

		builder.Append(StringLookup.Get(-1834246523));
		builder.Append(Name);
		builder.Append(StringLookup.Get(-1834246473));
		builder.Append(PackageFamilyName);

		return true;
	}

	public override int GetHashCode()
	{
		// For example, with a base hash of 0, a name hash of 1 and a package family name hash of
		// 2, the value is (0 * -1521134295 + 1) * -1521134295 + 2 = -1521134293.
		return ((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_name)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(_packageFamilyName);
	}

	public bool Equals(UninstallManagerEntity? other)
	{
		// Both strings compare ordinally and case-sensitively, so names that differ only in letter
		// case make the entities unequal.
		return ((object)this == other || (base.Equals(other) && EqualityComparer<string>.Default.Equals(_name, other._name) && EqualityComparer<string>.Default.Equals(_packageFamilyName, other._packageFamilyName)));
	}

	#endregion
}
