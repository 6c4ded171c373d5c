/*
 * An abstract base that declares the PropertyChanged event without raising it anywhere in this
 * class.
 */
using System.ComponentModel;

public abstract class PropertyChangedBase : INotifyPropertyChanged
{
	protected PropertyChangedBase()
	{
	}

	public event PropertyChangedEventHandler PropertyChanged;
}
