/*
 * Shows the licence held in LicenseContext. The change command opens a modal subscription window
 * and then reloads the licence, so any change shows.
 */
using AppDefaults = LicenseContext;
using DelegateCommand = RelayCommand;
using ItemModel = LicenseInfo;

internal sealed partial class LicenseViewModel : ClosableViewModel
{
	private ItemModel licenseEntity;

	public LicenseViewModel(BaseWindow a) : base(a)
	{
		LicenseEntity = AppDefaults.LicenseEntity;
		changeCommand = new DelegateCommand(new Action<object>(ChangeLicense), null);
	}

	public ItemModel LicenseEntity
	{
		get
		{
			return licenseEntity;
		}
		set
		{
			if (licenseEntity != value)
			{
				licenseEntity = value;
				OnPropertyChanged(StringLookup.Get(-1834277172));
			}
		}
	}

	public DelegateCommand ChangeLicenseCommand
	{
		get
		{
			return changeCommand;
		}
	}

	private readonly DelegateCommand changeCommand;

	/// <summary>
	/// Opens the licence window, then shows the licence the program holds afterwards.
	/// </summary>
	private void ChangeLicense(object parameter)
	{
		// ShowDialog blocks until the window closes, so the next line reads the licence as the
		// window left it.
		new Mibetix.DuplicateFinder.Window.Commercial.Subscription.SubscriptionWindow { Owner = Owner }.ShowDialog();
		LicenseEntity = AppDefaults.LicenseEntity;
	}
}
