using System;
using System.Windows.Input;

public sealed partial class RelayCommand : ICommand
{
	/// <summary>
	/// The action is required. A null predicate leaves the command without a condition on whether
	/// it can run.
	/// </summary>
	public RelayCommand(Action<object> action, Func<object, bool> func = null)
	{
		this.executeAction = action ?? throw new ArgumentNullException(ResourceStrings.acv(91622797));
		this.canExecutePredicate = func;
	}

	/// <summary>
	/// The event is forwarded to CommandManager.RequerySuggested, so WPF asks for the state again
	/// on its own triggers. Handlers are held by CommandManager, not by this object.
	/// </summary>
	public event EventHandler CanExecuteChanged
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
}
