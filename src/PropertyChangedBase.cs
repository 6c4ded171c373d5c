using System.ComponentModel;

public abstract class NotifyBase001 : INotifyPropertyChanged
{
	protected NotifyBase001()
	{
	}

	/// <summary>
	/// Raised by derived classes; nothing here invokes it.
	/// </summary>
	public event PropertyChangedEventHandler PropertyChanged;
}
