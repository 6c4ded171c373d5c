/*
 * Wraps an action and an optional predicate as a WPF ICommand. It hooks change notifications to
 * CommandManager.RequerySuggested, so bound controls re-check whether they are enabled whenever
 * WPF raises that event.
 */
using System;
using System.Windows.Input;

public sealed partial class RelayCommand : ICommand
{
    private readonly Action<object> _execute;
    private readonly Func<object, bool>? _canExecute;

    public RelayCommand(Action<object> execute, Func<object, bool>? canExecute = null)
    {
        // Rejects a null action at construction, so Execute never calls a null delegate.
        _execute = execute ?? throw new ArgumentNullException(StringLookup.Get(-1838843458));
        _canExecute = canExecute;
    }

    public event EventHandler? CanExecuteChanged
    {
        add
        {
            CommandManager.RequerySuggested += value;
        }
        remove
        {
            CommandManager.RequerySuggested -= value;
        }
    }

    /// <summary>
    /// Without a predicate, the command is enabled for every parameter, including null.
    /// </summary>
    public bool CanExecute(object? parameter) => _canExecute == null || _canExecute(parameter);

    public void Execute(object? parameter) => _execute(parameter);
}
