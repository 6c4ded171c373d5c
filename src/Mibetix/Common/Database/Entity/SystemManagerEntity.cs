/*
 * Describes one registry value setting: where it lives (hive, key path, value name, value kind),
 * the data it holds by default and when modified, how it is compared, and translation keys for its
 * section and name, plus an operating system string and four flags. CreateRegistryValue is the
 * factory route and always stores RegistryValue as the object kind, while the parameterless
 * constructor with setters is the other route. The private copy constructor supports record
 * cloning, and Equals, GetHashCode and PrintMembers each walk the base members and then all
 * sixteen fields in declaration order, so a new field must be added to all four places.
 */
using System;
using System.Collections.Generic;
using System.Text;
using App.Widgets;
using Microsoft.Win32;

namespace Mibetix.Common.Database.Entity;

public sealed record SystemManagerEntity : BaseEntity
{
	#region Attributes

	/// <summary>
	/// Included in equality and hashing, so two entities with identical registry details but
	/// different Id values are unequal.
	/// </summary>
	private int _id;
	private string _sectionTranslationKey = string.Empty;
	private string _operatingSystem = string.Empty;
	private string _nameTranslationKey = string.Empty;
	private SystemObjectKind _systemObjectType = SystemObjectKind.RegistryValue;
	/// <summary>
	/// A parameterless instance points at the current-user hive with a string value kind until the
	/// setters say otherwise.
	/// </summary>
	private RegistryHive _registryHive = RegistryHive.CurrentUser;
	private string _registryKey = string.Empty;
	private string _registryValue = string.Empty;
	private RegistryValueKind _registryValueKind = RegistryValueKind.String;
	private string _registryDefaultData = string.Empty;
	private string _registryModifyData = string.Empty;
	/// <summary>
	/// Left at the enum's zero value in a parameterless instance. Only CreateRegistryValue or the
	/// setter changes it.
	/// </summary>
	private ComparisonKind _comparisonOperator;
	private bool _isAnyData;
	private bool _isUcpdEnabled;
	/// <summary>
	/// Both this flag and IsRecommended start true, unlike IsAnyData and IsUcpdEnabled, which start
	/// false.
	/// </summary>
	private bool _isDefaultEnabled = true;
	private bool _isRecommended = true;

	#endregion

	#region Constructors

	public SystemManagerEntity() { }

	/// <summary>
	/// Assigns through the properties, whose setters do no checks. A null string therefore passes
	/// through unchanged, appends nothing in ToString and hashes to 0 in GetHashCode.
	/// </summary>
	private SystemManagerEntity(int id, string sectionTranslationKey, string operatingSystem, string nameTranslationKey, SystemObjectKind systemObjectType, RegistryHive registryHive, string registryKey, string registryValue, RegistryValueKind registryValueKind, string registryDefaultData, string registryModifyData, ComparisonKind comparisonOperator, bool isAnyData, bool isUcpdEnabled, bool isDefaultEnabled, bool isRecommended)
	{
		Id = id;
		SectionTranslationKey = sectionTranslationKey;
		OperatingSystem = operatingSystem;
		NameTranslationKey = nameTranslationKey;
		SystemObjectType = systemObjectType;
		RegistryHive = registryHive;
		RegistryKey = registryKey;
		RegistryValue = registryValue;
		RegistryValueKind = registryValueKind;
		RegistryDefaultData = registryDefaultData;
		RegistryModifyData = registryModifyData;
		ComparisonOperator = comparisonOperator;
		IsAnyData = isAnyData;
		IsUcpdEnabled = isUcpdEnabled;
		IsDefaultEnabled = isDefaultEnabled;
		IsRecommended = isRecommended;
	}

	/// <summary>
	/// Copies all sixteen fields from the original, so a with-expression changes only the members
	/// named in it.
	/// </summary>
	private SystemManagerEntity(SystemManagerEntity original) : base(original)
	{
		_id = original._id;
		_sectionTranslationKey = original._sectionTranslationKey;
		_operatingSystem = original._operatingSystem;
		_nameTranslationKey = original._nameTranslationKey;
		_systemObjectType = original._systemObjectType;
		_registryHive = original._registryHive;
		_registryKey = original._registryKey;
		_registryValue = original._registryValue;
		_registryValueKind = original._registryValueKind;
		_registryDefaultData = original._registryDefaultData;
		_registryModifyData = original._registryModifyData;
		_comparisonOperator = original._comparisonOperator;
		_isAnyData = original._isAnyData;
		_isUcpdEnabled = original._isUcpdEnabled;
		_isDefaultEnabled = original._isDefaultEnabled;
		_isRecommended = original._isRecommended;
	}

	#endregion

	#region Properties

	protected override Type EqualityContract => typeof(SystemManagerEntity);

	public int Id
	{
		get => _id;
		set => _id = value;
	}

	public string SectionTranslationKey
	{
		get => _sectionTranslationKey;
		set => _sectionTranslationKey = value;
	}

	public string OperatingSystem
	{
		get => _operatingSystem;
		set => _operatingSystem = value;
	}

	public string NameTranslationKey
	{
		get => _nameTranslationKey;
		set => _nameTranslationKey = value;
	}

	public SystemObjectKind SystemObjectType
	{
		get => _systemObjectType;
		set => _systemObjectType = value;
	}

	public RegistryHive RegistryHive
	{
		get => _registryHive;
		set => _registryHive = value;
	}

	public string RegistryKey
	{
		get => _registryKey;
		set => _registryKey = value;
	}

	public string RegistryValue
	{
		get => _registryValue;
		set => _registryValue = value;
	}

	public RegistryValueKind RegistryValueKind
	{
		get => _registryValueKind;
		set => _registryValueKind = value;
	}

	public string RegistryDefaultData
	{
		get => _registryDefaultData;
		set => _registryDefaultData = value;
	}

	public string RegistryModifyData
	{
		get => _registryModifyData;
		set => _registryModifyData = value;
	}

	public ComparisonKind ComparisonOperator
	{
		get => _comparisonOperator;
		set => _comparisonOperator = value;
	}

	public bool IsAnyData
	{
		get => _isAnyData;
		set => _isAnyData = value;
	}

	public bool IsUcpdEnabled
	{
		get => _isUcpdEnabled;
		set => _isUcpdEnabled = value;
	}

	public bool IsDefaultEnabled
	{
		get => _isDefaultEnabled;
		set => _isDefaultEnabled = value;
	}

	public bool IsRecommended
	{
		get => _isRecommended;
		set => _isRecommended = value;
	}

	#endregion

	#region Methods

	/// <summary>
	/// Takes every member except SystemObjectType, which is fixed to RegistryValue, so this factory
	/// cannot build an entity of another object kind.
	/// </summary>
	public static SystemManagerEntity CreateRegistryValue(int id, string sectionTranslationKey, string operatingSystem, string nameTranslationKey, RegistryHive registryHive, string registryKey, string registryValue, RegistryValueKind registryValueKind, string registryDefaultData, string registryModifyData, ComparisonKind comparisonOperator, bool isAnyData, bool isUcpdEnabled, bool isDefaultEnabled, bool isRecommended)
	{
		return new SystemManagerEntity(id, sectionTranslationKey, operatingSystem, nameTranslationKey, SystemObjectKind.RegistryValue, registryHive, registryKey, registryValue, registryValueKind, registryDefaultData, registryModifyData, comparisonOperator, isAnyData, isUcpdEnabled, isDefaultEnabled, isRecommended);
	}

	public override string ToString()
	{
		var sb = new StringBuilder(StringLookup.Get(-1834247092));

		sb.Append(StringLookup.Get(-1834253357));

		// PrintMembers always returns true here, so a space always precedes the closing brace.
		if (PrintMembers(sb))
		{
			sb.Append(' ');
		}

		sb.Append('}');

		return sb.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// The separator is written only when the base record printed something, so no separator
		// comes before the first field when the base printed nothing.
		if (base.PrintMembers(builder))
		{
			builder.Append(StringLookup.Get(-1834248719));
		}

		// Each field is written as a lookup string followed by its value. Enums and booleans go
		// through ToString, which yields member names such as CurrentUser and the words True or
		// False.
		builder.Append(StringLookup.Get(-1834247870));
		builder.Append(Id.ToString());
		builder.Append(StringLookup.Get(-1834247062));
		builder.Append(SectionTranslationKey);
		builder.Append(StringLookup.Get(-1834247157));
		builder.Append(OperatingSystem);
		builder.Append(StringLookup.Get(-1834247114));
		builder.Append(NameTranslationKey);
		builder.Append(StringLookup.Get(-1834248490));
		builder.Append(SystemObjectType.ToString());
		builder.Append(StringLookup.Get(-1834248555));
		builder.Append(RegistryHive.ToString());
		builder.Append(StringLookup.Get(-1834248515));
		builder.Append(RegistryKey);
		builder.Append(StringLookup.Get(-1834248540));
		builder.Append(RegistryValue);
		builder.Append(StringLookup.Get(-1834248627));
		builder.Append(RegistryValueKind.ToString());
		builder.Append(StringLookup.Get(-1834246192));
		builder.Append(RegistryDefaultData);
		builder.Append(StringLookup.Get(-1834246157));
		builder.Append(RegistryModifyData);
		builder.Append(StringLookup.Get(-1834246243));
		builder.Append(ComparisonOperator.ToString());
		builder.Append(StringLookup.Get(-1834246209));
		builder.Append(IsAnyData.ToString());
		builder.Append(StringLookup.Get(-1834246240));
		builder.Append(IsUcpdEnabled.ToString());
		builder.Append(StringLookup.Get(-1834246327));
		builder.Append(IsDefaultEnabled.ToString());
		builder.Append(StringLookup.Get(-1834246283));
		builder.Append(IsRecommended.ToString());

		return true;
	}

	public override int GetHashCode()
	{
		// Starts from the base hash and, for each of the sixteen fields in declaration order,
		// multiplies by the constant and adds that field's hash. The order matters: swapping two
		// field hashes changes the result. An int hashes to itself, so an Id of 3 adds 3 at its
		// step before the next multiplication.
		return (((((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<int>.Default.GetHashCode(_id)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_sectionTranslationKey)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_operatingSystem)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_nameTranslationKey)) * -1521134295 + EqualityComparer<SystemObjectKind>.Default.GetHashCode(_systemObjectType)) * -1521134295 + EqualityComparer<RegistryHive>.Default.GetHashCode(_registryHive)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_registryKey)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_registryValue)) * -1521134295 + EqualityComparer<RegistryValueKind>.Default.GetHashCode(_registryValueKind)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_registryDefaultData)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_registryModifyData)) * -1521134295 + EqualityComparer<ComparisonKind>.Default.GetHashCode(_comparisonOperator)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_isAnyData)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_isUcpdEnabled)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_isDefaultEnabled)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_isRecommended);
	}

	public bool Equals(SystemManagerEntity? other)
	{
		// Reference equality is tested first. Otherwise the field comparisons run only after
		// base.Equals(other) returns true, so the null and type checks rest on the base record.
		// String fields compare ordinally and case-sensitively, so registry keys differing only in
		// letter case make the entities unequal.
		return ((object)this == other || (base.Equals(other) && EqualityComparer<int>.Default.Equals(_id, other._id) && EqualityComparer<string>.Default.Equals(_sectionTranslationKey, other._sectionTranslationKey) && EqualityComparer<string>.Default.Equals(_operatingSystem, other._operatingSystem) && EqualityComparer<string>.Default.Equals(_nameTranslationKey, other._nameTranslationKey) && EqualityComparer<SystemObjectKind>.Default.Equals(_systemObjectType, other._systemObjectType) && EqualityComparer<RegistryHive>.Default.Equals(_registryHive, other._registryHive) && EqualityComparer<string>.Default.Equals(_registryKey, other._registryKey) && EqualityComparer<string>.Default.Equals(_registryValue, other._registryValue) && EqualityComparer<RegistryValueKind>.Default.Equals(_registryValueKind, other._registryValueKind) && EqualityComparer<string>.Default.Equals(_registryDefaultData, other._registryDefaultData) && EqualityComparer<string>.Default.Equals(_registryModifyData, other._registryModifyData) && EqualityComparer<ComparisonKind>.Default.Equals(_comparisonOperator, other._comparisonOperator) && EqualityComparer<bool>.Default.Equals(_isAnyData, other._isAnyData) && EqualityComparer<bool>.Default.Equals(_isUcpdEnabled, other._isUcpdEnabled) && EqualityComparer<bool>.Default.Equals(_isDefaultEnabled, other._isDefaultEnabled) && EqualityComparer<bool>.Default.Equals(_isRecommended, other._isRecommended)));
	}

	#endregion
}
