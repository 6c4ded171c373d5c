using Microsoft.Win32.TaskScheduler;
using TaskAction = Microsoft.Win32.TaskScheduler.Action;

using System.Text;

/// <summary>
///     Provides information about task scheduler.
/// </summary>
public sealed partial class ScheduledTask : IEquatable<ScheduledTask>
{
    /// <summary>
    /// Every field starts non-null, with empty strings and empty lists, so the parameterless
    /// constructor yields no null strings or lists.
    /// </summary>
    private string _name = string.Empty;
    private string _path = string.Empty;
    private string _description = string.Empty;
    private string _state = string.Empty;
    private bool _isEnabled;
    private TaskState _taskState;
    private string _runLevel = string.Empty;
    private List<TaskAction> _actions = [];
    private string _user = string.Empty;
    private List<ScheduleTrigger> _triggers = [];

    /// <summary>
    ///     Initializes a new instance of the <see cref="ScheduledTask" />.
    /// </summary>
    public ScheduledTask()
    {
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="ScheduledTask" />.
    /// </summary>
    /// <param name="name">The name of the task.</param>
    /// <param name="path">The path of the task.</param>
    /// <param name="description">The description of the task.</param>
    /// <param name="state">The state of the task.</param>
    /// <param name="isEnabled">A value indicating whether the task is enabled.</param>
    /// <param name="taskState">The scheduler state of the task.</param>
    /// <param name="runLevel">The run level of the task.</param>
    /// <param name="triggers">The list of conditions that start the task.</param>
    /// <param name="user">The user under which the task is run.</param>
    /// <param name="actions">The list of actions that occur when the task is run.</param>
    private ScheduledTask(string name, string path, string description, string state, bool isEnabled,
        TaskState taskState, string runLevel, List<ScheduleTrigger> triggers, string user, List<TaskAction> actions)
    {
        // The trigger list is stored as passed, not copied, so later changes the caller makes to
        // it show up in this task.
        Name = name;
        Path = path;
        Description = description;
        State = state;
        IsEnabled = isEnabled;
        TaskState = taskState;
        RunLevel = runLevel;
        Triggers = triggers;
        User = user;
        Actions = actions;
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="ScheduledTask" />.
    /// </summary>
    /// <param name="name">The name of the task.</param>
    /// <param name="path">The path of the task.</param>
    /// <param name="description">The description of the task.</param>
    /// <param name="state">The state of the task.</param>
    /// <param name="triggers">The list of conditions that start the task.</param>
    /// <param name="actions">The list of actions that occur when the task is run.</param>
    private ScheduledTask(string name, string path, string description, string state,
        List<ScheduleTrigger> triggers, List<TaskAction> actions) {
        // IsEnabled, TaskState, RunLevel and User are not taken as parameters here. Initialize is
        // called only after the six given values are assigned.
        Name = name;
        Path = path;
        Description = description;
        State = state;
        Triggers = triggers;
        Actions = actions;
        Initialize();
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="ScheduledTask" />.
    /// </summary>
    /// <param name="task">The task from which to copy.</param>
    private ScheduledTask(ScheduledTask task) {
        // Copies the backing fields directly, bypassing the setters. Both lists are shared with
        // the source, so adding a trigger to the copy also changes the original, and the copy
        // compares equal to the source right after creation.
        _name = task._name;
        _path = task._path;
        _description = task._description;
        _state = task._state;
        _isEnabled = task._isEnabled;
        _taskState = task._taskState;
        _runLevel = task._runLevel;
        _actions = task._actions;
        _user = task._user;
        _triggers = task._triggers;
    }

    /// <summary>
    ///     Gets the name of the task.
    /// </summary>
    public string Name
    {
        get => _name;
        private set => _name = value;
    }

    /// <summary>
    ///     Gets or sets a value indicating whether the task is enabled.
    /// </summary>
    public bool IsEnabled
    {
        get => _isEnabled;
        set => _isEnabled = value;
    }

    /// <summary>
    ///     Gets the list of conditions that start the task.
    /// </summary>
    public List<ScheduleTrigger> Triggers
    {
        get => _triggers;
        private set => _triggers = value;
    }

    /// <inheritdoc />
    public override string ToString()
    {
        // Same shape as DialogArgs: "ScheduledTask { ", then whatever PrintMembers appends, a
        // space if it returns true, and then "}".
        StringBuilder builder = new(nameof(ScheduledTask));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        return Equals(obj as ScheduledTask);
    }

    /// <inheritdoc />
    public bool Equals(ScheduledTask? other)
    {
        // List<T> does not override Equals, so the action and trigger lists compare by reference.
        // Two tasks built from separate lists with identical contents are unequal. Strings compare
        // ordinally and case-sensitively.
        return (object)this == other ||
               other is not null
               && this.GetType() == other.GetType()
               && EqualityComparer<string>.Default.Equals(Name, other.Name)
               && EqualityComparer<string>.Default.Equals(_path, other._path)
               && EqualityComparer<string>.Default.Equals(_description, other._description)
               && EqualityComparer<string>.Default.Equals(_state, other._state)
               && EqualityComparer<bool>.Default.Equals(IsEnabled, other.IsEnabled)
               && EqualityComparer<TaskState>.Default.Equals(_taskState, other._taskState)
               && EqualityComparer<string>.Default.Equals(_runLevel, other._runLevel)
               && EqualityComparer<List<TaskAction>>.Default.Equals(_actions, other._actions)
               && EqualityComparer<string>.Default.Equals(_user, other._user)
               && EqualityComparer<List<ScheduleTrigger>>.Default.Equals(Triggers, other.Triggers);
    }

    /// <inheritdoc />
    public static bool operator !=(ScheduledTask? left, ScheduledTask? right)
    {
        return !(left == right);
    }

    /// <inheritdoc />
    public static bool operator ==(ScheduledTask? left, ScheduledTask? right)
    {
        // The cast to object keeps the first test a reference comparison and avoids calling this
        // operator recursively. Two nulls are equal.
        return (object?)left == right || left is not null && left.Equals(right);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        // Uses the same members as Equals. The lists hash by reference, matching their reference
        // comparison. IsEnabled has a public setter, so toggling it after the task is stored in a
        // hash-based collection leaves the task under a stale hash.
        int hashCode = EqualityComparer<Type>.Default.GetHashCode(GetType());
        hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Name);
        hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(_path);
        hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(_description);
        hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(_state);
        hashCode = (hashCode * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(IsEnabled);
        hashCode = (hashCode * -1521134295) + EqualityComparer<TaskState>.Default.GetHashCode(_taskState);
        hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(_runLevel);
        hashCode = (hashCode * -1521134295) + EqualityComparer<List<TaskAction>>.Default.GetHashCode(_actions);
        hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(_user);
        hashCode = (hashCode * -1521134295) + EqualityComparer<List<ScheduleTrigger>>.Default.GetHashCode(Triggers);

        return hashCode;
    }

    /// <summary>
    ///     Gets the path of the task.
    /// </summary>
    public string Path { get => _path; private set => _path = value; }

    /// <summary>
    ///     Gets the description of the task.
    /// </summary>
    public string Description { get => _description; private set => _description = value; }

    /// <summary>
    ///     Gets the state of the task.
    /// </summary>
    public string State { get => _state; private set => _state = value; }

    /// <summary>
    ///     Gets the scheduler state of the task.
    /// </summary>
    public TaskState TaskState { get => _taskState; private set => _taskState = value; }

    /// <summary>
    ///     Gets the run level of the task.
    /// </summary>
    public string RunLevel { get => _runLevel; private set => _runLevel = value; }

    /// <summary>
    ///     Gets the user under which the task is run.
    /// </summary>
    public string User { get => _user; private set => _user = value; }

    /// <summary>
    ///     Gets the list of actions that occur when the task is run.
    /// </summary>
    public List<TaskAction> Actions { get => _actions; private set => _actions = value; }

    /// <summary>
    ///     Reads the values the short constructor does not take from the Task Scheduler's task at
    ///     this path; a task that is not there keeps the defaults.
    /// </summary>
    private void Initialize()
    {
        using var task = TaskService.Instance.GetTask(Path);
        if (task is null) return;
        IsEnabled = task.Enabled;
        TaskState = task.State;
        RunLevel = task.Definition.Principal.RunLevel.ToString();
        User = task.Definition.Principal.UserId;
    }

    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append($"Name = {_name}, Path = {_path}, Description = {_description}, State = {_state}, IsEnabled = {_isEnabled}, ");
        builder.Append($"TaskState = {_taskState}, RunLevel = {_runLevel}, Actions = {_actions}, User = {_user}, Triggers = {_triggers}");
        return true;
    }
}
