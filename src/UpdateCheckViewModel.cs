using System.ComponentModel;

internal sealed partial class UpdateCheckViewModel : ClosableViewModel
{
	private UpdateState state;
	private string message;
	private bool isChecking;
	private readonly RelayCommand acceptCommand;

	public UpdateCheckViewModel(BaseWindow owner) : base(owner)
	{
		// Subscribes before starting the check so a state change raised at once is not missed.
		TempPathHelper.StateChanged += OnStateChanged;
		TempPathHelper.CheckForUpdates();
		Message = Mibetix.Common.Wpf.Core.Language.Synchronization.Checking;
		// IsChecking is set after the check starts; the check's states come on the UI thread, after
		// this constructor, so none is overwritten here back to true.
		IsChecking = true;
		acceptCommand = new RelayCommand(Accept, CanAccept);
	}

	public string Message
	{
		get
		{
			return message;
		}
		set
		{
			if (message != value)
			{
				message = value;
				OnPropertyChanged(StringLookup.Get(-1834244431));
			}
		}
	}

	public bool IsChecking
	{
		get
		{
			return isChecking;
		}
		set
		{
			if (isChecking != value)
			{
				isChecking = value;
				OnPropertyChanged(StringLookup.Get(-1834262048));
			}
		}
	}

	public RelayCommand AcceptCommand
	{
		get
		{
			return acceptCommand;
		}
	}

	public override void OnWindowClosing(object? sender, CancelEventArgs e)
	{
		// Closing is blocked while a check runs; once it ends, the close goes ahead and the
		// shutdown source is cancelled.
		if (state == UpdateState.Checking)
		{
			e.Cancel = true;
			return;
		}
		shutdownSource.Cancel();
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
		System.Windows.Input.CommandManager.InvalidateRequerySuggested();
		if (value == UpdateState.Installing) System.Windows.Application.Current.Shutdown();
	});

	private void Accept(object parameter) => Task.Run(TempPathHelper.InstallUpdate);

	private bool CanAccept(object parameter) => state == UpdateState.UpdateAvailable;
}
