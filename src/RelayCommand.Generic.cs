/*
 * Wraps a delegate that takes a T as a WPF command. With no canExecute delegate it is always
 * enabled, and its enabled state is read again whenever CommandManager suggests a requery.
 */
using System;
using System.Windows.Input;

public sealed class RelayCommand<T> : ICommand
{
    private readonly Action<T> _execute;
    private readonly Func<T, bool> _canExecute;

    public RelayCommand(Action<T> execute, Func<T, bool> canExecute = null)
    {
        _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        _canExecute = canExecute;
    }

    public event EventHandler CanExecuteChanged
    {
        add => CommandManager.RequerySuggested += value;
        remove => CommandManager.RequerySuggested -= value;
    }

    /// <summary>
    /// The parameter is cast to T, so a parameter of another type throws.
    /// </summary>
    bool ICommand.CanExecute(object parameter) => _canExecute == null || _canExecute((T)parameter);

    void ICommand.Execute(object parameter) => _execute((T)parameter);
}
