using System.ComponentModel;
using System.Runtime.CompilerServices;

/// <summary>
/// Base for entries that notify bindings when one of their properties changes.
/// </summary>
public abstract class CheckableViewEntity : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
