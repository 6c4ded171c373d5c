using Microsoft.Win32.TaskScheduler;
using System;
using System.Collections.Generic;
using System.Text;

#region ScheduledTrigger
public sealed partial class ScheduledTrigger : IEquatable<ScheduledTrigger>
{
    #region Constructor

    public ScheduledTrigger()
    {
        _paramName = string.Empty;

        _scheduleType = TaskTriggerType.Custom;

        _scheduleDaysOfWeek = DaysOfTheWeek.Sunday;

        // The default start is 05:00 today in local time, taken when the object is built, so two
        // triggers made on different days differ.
        _scheduleStartTime = DateTime.Now.Date.AddHours(5);
    }

    private ScheduledTrigger(TaskTriggerType triggerType) : this()
    {
        this.SetType(triggerType);
    }

    /// <summary>
    /// The chained constructors run the default constructor first, so fields that are not passed
    /// keep their defaults (type Custom, Sunday, 05:00).
    /// </summary>
    private ScheduledTrigger(TaskTriggerType triggerType, RepetitionPattern repetition, DateTime startTime) : this(triggerType)
    {
        this.SetRepetition(repetition);
        this.SetStartTime(startTime);
    }

    private ScheduledTrigger(TaskTriggerType triggerType, RepetitionPattern repetition, DaysOfTheWeek daysOfWeek, DateTime startTime) : this(triggerType, repetition, startTime)
    {
        this.SetDaysOfWeek(daysOfWeek);
    }

    private ScheduledTrigger(TaskTriggerType triggerType, string paramName, bool isEnabled) : this(triggerType)
    {
        this.SetParamName(paramName);
        IsEnabled = isEnabled;
    }

    /// <summary>
    /// The copy is field by field; the repetition value is assigned directly, so the copy refers to
    /// the same repetition object as the original.
    /// </summary>
    private ScheduledTrigger(ScheduledTrigger other)
    {
        _paramName                   = other._paramName;
        _isEnabled                   = other._isEnabled;
        _scheduleType                = other._scheduleType;
        _scheduleRepetition          = other._scheduleRepetition;
        _scheduleDaysOfWeek          = other._scheduleDaysOfWeek;
        _scheduleStartTime           = other._scheduleStartTime;
    }
    #endregion

    #region Overrides
    public override string ToString()
    {
        StringBuilder builder = new(nameof(ScheduledTrigger));
        _ = builder.Append(": ");

        if (this.PrintMembers(builder))
            _ = builder.Append(' ');

        _ = builder.Append('}');

        return builder.ToString();
    }

    public static bool operator !=(ScheduledTrigger left, ScheduledTrigger right)
    {
        return !(left == right);
    }

    public static bool operator ==(ScheduledTrigger left, ScheduledTrigger right)
    {
        // Reference equality first covers two nulls and the same instance; a null left operand
        // with a non-null right gives false.
        return ReferenceEquals(left, right) || (left is not null && left.Equals(right));
    }

    /// <summary>
    /// Every field used by Equals is folded in, so equal triggers produce equal hashes. If a field
    /// is added to Equals, it must be added here too.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = EqualityComparer<Type>.Default.GetHashCode(this.EqualityContract());
        hash = (hash * -1521134295) + EqualityComparer<string>.Default.GetHashCode(_paramName);
        hash = (hash * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(_isEnabled);
        hash = (hash * -1521134295) + EqualityComparer<TaskTriggerType>.Default.GetHashCode(_scheduleType);
        hash = (hash * -1521134295) + EqualityComparer<RepetitionPattern>.Default.GetHashCode(_scheduleRepetition);
        hash = (hash * -1521134295) + EqualityComparer<DaysOfTheWeek>.Default.GetHashCode(_scheduleDaysOfWeek);
        hash = (hash * -1521134295) + EqualityComparer<DateTime>.Default.GetHashCode(_scheduleStartTime);

        return hash;
    }

    public override bool Equals(object obj)
    {
        return this.Equals(obj as ScheduledTrigger);
    }

    public bool Equals(ScheduledTrigger other)
    {
        // The repetition is compared through the default comparer, which handles a null repetition
        // on either side.
        return ReferenceEquals(this, other) || (other is not null && this.EqualityContract() == other.EqualityContract() && _paramName == other._paramName && _isEnabled == other._isEnabled && _scheduleType == other._scheduleType && EqualityComparer<RepetitionPattern>.Default.Equals(_scheduleRepetition, other._scheduleRepetition) && _scheduleDaysOfWeek == other._scheduleDaysOfWeek && _scheduleStartTime == other._scheduleStartTime);
    }
    #endregion

    #region Saved properties
    private string _paramName;
    private bool _isEnabled;
    private TaskTriggerType _scheduleType;
    private RepetitionPattern _scheduleRepetition;
    private DaysOfTheWeek _scheduleDaysOfWeek;
    private DateTime _scheduleStartTime;
    #endregion

    #region Get/Set
    public bool IsEnabled { get => _isEnabled; private set => _isEnabled = value; }
    #endregion
}
#endregion

/// <summary>
/// One of the program's own tasks in the Task Scheduler: ParamName is the tool (a ResourceNames
/// member) that the task starts the program on.
/// </summary>
public sealed partial class ScheduledTrigger
{
    public string ParamName => _paramName;

    public TaskTriggerType Type => _scheduleType;

    public DaysOfTheWeek DaysOfWeek => _scheduleDaysOfWeek;

    public DateTime StartTime => _scheduleStartTime;

    /// <summary>
    /// The task's name in the root folder of the Task Scheduler.
    /// </summary>
    public string TaskName => TaskNameOf(_paramName);

    public static string TaskNameOf(string paramName) => "Mibetix.UninstallManager " + paramName;

    /// <summary>
    /// The command line the task starts the program with: the tool it opens, as an unattended
    /// run that closes by itself.
    /// </summary>
    public string Arguments => "/CurrentCategory=" + _paramName + " /AutoCloseProgram";

    public static ScheduledTrigger Create(string paramName, bool isEnabled, TaskTriggerType type, DaysOfTheWeek daysOfWeek, DateTime startTime)
    {
        var trigger = new ScheduledTrigger(type, null, daysOfWeek, startTime);
        trigger.SetParamName(paramName);
        trigger.IsEnabled = isEnabled;
        return trigger;
    }

    /// <summary>
    /// The way back from a task: its enabled flag and first trigger. No task reads as disabled,
    /// with the default values.
    /// </summary>
    public static ScheduledTrigger From(string paramName, bool isEnabled, Trigger trigger)
    {
        var scheduledTrigger = trigger switch
        {
            null => new ScheduledTrigger(),
            WeeklyTrigger weekly => new ScheduledTrigger(weekly.TriggerType, null, weekly.DaysOfWeek, weekly.StartBoundary),
            MonthlyDOWTrigger monthly => new ScheduledTrigger(monthly.TriggerType, null, monthly.DaysOfWeek, monthly.StartBoundary),
            _ => new ScheduledTrigger(trigger.TriggerType, null, trigger.StartBoundary)
        };
        scheduledTrigger.SetParamName(paramName);
        scheduledTrigger.IsEnabled = isEnabled;
        return scheduledTrigger;
    }

    /// <summary>
    /// The Task Scheduler's trigger for this one: at logon, daily, weekly on its days, or monthly on
    /// the first of its days in each month, from its start time.
    /// </summary>
    public Trigger ToTrigger()
    {
        Trigger trigger = _scheduleType switch
        {
            TaskTriggerType.Logon => new LogonTrigger(),
            TaskTriggerType.Daily => new DailyTrigger(),
            TaskTriggerType.Weekly => new WeeklyTrigger(_scheduleDaysOfWeek),
            TaskTriggerType.MonthlyDOW => new MonthlyDOWTrigger(_scheduleDaysOfWeek, MonthsOfTheYear.AllMonths, WhichWeek.FirstWeek),
            _ => throw new NotSupportedException(_scheduleType.ToString())
        };
        trigger.StartBoundary = _scheduleStartTime;
        return trigger;
    }

    public static ScheduledTrigger Read(TaskService service, string paramName)
    {
        var task = service.GetTask(TaskNameOf(paramName));
        return From(paramName, task?.Enabled ?? false, task?.Definition.Triggers.FirstOrDefault());
    }

    /// <summary>
    /// Registers the task, replacing one of the same name, when enabled; deletes it otherwise.
    /// </summary>
    public void Save(TaskService service)
    {
        if (!_isEnabled)
        {
            if (service.GetTask(TaskName) != null) service.RootFolder.DeleteTask(TaskName);
            return;
        }

        var definition = service.NewTask();
        definition.Triggers.Add(ToTrigger());
        definition.Actions.Add(new ExecAction(Environment.ProcessPath, Arguments));
        service.RootFolder.RegisterTaskDefinition(TaskName, definition);
    }

    private void SetType(TaskTriggerType type) => _scheduleType = type;

    private void SetRepetition(RepetitionPattern repetition) => _scheduleRepetition = repetition;

    private void SetStartTime(DateTime startTime) => _scheduleStartTime = startTime;

    private void SetDaysOfWeek(DaysOfTheWeek daysOfWeek) => _scheduleDaysOfWeek = daysOfWeek;

    private void SetParamName(string paramName) => _paramName = paramName;

    /// <summary>
    /// The equality contract.
    /// </summary>
    private Type EqualityContract() => typeof(ScheduledTrigger);

    /// <summary>
    /// Writes the members for ToString.
    /// </summary>
    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append("ParamName = ").Append(_paramName).Append(", IsEnabled = ").Append(_isEnabled).Append(", Type = ").Append(_scheduleType)
            .Append(", DaysOfWeek = ").Append(_scheduleDaysOfWeek).Append(", StartTime = ").Append(_scheduleStartTime);
        return true;
    }
}
