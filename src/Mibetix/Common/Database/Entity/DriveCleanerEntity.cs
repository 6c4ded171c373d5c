/*
 * Holds one cleanup rule as a mutable record. A rule is a directory, file, registry key, registry
 * value or custom operation, together with display data such as name, section and a warning flag.
 * Static factories pick the SystemObjectKind and call a chain of private constructors. Each
 * constructor runs a shorter one before setting its own extra fields, so any field a factory does
 * not pass keeps its initial value. Equality, hashing and text output all walk the same nineteen
 * fields in declaration order after the base record's part, and a copy constructor duplicates them
 * for with-expressions.
 */
namespace Mibetix.Common.Database.Entity;

using System.Collections.Generic;
using System.Text;
using App.Widgets;
using Microsoft.Win32;

/// <summary>
/// Every property has a public setter, so an instance can change after it is created. Because
/// Equals and GetHashCode read the current field values, changing a field while the instance is in
/// a hash set or used as a dictionary key moves it to a different bucket.
/// </summary>
public sealed record DriveCleanerEntity : BaseEntity
{
    /// <summary>
    /// The file name of a folder rule that takes every file.
    /// </summary>
    public const string ALL_FILES = "*";

    private int _id;
    private bool _isAvailable;
    private string _name = string.Empty;
    private bool _isTranslatableName;
    private string _pathStyle = string.Empty;
    private string _section = string.Empty;
    private bool _hasWarning;
    /// <summary>
    /// Starts true, so an instance made with the parameterless constructor is checked; every
    /// factory overwrites it with its isChecked argument.
    /// </summary>
    private bool _isChecked = true;
    private CleanerKind _scanType;
    private CleanupAction _type;
    private SystemObjectKind _systemObjectType;
    private string _fullPath = string.Empty;
    private string _fileName = string.Empty;
    private bool _isRecursive;
    private bool _isDeleteDirectory;
    private string _operation = string.Empty;
    /// <summary>
    /// Defaults to CurrentUser, and the directory, file and custom factories leave it so; equality
    /// between two non-registry rules therefore still compares this default.
    /// </summary>
    private RegistryHive _registryHive = RegistryHive.CurrentUser;
    private string _registryKey = string.Empty;
    private string _registryValue = string.Empty;

    /// <summary>
    /// Leaves every field at its initializer: empty strings, IsChecked true, RegistryHive
    /// CurrentUser, Id 0 and enums at their zero value.
    /// </summary>
    public DriveCleanerEntity()
    {
    }

    /// <summary>
    /// Root of the private constructor chain; it sets the nine fields shared by every rule kind
    /// through the property setters. Longer constructors call it first, so their own assignments
    /// come after these.
    /// </summary>
    private DriveCleanerEntity(
        int id,
        string name,
        bool isTranslatableName,
        string pathStyle,
        string section,
        bool hasWarning,
        bool isChecked,
        CleanerKind scanType,
        CleanupAction type)
    {
        Id = id;
        Name = name;
        IsTranslatableName = isTranslatableName;
        PathStyle = pathStyle;
        Section = section;
        HasWarning = hasWarning;
        IsChecked = isChecked;
        ScanType = scanType;
        Type = type;
    }

    /// <summary>
    /// Adds the object kind and path and is used for file rules and plain directory rules.
    /// FileName, Operation and the registry fields keep their initial values.
    /// </summary>
    private DriveCleanerEntity(
        int id,
        string name,
        bool isTranslatableName,
        string pathStyle,
        string section,
        bool hasWarning,
        bool isChecked,
        CleanerKind scanType,
        CleanupAction type,
        SystemObjectKind systemObjectType,
        string fullPath) : this(id, name, isTranslatableName, pathStyle, section, hasWarning, isChecked, scanType, type)
    {
        SystemObjectType = systemObjectType;
        FullPath = fullPath;
    }

    /// <summary>
    /// Full directory form: runs the path constructor, then sets the file name pattern, recursion,
    /// directory deletion and operation. CreateCustom also uses it, passing an empty path and file
    /// name.
    /// </summary>
    private DriveCleanerEntity(
        int id,
        string name,
        bool isTranslatableName,
        string pathStyle,
        string section,
        bool hasWarning,
        bool isChecked,
        CleanerKind scanType,
        CleanupAction type,
        SystemObjectKind systemObjectType,
        string fullPath,
        string fileName,
        bool isRecursive,
        bool isDeleteDirectory,
        string operation) : this(id, name, isTranslatableName, pathStyle, section, hasWarning, isChecked, scanType, type, systemObjectType, fullPath)
    {
        FileName = fileName;
        IsRecursive = isRecursive;
        IsDeleteDirectory = isDeleteDirectory;
        Operation = operation;
    }


    /// <summary>
    /// Registry branch: chains to the nine-field root rather than the path constructor, so FullPath
    /// stays empty and the kind is set here instead.
    /// </summary>
    private DriveCleanerEntity(
        int id,
        string name,
        bool isTranslatableName,
        string pathStyle,
        string section,
        bool hasWarning,
        bool isChecked,
        CleanerKind scanType,
        CleanupAction type,
        SystemObjectKind systemObjectType,
        RegistryHive registryHive,
        string registryKey) : this(id, name, isTranslatableName, pathStyle, section, hasWarning, isChecked, scanType, type)
    {
        SystemObjectType = systemObjectType;
        RegistryHive = registryHive;
        RegistryKey = registryKey;
    }

    /// <summary>
    /// Runs the key constructor and then adds the value name, so a value rule always carries its
    /// hive and key as well.
    /// </summary>
    private DriveCleanerEntity(
        int id,
        string name,
        bool isTranslatableName,
        string pathStyle,
        string section,
        bool hasWarning,
        bool isChecked,
        CleanerKind scanType,
        CleanupAction type,
        SystemObjectKind systemObjectType,
        RegistryHive registryHive,
        string registryKey,
        string registryValue) : this(id, name, isTranslatableName, pathStyle, section, hasWarning, isChecked, scanType, type, systemObjectType, registryHive, registryKey)
    {
        RegistryValue = registryValue;
    }

    /// <summary>
    /// Copies every field of this type directly and hands the original to the base copy constructor
    /// for the inherited state; a with-expression runs this and then applies its changes. Any field
    /// added to this type must also be copied here, or copies will lose it.
    /// </summary>
    private DriveCleanerEntity(DriveCleanerEntity original)
        : base(original)
    {
        _id = original._id;
        _isAvailable = original._isAvailable;
        _name = original._name;
        _isTranslatableName = original._isTranslatableName;
        _pathStyle = original._pathStyle;
        _section = original._section;
        _hasWarning = original._hasWarning;
        _isChecked = original._isChecked;
        _scanType = original._scanType;
        _type = original._type;
        _systemObjectType = original._systemObjectType;
        _fullPath = original._fullPath;
        _fileName = original._fileName;
        _isRecursive = original._isRecursive;
        _isDeleteDirectory = original._isDeleteDirectory;
        _operation = original._operation;
        _registryHive = original._registryHive;
        _registryKey = original._registryKey;
        _registryValue = original._registryValue;
    }

    /// <summary>
    /// Reports this type as the equality contract that record equality compares, so an instance of
    /// a different record type never equals this one.
    /// </summary>
    protected override System.Type EqualityContract => typeof(DriveCleanerEntity);

    public int Id { get => _id; set => _id = value; }

    public bool IsAvailable { get => _isAvailable; set => _isAvailable = value; }

    public string Name { get => _name; set => _name = value; }

    public bool IsTranslatableName { get => _isTranslatableName; set => _isTranslatableName = value; }

    public string PathStyle { get => _pathStyle; set => _pathStyle = value; }

    public string Section { get => _section; set => _section = value; }

    public bool HasWarning { get => _hasWarning; set => _hasWarning = value; }

    public bool IsChecked { get => _isChecked; set => _isChecked = value; }

    public CleanerKind ScanType { get => _scanType; set => _scanType = value; }

    public CleanupAction Type { get => _type; set => _type = value; }

    public SystemObjectKind SystemObjectType { get => _systemObjectType; set => _systemObjectType = value; }

    public string FullPath { get => _fullPath; set => _fullPath = value; }

    public string FileName { get => _fileName; set => _fileName = value; }

    public bool IsRecursive { get => _isRecursive; set => _isRecursive = value; }

    public bool IsDeleteDirectory { get => _isDeleteDirectory; set => _isDeleteDirectory = value; }

    public string Operation { get => _operation; set => _operation = value; }

    public RegistryHive RegistryHive { get => _registryHive; set => _registryHive = value; }

    public string RegistryKey { get => _registryKey; set => _registryKey = value; }

    public string RegistryValue { get => _registryValue; set => _registryValue = value; }

    /// <summary>
    /// Directory rule without a file filter: FileName and Operation stay empty, and IsRecursive and
    /// IsDeleteDirectory stay false.
    /// </summary>
    public static DriveCleanerEntity CreateDirectory(
        int id,
        string name,
        bool isTranslatableName,
        string pathStyle,
        string section,
        bool hasWarning,
        bool isChecked,
        CleanerKind scanType,
        CleanupAction type,
        string fullPath)
    {
        return new DriveCleanerEntity(id, name, isTranslatableName, pathStyle, section, hasWarning, isChecked, scanType, type, SystemObjectKind.Directory, fullPath);
    }

    /// <summary>
    /// Directory rule with a file name pattern such as ALL_FILES, flags for recursion and directory
    /// deletion, and an operation string.
    /// </summary>
    public static DriveCleanerEntity CreateDirectory(
        int id,
        string name,
        bool isTranslatableName,
        string pathStyle,
        string section,
        bool hasWarning,
        bool isChecked,
        CleanerKind scanType,
        CleanupAction type,
        string fullPath,
        string fileName,
        bool isRecursive,
        bool isDeleteDirectory,
        string operation)
    {
        return new DriveCleanerEntity(id, name, isTranslatableName, pathStyle, section, hasWarning, isChecked, scanType, type, SystemObjectKind.Directory, fullPath, fileName, isRecursive, isDeleteDirectory, operation);
    }

    /// <summary>
    /// File rule: beyond the shared fields only FullPath is set, and FileName is left empty.
    /// </summary>
    public static DriveCleanerEntity CreateFile(
        int id,
        string name,
        bool isTranslatableName,
        string pathStyle,
        string section,
        bool hasWarning,
        bool isChecked,
        CleanerKind scanType,
        CleanupAction type,
        string fullPath)
    {
        return new DriveCleanerEntity(id, name, isTranslatableName, pathStyle, section, hasWarning, isChecked, scanType, type, SystemObjectKind.File, fullPath);
    }

    /// <summary>
    /// Registry key rule; apart from its kind, it differs from CreateRegistryValue only in leaving
    /// RegistryValue empty.
    /// </summary>
    public static DriveCleanerEntity CreateRegistryKey(
        int id,
        string name,
        bool isTranslatableName,
        string pathStyle,
        string section,
        bool hasWarning,
        bool isChecked,
        CleanerKind scanType,
        CleanupAction type,
        RegistryHive registryHive,
        string registryKey)
    {
        return new DriveCleanerEntity(id, name, isTranslatableName, pathStyle, section, hasWarning, isChecked, scanType, type, SystemObjectKind.RegistryKey, registryHive, registryKey);
    }

    public static DriveCleanerEntity CreateRegistryValue(
        int id,
        string name,
        bool isTranslatableName,
        string pathStyle,
        string section,
        bool hasWarning,
        bool isChecked,
        CleanerKind scanType,
        CleanupAction type,
        RegistryHive registryHive,
        string registryKey,
        string registryValue)
    {
        return new DriveCleanerEntity(id, name, isTranslatableName, pathStyle, section, hasWarning, isChecked, scanType, type, SystemObjectKind.RegistryValue, registryHive, registryKey, registryValue);
    }

    /// <summary>
    /// Custom rule identified only by its operation string; the path and file name are passed as
    /// empty and both flags as false.
    /// </summary>
    public static DriveCleanerEntity CreateCustom(
        int id,
        string name,
        bool isTranslatableName,
        string pathStyle,
        string section,
        bool hasWarning,
        bool isChecked,
        CleanerKind scanType,
        CleanupAction type,
        string operation)
    {
        return new DriveCleanerEntity(id, name, isTranslatableName, pathStyle, section, hasWarning, isChecked, scanType, type, SystemObjectKind.Custom, string.Empty, string.Empty, false, false, operation);
    }

    /// <summary>
    /// Builds the text from a looked-up prefix, a second looked-up piece, the member list and a
    /// closing brace. PrintMembers here always returns true, so a space always comes before the
    /// brace.
    /// </summary>
    public override string ToString()
    {
        StringBuilder stringBuilder = new StringBuilder(StringLookup.Get(-1834247771));
        stringBuilder.Append(StringLookup.Get(-1834253357));
        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }

        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Lets the base record write its members first, and inserts a separator string before this
    /// type's list when the base reports it wrote any. Each field is written as a looked-up label
    /// followed by its value, in declaration order, and the method always returns true.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(StringLookup.Get(-1834248719));
        }

        builder.Append(StringLookup.Get(-1834247870));
        builder.Append(Id);
        builder.Append(StringLookup.Get(-1834247810));
        builder.Append(IsAvailable);
        builder.Append(StringLookup.Get(-1834247839));
        builder.Append(Name);
        builder.Append(StringLookup.Get(-1834247919));
        builder.Append(IsTranslatableName);
        builder.Append(StringLookup.Get(-1834247885));
        builder.Append(PathStyle);
        builder.Append(StringLookup.Get(-1834247900));
        builder.Append(Section);
        builder.Append(StringLookup.Get(-1834247989));
        builder.Append(HasWarning);
        builder.Append(StringLookup.Get(-1834247939));
        builder.Append(IsChecked);
        builder.Append(StringLookup.Get(-1834247962));
        builder.Append(ScanType);
        builder.Append(StringLookup.Get(-1834248054));
        builder.Append(Type);
        builder.Append(StringLookup.Get(-1834248490));
        builder.Append(SystemObjectType);
        builder.Append(StringLookup.Get(-1834248462));
        builder.Append(FullPath);
        builder.Append(StringLookup.Get(-1834248006));
        builder.Append(FileName);
        builder.Append(StringLookup.Get(-1834248018));
        builder.Append(IsRecursive);
        builder.Append(StringLookup.Get(-1834248111));
        builder.Append(IsDeleteDirectory);
        builder.Append(StringLookup.Get(-1834248078));
        builder.Append(Operation);
        builder.Append(StringLookup.Get(-1834248555));
        builder.Append(RegistryHive);
        builder.Append(StringLookup.Get(-1834248515));
        builder.Append(RegistryKey);
        builder.Append(StringLookup.Get(-1834248540));
        builder.Append(RegistryValue);
        return true;
    }

    /// <summary>
    /// Starts from the base hash. For each of the nineteen fields in declaration order, it
    /// multiplies the running value by -1521134295 and adds that field's hash, and the int
    /// arithmetic wraps on overflow in an unchecked context. The order matters: swapping two fields
    /// changes the result.
    /// </summary>
    public override int GetHashCode()
    {
        return ((((((((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<int>.Default.GetHashCode(_id)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_isAvailable)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_name)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_isTranslatableName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_pathStyle)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_section)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_hasWarning)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_isChecked)) * -1521134295 + EqualityComparer<CleanerKind>.Default.GetHashCode(_scanType)) * -1521134295 + EqualityComparer<CleanupAction>.Default.GetHashCode(_type)) * -1521134295 + EqualityComparer<SystemObjectKind>.Default.GetHashCode(_systemObjectType)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_fullPath)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_fileName)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_isRecursive)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_isDeleteDirectory)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_operation)) * -1521134295 + EqualityComparer<RegistryHive>.Default.GetHashCode(_registryHive)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_registryKey)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_registryValue);
    }

    /// <summary>
    /// Returns true at once for the same reference. Otherwise the base comparison must hold, and
    /// then each field is compared with its default comparer, stopping at the first mismatch.
    /// Strings compare by ordinal value, and IsAvailable and IsChecked take part, so two rules for
    /// the same path that differ only in those flags are not equal.
    /// </summary>
    public bool Equals(DriveCleanerEntity? other)
    {
        return (object)this == other || (base.Equals(other) && EqualityComparer<int>.Default.Equals(_id, other._id) && EqualityComparer<bool>.Default.Equals(_isAvailable, other._isAvailable) && EqualityComparer<string>.Default.Equals(_name, other._name) && EqualityComparer<bool>.Default.Equals(_isTranslatableName, other._isTranslatableName) && EqualityComparer<string>.Default.Equals(_pathStyle, other._pathStyle) && EqualityComparer<string>.Default.Equals(_section, other._section) && EqualityComparer<bool>.Default.Equals(_hasWarning, other._hasWarning) && EqualityComparer<bool>.Default.Equals(_isChecked, other._isChecked) && EqualityComparer<CleanerKind>.Default.Equals(_scanType, other._scanType) && EqualityComparer<CleanupAction>.Default.Equals(_type, other._type) && EqualityComparer<SystemObjectKind>.Default.Equals(_systemObjectType, other._systemObjectType) && EqualityComparer<string>.Default.Equals(_fullPath, other._fullPath) && EqualityComparer<string>.Default.Equals(_fileName, other._fileName) && EqualityComparer<bool>.Default.Equals(_isRecursive, other._isRecursive) && EqualityComparer<bool>.Default.Equals(_isDeleteDirectory, other._isDeleteDirectory) && EqualityComparer<string>.Default.Equals(_operation, other._operation) && EqualityComparer<RegistryHive>.Default.Equals(_registryHive, other._registryHive) && EqualityComparer<string>.Default.Equals(_registryKey, other._registryKey) && EqualityComparer<string>.Default.Equals(_registryValue, other._registryValue));
    }
}
