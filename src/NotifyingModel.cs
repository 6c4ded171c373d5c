using System.ComponentModel;

#region NotifyingModel
public abstract class NotifyingModel : INotifyPropertyChanged
{
    #region Events

    public event PropertyChangedEventHandler PropertyChanged;
    #endregion
    #region Life
    protected NotifyingModel()
    {

    }
    #endregion
}

#endregion
