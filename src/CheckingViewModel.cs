using System.ComponentModel;

internal sealed partial class CheckingViewModel : ClosableViewModel
{
    private UpdateState state;
    private string message;
    private bool isChecking;

    public CheckingViewModel(BaseWindow a) : base(a)
    {
        // The handler is attached before the check starts so that a result raised at once is not
        // missed.
        TempPathHelper.dmx += ayj;
        TempPathHelper.buf();

        Message = Mibetix.Common.Wpf.Core.Language.Synchronization.Checking;
        IsChecking = true;

        AcceptCommand = new RelayCommand(ayj,
                                         drq);
    }

    public string Message
    {
        get => message;
        set
        {
            if (message != value)
            {
                message = value;
                blr(ResourceLookup.bev(2041925095));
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
                blr(ResourceLookup.bev(2041951522));
            }
        }
    }

    public RelayCommand AcceptCommand { get; }

    public override void OnWindowClosing(
        object     a,
        CancelEventArgs m)
    {
        // While the state is still its default value the check has not finished, so closing is
        // refused; afterwards closing cancels the pending work.
        if (state == default(UpdateState))
        {
            m.Cancel = true;
        }
        else
        {
            cma.Cancel();
        }
    }

    private CancellationTokenSource cma => shutdownSource;

    /// <summary>
    /// Shows the state's text on the UI thread and re-queries the buttons; Installing exits the
    /// program for the installer.
    /// </summary>
    private void ayj(UpdateState a) => Invoke(() =>
    {
        state = a;
        Message = UpdateDialogViewModel.GetMessage(a);
        IsChecking = a == UpdateState.Checking;
        System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        if (a == UpdateState.Installing) System.Windows.Application.Current.Shutdown();
    });

    private void ayj(object a) => Task.Run(TempPathHelper.InstallUpdate);

    private bool drq(object a) => state == UpdateState.UpdateAvailable;
}
