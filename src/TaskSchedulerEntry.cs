/*
 * Describes one scheduled task by name, folder path, description, author, triggers and actions,
 * plus a command line, an enabled flag and a scheduler state. The public constructor leaves every
 * field at its default: empty strings, empty lists and false. One private constructor stores every
 * value as passed. The other stores the identifying data, then calls Refresh to derive the command
 * and arguments from the actions and to read the enabled flag and state from the live Task
 * Scheduler. Apart from IsEnabled, the properties have private setters.
 */
using Microsoft.Win32.TaskScheduler;
using System.Collections.Generic;
using ScheduledTaskAction = Microsoft.Win32.TaskScheduler.Action;

/// <summary>
/// Representa una tarea programada del sistema.
/// </summary>
public sealed partial record TaskSchedulerEntry
{
    private bool _isEnabled;
    private TaskState _state;
    private string _name = string.Empty;
    private string _path = string.Empty;
    private string _description = string.Empty;
    private string _author = string.Empty;
    private string _command = string.Empty;
    private List<ScheduledTaskAction> _actions = new List<ScheduledTaskAction>();
    private string _arguments = string.Empty;
    private List<ScheduleTrigger> _triggers = new List<ScheduleTrigger>();

    public TaskSchedulerEntry()
    {
    }

    /// <summary>
    /// Stores each value as given and does no lookup in the Task Scheduler.
    /// </summary>
    private TaskSchedulerEntry(string name, string path, string description, string author, bool isEnabled, TaskState state, string arguments, List<ScheduleTrigger> triggers, string command, List<ScheduledTaskAction> actions)
    {
        Name = name;
        Path = path;
        Description = description;
        Author = author;
        IsEnabled = isEnabled;
        State = state;
        Arguments = arguments;
        Triggers = triggers;
        Command = command;
        Actions = actions;
    }

    /// <summary>
    /// Leaves the command, arguments, enabled flag and state for Refresh to fill in.
    /// </summary>
    private TaskSchedulerEntry(string name, string path, string description, string author, List<ScheduleTrigger> triggers, List<ScheduledTaskAction> actions)
    {
        Name = name;
        Path = path;
        Description = description;
        Author = author;
        Triggers = triggers;
        Actions = actions;
        // Must run last, because Refresh reads _actions and _path, which are assigned just above.
        Refresh();
    }

    public string Name
    {
        get => _name;
        private set => _name = value;
    }

    public bool IsEnabled
    {
        get => _isEnabled;
        set => _isEnabled = value;
    }

    public List<ScheduleTrigger> Triggers
    {
        get => _triggers;
        private set => _triggers = value;
    }

    public string Path { get => _path; private set => _path = value; }

    public string Description { get => _description; private set => _description = value; }

    public string Author { get => _author; private set => _author = value; }

    public TaskState State { get => _state; private set => _state = value; }

    public string Arguments { get => _arguments; private set => _arguments = value; }

    public string Command { get => _command; private set => _command = value; }

    public List<ScheduledTaskAction> Actions { get => _actions; private set => _actions = value; }

    /// <summary>
    /// The command and its arguments from the first program the actions start; the enabled and
    /// scheduler state from the Task Scheduler's task at this path, when it is there.
    /// </summary>
    private void Refresh()
    {
        // Skips every action that isn't a program. With actions [email, exec "cmd.exe" "/c run",
        // exec "b.exe"] this picks cmd.exe; with no program action it is null.
        var program = _actions.OfType<ExecAction>().FirstOrDefault();
        // A null program leaves Command and Arguments empty rather than null.
        Command = program?.Path ?? string.Empty;
        Arguments = program?.Arguments ?? string.Empty;
        // GetTask gives null when no task exists at that path, and the using disposes the task
        // object it returns.
        using var task = TaskService.Instance.GetTask(_path);
        // With no task, IsEnabled and State keep their current values, which after the
        // six-argument constructor are false and the enum's default.
        if (task is null) return;
        IsEnabled = task.Enabled;
        State = task.State;
    }
}
