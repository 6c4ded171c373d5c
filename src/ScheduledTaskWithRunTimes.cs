/*
 * Holds one Task Scheduler task's name, path, description, author, enabled flag, state, run times,
 * actions and triggers, with value equality over all ten fields. One private constructor takes
 * every value; another takes the fixed parts and then calls Refresh, which reads the enabled flag,
 * state and run times from the live scheduler. The two lists are compared and hashed by reference,
 * so entries whose lists hold equal items in different list objects are unequal. ToString starts
 * with a prefix from ResourceLookup and then lists the fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32.TaskScheduler;
using TaskAction = Microsoft.Win32.TaskScheduler.Action;

public sealed partial class ScheduledTaskWithRunTimes : IEquatable<ScheduledTaskWithRunTimes>
{
    private bool isEnabled;

    private TaskState state;

    private string name = string.Empty;

    private string path = string.Empty;

    private string description = string.Empty;

    private string author = string.Empty;

    private string lastRun = string.Empty;

    private List<TaskAction> actions = new List<TaskAction>();

    private string nextRun = string.Empty;

    private List<ScheduleTrigger> triggers = new List<ScheduleTrigger>();

    public ScheduledTaskWithRunTimes()
    {
    }

    /// <summary>
    /// Stores every value as given and reads nothing from the scheduler, so the run times are
    /// whatever strings the caller passes.
    /// </summary>
    private ScheduledTaskWithRunTimes(string name, string path, string description, string author, bool isEnabled, TaskState state, string lastRun, List<ScheduleTrigger> triggers, string nextRun, List<TaskAction> actions)
    {
        Name = name;
        SetPath(path);
        SetDescription(description);
        SetAuthor(author);
        IsEnabled = isEnabled;
        SetState(state);
        SetLastRun(lastRun);
        Triggers = triggers;
        SetNextRun(nextRun);
        SetActions(actions);
    }

    /// <summary>
    /// Path must be set before Refresh, which looks the task up by it; the four values Refresh
    /// fills are not parameters here.
    /// </summary>
    private ScheduledTaskWithRunTimes(string name, string path, string description, string author, List<ScheduleTrigger> triggers, List<TaskAction> actions)
    {
        Name = name;
        SetPath(path);
        SetDescription(description);
        SetAuthor(author);
        Triggers = triggers;
        SetActions(actions);
        Refresh();
    }

    /// <summary>
    /// Copies references, so the copy shares both lists with the original; adding to a list through
    /// either one shows in both, and the two stay equal.
    /// </summary>
    private ScheduledTaskWithRunTimes(ScheduledTaskWithRunTimes other)
    {
        name = other.name;
        path = other.path;
        description = other.description;
        author = other.author;
        isEnabled = other.isEnabled;
        state = other.state;
        lastRun = other.lastRun;
        actions = other.actions;
        nextRun = other.nextRun;
        triggers = other.triggers;
    }

    public string Name
    {
        get
        {
            return name;
        }
        private set
        {
            name = value;
        }
    }

    public bool IsEnabled
    {
        get
        {
            return isEnabled;
        }
        // IsEnabled is public and part of Equals and GetHashCode, so setting it on an entry kept
        // in a hash set or as a dictionary key leaves it under its old hash.
        set
        {
            isEnabled = value;
        }
    }

    public List<ScheduleTrigger> Triggers
    {
        get
        {
            return triggers;
        }
        private set
        {
            triggers = value;
        }
    }

    public override string ToString()
    {
        StringBuilder stringBuilder = new StringBuilder(ResourceLookup.GetString(-2044676568));
        stringBuilder.Append(" { ");
        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }

        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    public static bool operator !=(ScheduledTaskWithRunTimes left, ScheduledTaskWithRunTimes right)
    {
        return !(left == right);
    }

    public static bool operator ==(ScheduledTaskWithRunTimes left, ScheduledTaskWithRunTimes right)
    {
        return (object)left == right || ((object)left != null && left.Equals(right));
    }

    public override int GetHashCode()
    {
        // Same mixing as Equals' field order: multiply by -1521134295 and add each field's hash,
        // wrapping on overflow; null strings add 0 and the lists add their reference-based hash.
        int hash = EqualityComparer<Type>.Default.GetHashCode(GetEqualityContract());
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(name);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(path);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(description);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(author);
        hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(isEnabled);
        hash = hash * -1521134295 + EqualityComparer<TaskState>.Default.GetHashCode(state);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(lastRun);
        hash = hash * -1521134295 + EqualityComparer<List<TaskAction>>.Default.GetHashCode(actions);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(nextRun);
        hash = hash * -1521134295 + EqualityComparer<List<ScheduleTrigger>>.Default.GetHashCode(triggers);
        return hash;
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as ScheduledTaskWithRunTimes);
    }

    public bool Equals(ScheduledTaskWithRunTimes other)
    {
        // Same reference short-circuit as the == operator; a null other or a different type then
        // returns false.
        if ((object)this == other)
        {
            return true;
        }

        if ((object)other == null || GetEqualityContract() != other.GetEqualityContract())
        {
            return false;
        }

        // EqualityComparer of List falls back to List's reference equality, so actions and
        // triggers match only when both entries hold the same list objects.
        return EqualityComparer<string>.Default.Equals(name, other.name)
            && EqualityComparer<string>.Default.Equals(path, other.path)
            && EqualityComparer<string>.Default.Equals(description, other.description)
            && EqualityComparer<string>.Default.Equals(author, other.author)
            && EqualityComparer<bool>.Default.Equals(isEnabled, other.isEnabled)
            && EqualityComparer<TaskState>.Default.Equals(state, other.state)
            && EqualityComparer<string>.Default.Equals(lastRun, other.lastRun)
            && EqualityComparer<List<TaskAction>>.Default.Equals(actions, other.actions)
            && EqualityComparer<string>.Default.Equals(nextRun, other.nextRun)
            && EqualityComparer<List<ScheduleTrigger>>.Default.Equals(triggers, other.triggers);
    }

    private void SetPath(string value) => path = value;

    private void SetDescription(string value) => description = value;

    private void SetAuthor(string value) => author = value;

    private void SetState(TaskState value) => state = value;

    private void SetLastRun(string value) => lastRun = value;

    private void SetNextRun(string value) => nextRun = value;

    private void SetActions(List<TaskAction> value) => actions = value;

    /// <summary>
    /// Reads the enabled flag, state and run times of the task at its path from the Task Scheduler.
    /// </summary>
    private void Refresh()
    {
        using TaskService service = new();
        // The TaskService is disposed when Refresh returns, so the values are copied out as
        // strings at once; DateTime.ToString uses the current culture, so the stored run times
        // follow its format.
        Microsoft.Win32.TaskScheduler.Task task = service.GetTask(path);
        (IsEnabled, state, lastRun, nextRun) = (task.Enabled, task.State, task.LastRunTime.ToString(), task.NextRunTime.ToString());
    }

    private Type GetEqualityContract() => typeof(ScheduledTaskWithRunTimes);

    private bool PrintMembers(StringBuilder builder)
    {
        // Lists go through object.ToString, which prints the list's type name rather than its
        // items.
        builder.Append("Name = ").Append(name).Append(", Path = ").Append(path).Append(", Description = ").Append(description).Append(", Author = ").Append(author).Append(", IsEnabled = ").Append(isEnabled).Append(", State = ").Append(state)
            .Append(", LastRun = ").Append(lastRun).Append(", Actions = ").Append(actions).Append(", NextRun = ").Append(nextRun).Append(", Triggers = ").Append(triggers);
        return true;
    }
}
