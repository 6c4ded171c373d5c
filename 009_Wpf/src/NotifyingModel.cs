using System.ComponentModel;


/// <summary>
/// Base for models that raise PropertyChanged; the event starts with no subscribers.
/// </summary>
public abstract class NotifyingModel : INotifyPropertyChanged
{
    #region Constructor(s)

    protected NotifyingModel() { }

    #endregion

    #region Events

    public event PropertyChangedEventHandler? PropertyChanged;

    #endregion
}
