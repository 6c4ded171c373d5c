using Mibetix.Common.Database.Entity;

internal sealed partial class LicenseActivationViewModel : CancelableViewModelBase
{
	private bool isValidating;

	private string email;

	private string serialNumber;

	private bool isValidationFailure;

	private string validationFailure;

	public bool IsValidating
	{
		get
		{
			return isValidating;
		}
		set
		{
			if (isValidating != value)
			{
				isValidating = value;
				OnPropertyChanged(StringDecoder.Decode(1634452163));
			}
		}
	}

	public string Email
	{
		get
		{
			return email;
		}
		set
		{
			if (email != value)
			{
				email = value;
				OnPropertyChanged(StringDecoder.Decode(1634452220));
			}
		}
	}

	public string SerialNumber
	{
		get
		{
			return serialNumber;
		}
		set
		{
			if (serialNumber != value)
			{
				serialNumber = value;
				OnPropertyChanged(StringDecoder.Decode(1634409617));
			}
		}
	}

	public bool IsValidationFailure
	{
		get
		{
			return isValidationFailure;
		}
		set
		{
			if (isValidationFailure != value)
			{
				isValidationFailure = value;
				OnPropertyChanged(StringDecoder.Decode(1634452192));
			}
		}
	}

	public string ValidationFailure
	{
		get
		{
			return validationFailure;
		}
		set
		{
			if (validationFailure != value)
			{
				validationFailure = value;
				OnPropertyChanged(StringDecoder.Decode(1634451994));
			}
		}
	}

	public RelayCommand CreateAccountCommand { get; private set; }

	public RelayCommand SaveLicenseCommand { get; private set; }

	/// <summary>
	/// Every field starts empty or false, so the bound controls start blank with no validation
	/// error shown.
	/// </summary>
	public LicenseActivationViewModel(ViewModelContext context)
		: base(context)
	{
		IsValidating = false;
		IsValidationFailure = false;
		Email = string.Empty;
		SerialNumber = string.Empty;
		// Empty string rather than null, which keeps bindings from ever receiving a null message.
		ValidationFailure = string.Empty;
		CreateAccountCommand = new RelayCommand(CreateAccount);
		// Whether saving is allowed is decided by CanSaveLicense, so the command's enabled state
		// follows that check.
		SaveLicenseCommand = new RelayCommand(SaveLicense, CanSaveLicense);
	}
}
