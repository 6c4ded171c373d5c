using Microsoft.Win32.TaskScheduler;
using System.Collections.Generic;

/// <summary>
/// Representa una tarea programada del sistema.
/// </summary>
public sealed partial record ScheduledTask
{
    private bool _isEnabled;
    private TaskState _state;
    private string _name = string.Empty;
    private string _path = string.Empty;
    private string _description = string.Empty;
    private string _author = string.Empty;
    private string _command = string.Empty;
    /// <summary>
    /// Lists start empty, so a task built with the default constructor never exposes null
    /// collections.
    /// </summary>
    private List<ScheduledTaskAction> _actions = new List<ScheduledTaskAction>();
    private string _arguments = string.Empty;
    private List<ScheduleTrigger> _triggers = new List<ScheduleTrigger>();

    public ScheduledTask()
    {
    }

    /// <summary>
    /// Copies every value as given; the trigger and action lists are stored by reference, not
    /// copied.
    /// </summary>
    private ScheduledTask(string name, string path, string description, string author, bool isEnabled, TaskState state, string arguments, List<ScheduleTrigger> triggers, string command, List<ScheduledTaskAction> actions)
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
    /// Refresh runs after the fields are set, so it sees this name, path, triggers and actions.
    /// </summary>
    private ScheduledTask(string name, string path, string description, string author, List<ScheduleTrigger> triggers, List<ScheduledTaskAction> actions)
    {
        Name = name;
        Path = path;
        Description = description;
        Author = author;
        Triggers = triggers;
        Actions = actions;
        Refresh();
    }

    public string Name
    {
        get => _name;
        // Name and Triggers can be set only inside the record; IsEnabled can be set publicly.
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
        // Callers can still change the contents of the returned list, because only the reference
        // is private.
        private set => _triggers = value;
    }
}
