/*
 * Drives an update-check dialog. The constructor subscribes to TempPathHelper's state events and
 * starts the check. Each reported state is passed through Invoke, where it sets the message, the
 * busy flag and whether the accept command may run. Accepting starts the install on a worker
 * thread. Closing the window is refused while the state still holds its default value.
 */
using System.ComponentModel;

internal sealed partial class CheckingViewModel : ClosableViewModel
{
    private UpdateState state;
    private string message;
    private bool isChecking;

    public CheckingViewModel(BaseWindow owner) : base(owner)
    {
        // Subscribing before the check starts lets states raised by that call reach
        // OnStateChanged.
        TempPathHelper.StateChanged += OnStateChanged;
        TempPathHelper.CheckForUpdates();

        Message = Mibetix.Common.Wpf.Core.Language.Synchronization.Checking;
        IsChecking = true;

        AcceptCommand = new RelayCommand(Accept,
                                         CanAccept);
    }

    public string Message
    {
        get => message;
        set
        {
            if (message != value)
            {
                message = value;
                OnPropertyChanged(ResourceLookup.GetString(2041925095));
            }
        }
    }

    public bool IsChecking
    {
        get => isChecking;
        set
        {
            if (isChecking != value)
            {
                isChecking = value;
                OnPropertyChanged(ResourceLookup.GetString(2041951522));
            }
        }
    }

    public RelayCommand AcceptCommand { get; }

    public override void OnWindowClosing(
        object     sender,
        CancelEventArgs e)
    {
        if (state == default(UpdateState))
        {
            e.Cancel = true;
        }
        else
        {
            shutdownSource.Cancel();
        }
    }

    /// <summary>
    /// Shows the state's text on the UI thread and re-queries the buttons; Installing exits the
    /// program for the installer.
    /// </summary>
    private void OnStateChanged(UpdateState value) => Invoke(() =>
    {
        state = value;
        Message = UpdateDialogViewModel.GetMessage(value);
        IsChecking = value == UpdateState.Checking;
        // state is a plain field, so WPF must be told to re-query CanAccept, or the accept button
        // keeps its old enabled state.
        System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        if (value == UpdateState.Installing) System.Windows.Application.Current.Shutdown();
    });

    private void Accept(object parameter) => Task.Run(TempPathHelper.InstallUpdate);

    private bool CanAccept(object parameter) => state == UpdateState.UpdateAvailable;
}
