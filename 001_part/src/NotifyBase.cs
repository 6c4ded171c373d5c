using System.ComponentModel;

public abstract class NotifyBase : INotifyPropertyChanged
{
	protected NotifyBase()
	{
	}

	/// <summary>
	/// Raised by derived classes; nothing here invokes it.
	/// </summary>
	public event PropertyChangedEventHandler PropertyChanged;
}
