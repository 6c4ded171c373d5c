using System.ComponentModel;

internal sealed partial class UpdateDialogViewModel : ClosableViewModel
{
    private UpdateState _state;
    private string _message;
    private bool _isChecking;
    private bool _hasUpdateAvailable;

    public UpdateDialogViewModel(BaseWindow applicationManager) : base(applicationManager)
    {
        // Subscribed before checking starts, so a state change raised by CheckForUpdates is not
        // missed.
        UpdateChecker.Subscribe(OnUpdateStateChanged);
        UpdateChecker.CheckForUpdates();

        Message = Mibetix.Common.Wpf.Core.Language.Update.Checking;
        IsChecking = true;
        HasUpdateAvailable = false;

        AcceptCommand = new DelegateCommand(Accept, CanAccept);
        CancelCommand = new DelegateCommand(CancelUpdate, CanCancel);
    }

    public string Message
    {
        get => _message;
        set
        {
            if (_message != value)
            {
                _message = value;
                OnPropertyChanged();
            }
        }
    }

    public bool IsChecking
    {
        get => _isChecking;
        set
        {
            if (_isChecking != value)
            {
                _isChecking = value;
                OnPropertyChanged();
            }
        }
    }

    public bool HasUpdateAvailable
    {
        get => _hasUpdateAvailable;
        set
        {
            if (_hasUpdateAvailable != value)
            {
                _hasUpdateAvailable = value;
                OnPropertyChanged();
            }
        }
    }

    public DelegateCommand AcceptCommand { get; }
    public DelegateCommand CancelCommand { get; }

    public override void OnWindowClosing(object sender, CancelEventArgs e)
    {
        // Closing is refused while a download or install is under way. The shutdown signal is sent
        // only when the close goes ahead.
        if (_state is UpdateState.Downloading or UpdateState.Installing)
        {
            e.Cancel = true;
            return;
        }

        shutdownSource.Cancel();
    }
}
