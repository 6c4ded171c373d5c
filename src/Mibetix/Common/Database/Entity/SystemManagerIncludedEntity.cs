/*
 * Records one system manager entry: an action kind, a name, a description, a data string, a manual
 * flag and a creation timestamp. Four static factories each fix the action and pass the other four
 * values through the private constructor. The private copy constructor serves record cloning and
 * keeps the original timestamp. Equality and hashing cover the base record plus all six fields,
 * the timestamp included.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Mibetix.Common.Database.Entity;

public sealed record SystemManagerIncludedEntity : BaseEntity
{
	#region Attributes

	/// <summary>
	/// Set from the local clock at construction and part of equality, so entries built at different
	/// moments from the same arguments compare unequal unless CreationDate is reset.
	/// </summary>
	private DateTime _creationDate = DateTime.Now;
	/// <summary>
	/// Left at the enum's zero value in a parameterless instance. Each factory sets it explicitly.
	/// </summary>
	private SystemManagerAction _systemManagerType;
	private string _name = string.Empty;
	private string _description = string.Empty;
	private string _data = string.Empty;
	/// <summary>
	/// Stays false in a parameterless instance. The factories take it from the caller.
	/// </summary>
	private bool _isManual;

	#endregion

	#region Constructors

	public SystemManagerIncludedEntity() { }

	private SystemManagerIncludedEntity(SystemManagerAction systemManagerType, string name, string description, string data, bool isManual)
	{
		SystemManagerType = systemManagerType;
		Name = name;
		Description = description;
		Data = data;
		IsManual = isManual;
	}

	/// <summary>
	/// Copies the timestamp too, so a clone made by a with-expression keeps the source's creation
	/// time.
	/// </summary>
	private SystemManagerIncludedEntity(SystemManagerIncludedEntity original) : base(original)
	{
		_creationDate = original._creationDate;
		_systemManagerType = original._systemManagerType;
		_name = original._name;
		_description = original._description;
		_data = original._data;
		_isManual = original._isManual;
	}

	#endregion

	#region Properties

	protected override Type EqualityContract => typeof(SystemManagerIncludedEntity);

	public DateTime CreationDate
	{
		get => _creationDate;
		set => _creationDate = value;
	}

	public SystemManagerAction SystemManagerType
	{
		get => _systemManagerType;
		set => _systemManagerType = value;
	}

	public string Name
	{
		get => _name;
		set => _name = value;
	}

	public string Description
	{
		get => _description;
		set => _description = value;
	}

	public string Data
	{
		get => _data;
		set => _data = value;
	}

	public bool IsManual
	{
		get => _isManual;
		set => _isManual = value;
	}

	#endregion

	#region Methods

	/// <summary>
	/// The four factories differ only in the action they store. The other arguments go into the
	/// entity unchanged, and no check is made for null or empty strings.
	/// </summary>
	public static SystemManagerIncludedEntity CreateInstall(string name, string description, string data, bool isManual)
	{
		return new SystemManagerIncludedEntity(SystemManagerAction.Install, name, description, data, isManual);
	}

	public static SystemManagerIncludedEntity CreateUninstall(string name, string description, string data, bool isManual)
	{
		return new SystemManagerIncludedEntity(SystemManagerAction.Uninstall, name, description, data, isManual);
	}

	public static SystemManagerIncludedEntity CreateStartup(string name, string description, string data, bool isManual)
	{
		return new SystemManagerIncludedEntity(SystemManagerAction.Optimize, name, description, data, isManual);
	}

	public static SystemManagerIncludedEntity CreateConfigure(string name, string description, string data, bool isManual)
	{
		return new SystemManagerIncludedEntity(SystemManagerAction.Configure, name, description, data, isManual);
	}

	public override string ToString()
	{
		var sb = new StringBuilder(StringLookup.Get(-1834246382));

		sb.Append(StringLookup.Get(-1834253357));

		// PrintMembers always returns true here, so the trailing space is always written.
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

		// CreationDate is formatted with DateTime.ToString, so this part of the text follows the
		// current culture.
		builder.Append(StringLookup.Get(-1834248150));
		builder.Append(CreationDate.ToString());
		builder.Append(StringLookup.Get(-1834246352));
		builder.Append(SystemManagerType.ToString());
		builder.Append(StringLookup.Get(-1834247839));
		builder.Append(Name);
		builder.Append(StringLookup.Get(-1834246435));
		builder.Append(Description);
		builder.Append(StringLookup.Get(-1834246460));
		builder.Append(Data);
		builder.Append(StringLookup.Get(-1834246412));
		builder.Append(IsManual.ToString());

		return true;
	}

	public override int GetHashCode()
	{
		// The base hash comes first, then creation date, action, name, description, data and
		// manual flag. Each step multiplies the running value by the constant before adding the
		// next hash.
		return (((((base.GetHashCode() * -1521134295 + EqualityComparer<DateTime>.Default.GetHashCode(_creationDate)) * -1521134295 + EqualityComparer<SystemManagerAction>.Default.GetHashCode(_systemManagerType)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_name)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_description)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_data)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_isManual);
	}

	public bool Equals(SystemManagerIncludedEntity? other)
	{
		// Compares the same six fields that GetHashCode folds in, after base.Equals, so equal
		// entries always produce equal hashes.
		return ((object)this == other || (base.Equals(other) && EqualityComparer<DateTime>.Default.Equals(_creationDate, other._creationDate) && EqualityComparer<SystemManagerAction>.Default.Equals(_systemManagerType, other._systemManagerType) && EqualityComparer<string>.Default.Equals(_name, other._name) && EqualityComparer<string>.Default.Equals(_description, other._description) && EqualityComparer<string>.Default.Equals(_data, other._data) && EqualityComparer<bool>.Default.Equals(_isManual, other._isManual)));
	}

	#endregion
}
