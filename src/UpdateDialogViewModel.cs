/*
 * Drives the update dialog from update states. The constructor subscribes to
 * TempPathHelper.StateChanged and starts a check. Each state then goes through Invoke into
 * OnUpdateStateChanged, which stores it in _state, refreshes the bound message and flags, and
 * makes WPF re-query both commands, whose enabled state is read from _state. Accept runs the
 * install on a worker thread and Cancel closes the window. Closing is refused while downloading or
 * installing; otherwise it cancels shutdownSource and unsubscribes from the static event.
 */
using System.ComponentModel;

internal sealed partial class UpdateDialogViewModel : ClosableViewModel
{
    private UpdateState _state;
    private string _message;
    private bool _isChecking;
    private bool _hasUpdateAvailable;

    public UpdateDialogViewModel(BaseWindow owner) : base(owner)
    {
        // Subscribes before starting the check so that no state the check raises is missed.
        TempPathHelper.StateChanged += OnUpdateStateChanged;
        TempPathHelper.CheckForUpdates();

        // The bound values start at the checking state.
        Message = Mibetix.Common.Wpf.Core.Language.Update.Checking;
        IsChecking = true;
        HasUpdateAvailable = false;

        AcceptCommand = new RelayCommand(Accept, CanAccept);
        CancelCommand = new RelayCommand(CancelUpdate, CanCancel);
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

    public RelayCommand AcceptCommand { get; }
    public RelayCommand CancelCommand { get; }

    public override void OnWindowClosing(object sender, CancelEventArgs e)
    {
        // Matches CanCancel: while downloading or installing, the close is cancelled and the
        // subscription is kept.
        if (_state is UpdateState.Downloading or UpdateState.Installing)
        {
            e.Cancel = true;
            return;
        }

        shutdownSource.Cancel();
        // A closed window takes no more states: a later check has a window of its own.
        TempPathHelper.StateChanged -= OnUpdateStateChanged;
    }

    /// <summary>
    /// The state's Language.Update text.
    /// </summary>
    internal static string GetMessage(UpdateState state) => state switch
    {
        UpdateState.AlreadyUpdated => Mibetix.Common.Wpf.Core.Language.Update.AlreadyUpdated,
        UpdateState.UpdateAvailable => Mibetix.Common.Wpf.Core.Language.Update.UpdateAvailable,
        UpdateState.Downloading => Mibetix.Common.Wpf.Core.Language.Update.DownloadingUpdate,
        UpdateState.Installing => Mibetix.Common.Wpf.Core.Language.Update.InstallingUpdate,
        UpdateState.ServerFailure => Mibetix.Common.Wpf.Core.Language.Update.ServerFailure,
        UpdateState.ConnectionLimitReached => Mibetix.Common.Wpf.Core.Language.Update.ConnectionLimitReached,
        _ => Mibetix.Common.Wpf.Core.Language.Update.Checking
    };

    /// <summary>
    /// The window stays hidden until an update is offered. An up-to-date program or a failure is
    /// told in a message over the window's owner (the hidden window cannot own one), and the window
    /// closes; Installing exits the program, so that the installer can replace it.
    /// </summary>
    private void OnUpdateStateChanged(UpdateState state) => Invoke(() =>
    {
        // _state is set first because CanAccept and CanCancel read it during the requery raised
        // below.
        _state = state;
        Message = GetMessage(state);
        // For example, Checking gives IsChecking true and HasUpdateAvailable false;
        // UpdateAvailable gives the reverse.
        IsChecking = state == UpdateState.Checking;
        HasUpdateAvailable = state == UpdateState.UpdateAvailable;
        System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        // Checking and Downloading only update the bound values and leave the window as it is.
        switch (state)
        {
            case UpdateState.UpdateAvailable:
                Owner.Visibility = System.Windows.Visibility.Visible;
                break;
            case UpdateState.AlreadyUpdated:
                // Owner.Owner must be a BaseWindow, or the cast throws.
                ScanUi.ConfirmDialog.Display((BaseWindow)Owner.Owner, Mibetix.Common.Wpf.Core.Language.Confirmation.InstallationUpToDate);
                Owner.Close();
                break;
            case UpdateState.ServerFailure or UpdateState.ConnectionLimitReached:
                ScanUi.ConfirmDialog.Display((BaseWindow)Owner.Owner, Mibetix.Common.Wpf.Core.Language.Confirmation.InstallationUpdateFailure);
                Owner.Close();
                break;
            case UpdateState.Installing:
                System.Windows.Application.Current.Shutdown();
                break;
        }
    });

    /// <summary>
    /// Downloads and starts the offered installer, off the UI thread.
    /// </summary>
    private void Accept(object parameter) => Task.Run(TempPathHelper.InstallUpdate);

    /// <summary>
    /// Accept is enabled only while an update is offered.
    /// </summary>
    private bool CanAccept(object parameter) => _state == UpdateState.UpdateAvailable;

    private void CancelUpdate(object parameter) => Owner.Close();

    /// <summary>
    /// For example, UpdateAvailable or ServerFailure allows cancelling, while Downloading does not.
    /// </summary>
    private bool CanCancel(object parameter) => _state is not (UpdateState.Downloading or UpdateState.Installing);
}
