using System.Text;


public sealed partial class ConfigEntry : IEquatable<ConfigEntry>
{
    #region Fields

    private int _id;
    /// <summary>
    /// New entries start checked and configurable; only the IsChecked/IsConfigurable constructor
    /// overloads turn these off.
    /// </summary>
    private bool _isChecked = true;
    private bool _isConfigurable = true;
    private ResourceNames _optionsType;
    private string _name = string.Empty;
    private string _path = string.Empty;
    private string _pathInfo = string.Empty;
    private string _pathStyle = string.Empty;
    private CleanerKind _scanType;

    #endregion

    public ConfigEntry() { }

    #region Constructor(s)

    /// <summary>
    /// Name and PathStyle go through their private setters while the other fields are written
    /// directly; both routes store the value unchanged.
    /// </summary>
    private ConfigEntry(int id, string name, string pathStyle, string pathInfo, CleanerKind scanType)
    {
        _id = id;
        Name = name;
        PathStyle = pathStyle;
        _pathInfo = pathInfo;
        _scanType = scanType;
    }

    private ConfigEntry(int id, string name, string pathStyle, string pathInfo, CleanerKind scanType, bool ischecked) : this(id, name, pathStyle, pathInfo, scanType) => IsChecked = ischecked;

    /// <summary>
    /// Chains to the five-argument constructor first, so options type and path are set after the
    /// name, style, info and scan type.
    /// </summary>
    private ConfigEntry(int id, ResourceNames optionsType, string name, string path, string pathStyle, string pathInfo, CleanerKind scanType) : this(id, name, pathStyle, pathInfo, scanType)
    {
        _optionsType = optionsType;
        _path = path;
    }

    private ConfigEntry(int id, ResourceNames optionsType, string name, string path, string pathStyle, string pathInfo, CleanerKind scanType, bool ischecked, bool isconfigurable) : this(id, optionsType, name, path, pathStyle, pathInfo, scanType)
    {
        IsChecked = ischecked;
        IsConfigurable = isconfigurable;
    }

    /// <summary>
    /// Copy constructor: every field is copied one for one, and the strings are shared references,
    /// which is harmless because strings are immutable.
    /// </summary>
    private ConfigEntry(ConfigEntry configEntry)
    {
        _id = configEntry._id;
        _isChecked = configEntry._isChecked;
        _isConfigurable = configEntry._isConfigurable;
        _optionsType = configEntry._optionsType;
        _name = configEntry._name;
        _path = configEntry._path;
        _pathInfo = configEntry._pathInfo;
        _pathStyle = configEntry._pathStyle;
        _scanType = configEntry._scanType;
    }

    #endregion

    #region Properties

    public bool IsChecked
    {
        get => _isChecked;
        set => _isChecked = value;
    }

    public bool IsConfigurable
    {
        get => _isConfigurable;
        set => _isConfigurable = value;
    }

    public string Name
    {
        get => _name;
        private set => _name = value;
    }

    public string PathStyle
    {
        get => _pathStyle;
        private set => _pathStyle = value;
    }

    #endregion

    #region Override methods

    /// <summary>
    /// Prints "ConfigEntry { ", then the members, then a space only when PrintMembers reports it
    /// wrote something, then "}".
    /// </summary>
    public override string ToString()
    {
        var stringBuilder = new StringBuilder(nameof(ConfigEntry));
        _ = stringBuilder.Append(" { ");
        if (PrintMembers(stringBuilder))
            _ = stringBuilder.Append(' ');
        _ = stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    public static bool operator !=(ConfigEntry? left, ConfigEntry? right)
    {
        return !(left == right);
    }

    public static bool operator ==(ConfigEntry? left, ConfigEntry? right)
    {
        // Two null references compare equal; a null left with a non-null right is unequal, without
        // calling Equals.
        return ReferenceEquals(left, right) || (left is not null && left.Equals(right));
    }

    /// <summary>
    /// Returns the hash for this instance.
    /// </summary>
    public override int GetHashCode()
    {
        // Hashes the same fields Equals compares, including EqualityContract, so equal entries
        // always get equal hashes. IsChecked is part of both, so toggling it changes the hash of
        // an entry held in a set or dictionary.
        var hash = new HashCode();
        hash.Add(EqualityContract);
        hash.Add(_id);
        hash.Add(_isChecked);
        hash.Add(_isConfigurable);
        hash.Add(_optionsType);
        hash.Add(_name);
        hash.Add(_path);
        hash.Add(_pathInfo);
        hash.Add(_pathStyle);
        hash.Add(_scanType);
        return hash.ToHashCode();
    }

    /// <summary>
    /// Determines whether the specified <see cref="object"/>, is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="object"/> to compare with this instance.</param>
    public override bool Equals(object? obj)
    {
        return Equals(obj as ConfigEntry);
    }

    /// <summary>
    /// Determines whether the specified <see cref="ConfigEntry"/>, is equal to this instance.
    /// </summary>
    /// <param name="other">The <see cref="ConfigEntry"/> to compare with this instance.</param>
    public bool Equals(ConfigEntry? other)
    {
        // Two entries are equal only if their EqualityContract matches and every field matches;
        // string fields use ordinal equality.
        return ReferenceEquals(this, other) || (other is not null && EqualityContract == other.EqualityContract && _id == other._id && _isChecked == other._isChecked && _isConfigurable == other._isConfigurable && Equals(_optionsType, other._optionsType) && _name == other._name && _path == other._path && _pathInfo == other._pathInfo && _pathStyle == other._pathStyle && Equals(_scanType, other._scanType));
    }

    #endregion

    private Type EqualityContract => typeof(ConfigEntry);

    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append($"Id = {_id}, IsChecked = {_isChecked}, IsConfigurable = {_isConfigurable}, OptionsType = {_optionsType}, Name = {_name}, ");
        builder.Append($"Path = {_path}, PathInfo = {_pathInfo}, PathStyle = {_pathStyle}, ScanType = {_scanType}");
        return true;
    }
}
