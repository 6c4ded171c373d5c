/*
 * Models one Task Scheduler task as a record of its name, path, author, description, triggers,
 * actions and run state. One private constructor takes every value from the caller; the other
 * takes only the descriptive values and then calls RefreshState, which opens a TaskService,
 * fetches the task at Path and copies its enabled flag, state, last run time and run-as user. The
 * alias makes TaskAction name the Task Scheduler library's action type rather than System.Action.
 */
using TaskAction = Microsoft.Win32.TaskScheduler.Action;

/// <summary>
/// 计划任务模型类
/// </summary>
public sealed partial record ScheduledTaskEntry : IEquatable<ScheduledTaskEntry>
{
    private bool isEnabled;

    private Microsoft.Win32.TaskScheduler.TaskState state;

    private string name = string.Empty;

    private string path = string.Empty;

    private string author = string.Empty;

    private string description = string.Empty;

    private string principal = string.Empty;

    /// <summary>
    /// Actions and triggers start as empty lists, so a default-constructed entry begins with
    /// non-null lists.
    /// </summary>
    private List<TaskAction> actions = new List<TaskAction>();

    /// <summary>
    /// Text, not a time: RefreshState fills it by ToString, so its format follows the current
    /// culture.
    /// </summary>
    private string lastRunTime = string.Empty;

    private List<ScheduleTrigger> triggers = new List<ScheduleTrigger>();

    public ScheduledTaskEntry()
    {

    }

    private ScheduledTaskEntry(string nm,
                          string taskPath,
                          string taskAuthor,
                          string desc,
                          bool isEn,
                          Microsoft.Win32.TaskScheduler.TaskState taskState,
                          string lastRun,
                          List<ScheduleTrigger> taskTriggers,
                          string runAs,
                          List<TaskAction> taskActions)
    {
        Name = nm;
        Path = taskPath;
        Author = taskAuthor;
        Description = desc;
        IsEnabled = isEn;
        State = taskState;
        LastRunTime = lastRun;
        Triggers = taskTriggers;
        Principal = runAs;
        Actions = taskActions;
    }

    private ScheduledTaskEntry(string nm,
                          string taskPath,
                          string taskAuthor,
                          string desc,
                          List<ScheduleTrigger> taskTriggers,
                          List<TaskAction> taskActions)
    {
        Name = nm;
        Path = taskPath;
        Author = taskAuthor;
        Description = desc;
        Triggers = taskTriggers;
        Actions = taskActions;
        // Must stay after the assignments above, because RefreshState looks the task up by Path.
        RefreshState();
    }

    public string Name { get => name; private set => name = value; }

    /// <summary>
    /// The only property with a public setter; the others change only through the constructors or
    /// RefreshState.
    /// </summary>
    public bool IsEnabled { get => isEnabled; set => isEnabled = value; }

    public List<ScheduleTrigger> Triggers { get => triggers; private set => triggers = value; }

    public string Path { get => path; private set => path = value; }

    public string Author { get => author; private set => author = value; }

    public string Description { get => description; private set => description = value; }

    public Microsoft.Win32.TaskScheduler.TaskState State { get => state; private set => state = value; }

    public string LastRunTime { get => lastRunTime; private set => lastRunTime = value; }

    public string Principal { get => principal; private set => principal = value; }

    public List<TaskAction> Actions { get => actions; private set => actions = value; }

    /// <summary>
    /// Reads the enabled flag, state, last run time and principal of the task at Path from the Task
    /// Scheduler.
    /// </summary>
    private void RefreshState()
    {
        using Microsoft.Win32.TaskScheduler.TaskService service = new();
        // The service is disposed when this method returns, so the needed values are copied into
        // fields right here.
        Microsoft.Win32.TaskScheduler.Task task = service.GetTask(Path);
        (IsEnabled, State, LastRunTime, Principal) = (task.Enabled, task.State, task.LastRunTime.ToString(), task.Definition.Principal.UserId);
    }
}
