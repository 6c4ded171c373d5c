using System.ComponentModel;

/// <summary>
/// Base for entries that notify bindings when one of their properties changes.
/// </summary>
public abstract class CheckableViewEntity : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;
}
