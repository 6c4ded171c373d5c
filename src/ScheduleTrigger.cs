using Microsoft.Win32.TaskScheduler;

using System.Text;

using DateTime = System.DateTime;


public sealed partial class ScheduleTrigger : IEquatable<ScheduleTrigger>
{
    #region Fields

    private string _backupName = string.Empty;
    private bool _isEnabled;
    private TaskTriggerType _triggerType;
    private RepetitionPattern _triggerWindowsType;
    private DateTime _dateTrigger;

    #endregion

    #region Constructor(s)

    /// <summary>
    /// A new trigger defaults to the Custom type, dated 05:00 on today's local date.
    /// </summary>
    public ScheduleTrigger()
    {
        _backupName = string.Empty;
        _triggerType = TaskTriggerType.Custom;
        _dateTrigger = DateTime.Now.Date.AddHours(5);
    }

    /// <summary>
    /// Writes the same defaults as the public constructor, then SetType replaces the Custom type.
    /// </summary>
    private ScheduleTrigger(TaskTriggerType type)
    {
        _backupName = string.Empty;
        _triggerType = TaskTriggerType.Custom;
        _dateTrigger = DateTime.Now.Date.AddHours(5);
        SetType(type);
    }

    /// <summary>
    /// SetWindowsType and SetDateTrigger run after the base defaults, so the date given here
    /// replaces the 05:00 default.
    /// </summary>
    private ScheduleTrigger(TaskTriggerType type, RepetitionPattern windowsType, DateTime dateTrigger) : this(type)
    {
        SetWindowsType(windowsType);
        SetDateTrigger(dateTrigger);
    }

    private ScheduleTrigger(TaskTriggerType type, string name, bool isEnable) : this(type)
    {
        SetBackupName(name);
        IsEnabled = isEnable;
    }

    /// <summary>
    /// Copy constructor: all five fields are copied one for one.
    /// </summary>
    private ScheduleTrigger(ScheduleTrigger story)
    {
        _backupName = story._backupName;
        _isEnabled = story._isEnabled;
        _triggerType = story._triggerType;
        _triggerWindowsType = story._triggerWindowsType;
        _dateTrigger = story._dateTrigger;
    }

    #endregion

    #region Properties

    public bool IsEnabled
    {
        get => _isEnabled;
        private set => _isEnabled = value;
    }

    #endregion

    #region IEquatable

    public override string ToString()
    {
        var stringBuilder = new StringBuilder(nameof(ScheduleTrigger));
        _ = stringBuilder.Append(" { ");
        if (PrintMembers(stringBuilder))
            _ = stringBuilder.Append(' ');
        _ = stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    public static bool operator !=(ScheduleTrigger? left, ScheduleTrigger? right)
    {
        return !(left == right);
    }

    public static bool operator ==(ScheduleTrigger? left, ScheduleTrigger? right)
    {
        return ReferenceEquals(left, right) || (left is not null && left.Equals(right));
    }

    /// <summary>
    /// Returns the hash for this instance.
    /// </summary>
    public override int GetHashCode()
    {
        var hash = new HashCode();
        // Hash and Equals cover the same five fields, so equal triggers always get equal hashes.
        hash.Add(EqualityContract);
        hash.Add(_backupName);
        hash.Add(_isEnabled);
        hash.Add(_triggerType);
        hash.Add(_triggerWindowsType);
        hash.Add(_dateTrigger);
        return hash.ToHashCode();
    }

    /// <summary>
    /// Determines whether the specified <see cref="object"/>, is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="object"/> to compare with this instance.</param>
    public override bool Equals(object? obj)
    {
        return Equals(obj as ScheduleTrigger);
    }

    /// <summary>
    /// Determines whether the specified <see cref="ScheduleTrigger"/>, is equal to this instance.
    /// </summary>
    /// <param name="other">The <see cref="ScheduleTrigger"/> to compare with this instance.</param>
    public bool Equals(ScheduleTrigger? other)
    {
        // The dates compare by Ticks only; two equal instants with a different DateTimeKind still
        // compare equal.
        return ReferenceEquals(this, other) || (other is not null && EqualityContract == other.EqualityContract && _backupName == other._backupName && _isEnabled == other._isEnabled && _triggerType == other._triggerType && Equals(_triggerWindowsType, other._triggerWindowsType) && _dateTrigger == other._dateTrigger);
    }

    #endregion
}

public sealed partial class ScheduleTrigger
{
    private System.Type EqualityContract => typeof(ScheduleTrigger);

    private void SetType(TaskTriggerType type) => _triggerType = type;

    private void SetWindowsType(RepetitionPattern windowsType) => _triggerWindowsType = windowsType;

    private void SetDateTrigger(DateTime dateTrigger) => _dateTrigger = dateTrigger;

    private void SetBackupName(string name) => _backupName = name;

    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append("BackupName = ").Append(_backupName).Append(", IsEnabled = ").Append(_isEnabled).Append(", TriggerType = ").Append(_triggerType)
            .Append(", DateTrigger = ").Append(_dateTrigger);
        return true;
    }
}
