using System.Text;
using App.Widgets;
using Microsoft.Win32;

namespace Mibetix.Common.Database.Entity;

/// <summary>
/// Represents a scanning result.
/// </summary>
public sealed record ScanDataEntity : BaseEntity
{
	/// <summary>
	/// Temporary data object used in conjunction with the scanning process.
	/// </summary>
	private int               scanRowId;
	private int               itemId;
	/// <summary>
	/// Every item starts selected, whichever constructor or factory creates it; only the copy
	/// constructor can carry over a different state.
	/// </summary>
	private bool              isChecked = true;
	private SystemObjectKind  systemObjectType;
	/// <summary>
	/// The text fields start empty rather than null, so a constructor that skips an empty argument
	/// still leaves an empty string behind.
	/// </summary>
	private string            name    = string.Empty;
	private string            message = string.Empty;
	private string            fullPath = string.Empty;
	private long              size;
	private RegistryHive      registryHive;
	private string            registryKey   = string.Empty;
	private string            registryValue = string.Empty;
	private RegistryValueKind registryValueKind;
	/// <summary>
	/// Unlike the other text fields this one starts as null. Of the constructors only the
	/// registry-value one assigns it, so directories, files, keys, custom and application items
	/// keep it null.
	/// </summary>
	private string            registryData = null;
	private RegistryView      registryView;

	/// <summary>
	/// Default constructor.
	/// </summary>
	public ScanDataEntity() { }

	/// <summary>
	/// If <see cref="SystemObjectKind.Directory"/> or <see cref="SystemObjectKind.File"/>
	/// was specified as the first parameter.
	/// </summary>
	private ScanDataEntity(int itemId, SystemObjectKind type, string fullPath, string? name = null, long? size = null)
	{
		ItemId           = itemId;
		SystemObjectType = type;

		// An empty name counts as absent, so the field keeps its empty default instead of being
		// overwritten with null or empty.
		if (string.IsNullOrEmpty(name) is false)
		{
			Name = name;
		}

		FullPath = fullPath;

		// Without a size the field stays 0, so a stored 0 means either that no size was supplied
		// or that the item really has zero bytes.
		if (size is not null)
		{
			Size = size.Value;
		}
	}

	/// <summary>
	/// If <see cref="SystemObjectKind.Custom"/> or <see cref="SystemObjectKind.Application"/>
	/// was specified as the first parameter.
	/// </summary>
	private ScanDataEntity(int itemId, SystemObjectKind type, string fullPath, string name, string message, long? size = null)
	{
		ItemId           = itemId;
		SystemObjectType = type;

		// Same rule as the directory and file constructor: a null or empty argument leaves the
		// default in place.
		if (string.IsNullOrEmpty(name) is false)
		{
			Name = name;
		}

		if (string.IsNullOrEmpty(message) is false)
		{
			Message = message;
		}

		// CreateCustom and CreateApplication pass their key argument here, so for these kinds
		// FullPath holds that key rather than a file system path.
		FullPath = fullPath;

		// The custom and application factories never pass a size, so through them Size stays 0.
		if (size is not null)
		{
			Size = size.Value;
		}
	}

	/// <summary>
	/// If <see cref="SystemObjectKind.RegistryKey"/>
	/// was specified as the first parameter.
	/// </summary>
	private ScanDataEntity(int itemId, SystemObjectKind type,
	                       RegistryHive registryHive, string registryKey, RegistryView registryView, string? name = null, string? message = null)
	{
		ItemId           = itemId;
		SystemObjectType = type;

		if (string.IsNullOrEmpty(name) is false)
		{
			Name = name;
		}

		if (string.IsNullOrEmpty(message) is false)
		{
			Message = message;
		}

		// Hive, key path and view together locate the key. FullPath, Size and the value fields
		// keep their defaults for registry keys.
		RegistryHive = registryHive;
		RegistryKey  = registryKey;
		RegistryView = registryView;
	}

	/// <summary>
	/// If <see cref="SystemObjectKind.RegistryValue"/>
	/// was specified as the first parameter.
	/// </summary>
	private ScanDataEntity(int itemId, SystemObjectKind type,
	                       RegistryHive      registryHive, string registryKey, string registryValue, RegistryValueKind registryValueKind, string registryData, RegistryView registryView,
	                       string?           name = null, string? message = null)
	{
		ItemId           = itemId;
		SystemObjectType = type;

		if (string.IsNullOrEmpty(name) is false)
		{
			Name = name;
		}

		if (string.IsNullOrEmpty(message) is false)
		{
			Message = message;
		}

		RegistryHive      = registryHive;
		RegistryKey       = registryKey;
		RegistryValue     = registryValue;
		RegistryValueKind = registryValueKind;
		// The data is stored as text. ToRegistryEntity rebuilds the typed object from it using
		// RegistryValueKind, so the two must describe the same value.
		RegistryData      = registryData;
		RegistryView      = registryView;
	}

	/// <summary>
	/// Copy constructor.
	/// </summary>
	private ScanDataEntity(ScanDataEntity original) : base(original)
	{
		// Record 'with' expressions go through this constructor. Any field added to the type must
		// also be copied here, or copies fall back to that field's initial value.
		this.scanRowId         = original.scanRowId;
		this.itemId            = original.itemId;
		this.isChecked         = original.isChecked;
		this.systemObjectType  = original.systemObjectType;
		this.name              = original.name;
		this.message           = original.message;
		this.fullPath          = original.fullPath;
		this.size              = original.size;
		this.registryHive      = original.registryHive;
		this.registryKey       = original.registryKey;
		this.registryValue     = original.registryValue;

		this.registryValueKind = original.registryValueKind;

		this.registryData = original.registryData;

		this.registryView = original.registryView;
	}

	/// <summary>
	/// Type used for equality checking.
	/// </summary>
	protected override Type EqualityContract => typeof(ScanDataEntity);

	/// <summary>
	/// Unique record identifier. 
	/// </summary>
	public int ScanRowId
	{
		get => scanRowId;
		set => scanRowId = value;
	}

	/// <summary>
	/// Reference recording of the scanned location.
	/// </summary>
	public int ItemId
	{
		get => itemId;
		set => itemId = value;
	}

	/// <summary>
	/// Whether the data is marked for deletion and restoration.
	/// </summary>
	public bool IsChecked
	{
		get => isChecked;
		set => isChecked = value;
	}

	/// <summary>
	/// System object type.
	/// </summary>
	public SystemObjectKind SystemObjectType
	{
		get => systemObjectType;
		set => systemObjectType = value;
	}

	#region Path or key or application

	/// <summary>
	/// Name of the directory or file.
	/// </summary>
	public string Name
	{
		get => name;
		set => name = value;
	}

	#endregion

	#region Data or key names

	/// <summary>
	/// Additional details about the scanned object.
	/// </summary>
	public string? Message
	{
		get => message;
		set => message = value;
	}

	/// <summary>
	/// Full path to the directory or file.
	/// </summary>
	public string FullPath
	{
		get => fullPath;
		set => fullPath = value;
	}

	/// <summary>
	/// The size of the file in bytes. Only available in case of scanning for a file.
	/// </summary>
	public long Size
	{
		get => size; 
		set => size = value;
	}

	#endregion

	#region Registry

	/// <summary>
	/// Base location of the registry key.
	/// </summary>
	public RegistryHive RegistryHive
	{
		get => registryHive;
		set => registryHive = value;
	}

	/// <summary>
	/// Registry key path.
	/// </summary>
	public string RegistryKey
	{
		get => registryKey;
		set => registryKey = value;
	}

	/// <summary>
	/// Name of the registry key.
	/// </summary>
	public string RegistryValue
	{
		get => registryValue;
		set => registryValue = value;
	}

	/// <summary>
	/// Registry data type.
	/// </summary>
	public RegistryValueKind RegistryValueKind
	{
		get => registryValueKind;
		set => registryValueKind = value;
	}

	/// <summary>
	/// Registry data.
	/// </summary>
	public string? RegistryData
	{
		get => registryData;
		set => registryData = value;
	}

	/// <summary>
	/// Registry key on the 32-bit or 64-bit system.
	/// </summary>
	public RegistryView RegistryView
	{
		get => registryView; 
		set => registryView = value;
	}

	#endregion

	#region Directory

	/// <summary>
	/// Factory method for completing the bare minimum mandatory properties for a directory scan.
	/// </summary>
	public static ScanDataEntity CreateDirectory(int itemId, string fullPath) =>
		new(itemId, SystemObjectKind.Directory, fullPath);

	/// <summary>
	/// Factory method for completing all conceivable mandatory properties for a directory scan.
	/// </summary>
	public static ScanDataEntity CreateDirectory(int itemId, string fullPath, string name) =>
		new(itemId, SystemObjectKind.Directory, fullPath, name);

	/// <summary>
	/// Factory method for completing the bare minimum mandatory properties for a directory scan.
	/// </summary>
	public static ScanDataEntity CreateDirectory(int itemId, string fullPath, long size) =>
		new(itemId, SystemObjectKind.Directory, fullPath, null, size);

	/// <summary>
	/// Factory method for completing all conceivable mandatory properties for a directory scan.
	/// </summary>
	public static ScanDataEntity CreateDirectory(int itemId, string fullPath, string name, long size) =>
		new(itemId, SystemObjectKind.Directory, fullPath, name, size);

	#endregion

	#region File

	/// <summary>
	/// Factory method for completing the bare minimum mandatory properties for a file scan.
	/// </summary>
	public static ScanDataEntity CreateFile(int itemId, string fullPath) =>
		new(itemId, SystemObjectKind.File, fullPath);

	/// <summary>
	/// Factory method for completing all conceivable mandatory properties for a file scan.
	/// </summary>
	public static ScanDataEntity CreateFile(int itemId, string fullPath, string name) =>
		new(itemId, SystemObjectKind.File, fullPath, name);

	/// <summary>
	/// Factory method for completing the bare minimum mandatory properties for a file scan.
	/// </summary>
	public static ScanDataEntity CreateFile(int itemId, string fullPath, long size) =>
		new(itemId, SystemObjectKind.File, fullPath, null, size);

	/// <summary>
	/// Factory method for completing all conceivable mandatory properties for a file scan.
	/// </summary>
	public static ScanDataEntity CreateFile(int itemId, string fullPath, string name, long size) =>
		new(itemId, SystemObjectKind.File, fullPath, name, size);

	#endregion

	#region Registry

	/// <summary>
	/// Factory method for completing the bare minimum mandatory properties for a registry key scan.
	/// </summary>
	public static ScanDataEntity CreateRegistryKey(int itemId, RegistryHive registryHive, string registryKey, RegistryView registryView) =>
		new(itemId, SystemObjectKind.RegistryKey, registryHive, registryKey, registryView);

	/// <summary>
	/// Factory method for completing all conceivable mandatory properties for a registry key scan.
	/// </summary>
	public static ScanDataEntity CreateRegistryKey(int itemId, RegistryHive registryHive, string registryKey, RegistryView registryView, string message) =>
		new(itemId, SystemObjectKind.RegistryKey, registryHive, registryKey, registryView, null, message);

	/// <summary>
	/// Factory method for completing all conceivable mandatory properties for a registry key scan.
	/// </summary>
	public static ScanDataEntity CreateRegistryKey(int itemId, RegistryHive registryHive, string registryKey, RegistryView registryView, string name, string message) =>
		new(itemId, SystemObjectKind.RegistryKey, registryHive, registryKey, registryView, name, message);

	/// <summary>
	/// Factory method for completing the bare minimum mandatory properties for a registry value scan.
	/// </summary>
	public static ScanDataEntity CreateRegistryValue(int itemId, RegistryHive registryHive, string registryKey,
	                                                 string registryValue, RegistryValueKind registryValueKind,
	                                                 string registryData, RegistryView registryView) =>
		new(itemId, SystemObjectKind.RegistryValue, registryHive, registryKey, registryValue, registryValueKind, registryData, registryView);

	/// <summary>
	/// Factory method for completing all conceivable mandatory properties for a registry value scan.
	/// </summary>
	public static ScanDataEntity CreateRegistryValue(int itemId, RegistryHive registryHive, string registryKey,
	                                                 string registryValue, RegistryValueKind registryValueKind,
	                                                 string registryData, RegistryView registryView, string message) =>
		new(itemId, SystemObjectKind.RegistryValue, registryHive, registryKey, registryValue, registryValueKind, registryData, registryView, null, message);

	/// <summary>
	/// Factory method for completing all conceivable mandatory properties for a registry value scan.
	/// </summary>
	public static ScanDataEntity CreateRegistryValue(int itemId, RegistryHive registryHive, string registryKey,
	                                                 string registryValue, RegistryValueKind registryValueKind,
	                                                 string registryData, RegistryView registryView, string name, string message) =>
		new(itemId, SystemObjectKind.RegistryValue, registryHive, registryKey, registryValue, registryValueKind, registryData, registryView, name, message);

	#endregion

	#region Others

	/// <summary>
	/// Factory method for completing all conceivable mandatory properties for a scan in <see cref="SystemObjectKind.Custom"/> mode.
	/// </summary>
	public static ScanDataEntity CreateCustom(int itemId, string key, string name, string message) =>
		new(itemId, SystemObjectKind.Custom, key, name, message);
	
	/// <summary>
	/// Factory method for completing all conceivable mandatory properties for a scan in <see cref="SystemObjectKind.Application"/> mode.
	/// </summary>
	public static ScanDataEntity CreateApplication(int itemId, string key, string name, string message) =>
		new(itemId, SystemObjectKind.Application, key, name, message);

	#endregion

	/// <summary>
	/// Returns a string representation of the object.
	/// </summary>
	public override string ToString()
	{
		// Produces the usual record layout, for example "ScanDataEntity { ScanRowId = 3, ItemId =
		// 7, ... }", with any base members placed before ScanRowId.
		var builder = new StringBuilder("ScanDataEntity");
		builder.Append(" { ");

		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}

		builder.Append('}');

		return builder.ToString();
	}

	/// <summary>
	/// Appends information about this instance to the string builder.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// Base members come first. The "; " separator is written only when the base reports that
		// it printed something.
		if (base.PrintMembers(builder))
		{
			builder.Append("; ");
		}

		builder.Append($"{nameof(ScanRowId)} = {ScanRowId}");
		builder.Append($", {nameof(ItemId)} = {ItemId}");
		builder.Append($", {nameof(IsChecked)} = {IsChecked}");
		builder.Append($", {nameof(SystemObjectType)} = {SystemObjectType}");
		builder.Append($", {nameof(Name)} = {Name}");
		builder.Append($", {nameof(Message)} = {Message}");
		builder.Append($", {nameof(FullPath)} = {FullPath}");
		builder.Append($", {nameof(Size)} = {Size}");
		builder.Append($", {nameof(RegistryHive)} = {RegistryHive}");
		builder.Append($", {nameof(RegistryKey)} = {RegistryKey}");
		builder.Append($", {nameof(RegistryValue)} = {RegistryValue}");
		builder.Append($", {nameof(RegistryValueKind)} = {RegistryValueKind}");
		// A null RegistryData prints as nothing after the equals sign.
		builder.Append($", {nameof(RegistryData)} = {RegistryData}");
		builder.Append($", {nameof(RegistryView)} = {RegistryView}");

		// Always true because this type always writes members, which makes ToString add the space
		// before the closing brace.
		return true;
	}
}
