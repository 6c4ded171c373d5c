/*
 * Lets derived view entities raise PropertyChanged; the three protected methods all lead to
 * OnPropertyChanged, which fills in the caller's member name when no name is given.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

public abstract class CheckableViewEntity : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged([CallerMemberName] string value = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(value));
    }

    protected void SetPropertyChanged(string value) => OnPropertyChanged(value);

    protected void NotifyPropertyChanged([CallerMemberName] string value = null) => OnPropertyChanged(value);
}
