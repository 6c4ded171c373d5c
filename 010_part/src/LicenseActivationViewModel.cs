using System.Threading.Tasks;

internal sealed partial class LicenseActivationViewModel : NotifyBase
{
    private bool _IsValidating;
    private string _Email;
    private string _SerialNumber;
    private bool _IsValidationFailure;
    private string _ValidationFailure;

    /// <summary>
    /// A licence kind given here starts a licence change in the background as soon as the view
    /// model is built.
    /// </summary>
    public LicenseActivationViewModel(AppContext handler, LicenseKind? licenseKind = default) : base(handler)
    {
        IsValidating = false;
        IsValidationFailure = false;
        Email = string.Empty;
        SerialNumber = string.Empty;
        ValidationFailure = string.Empty;
        DonateNowCommand = new RelayCommand(ExecuteDonateNowCommand, null);
        CreateAccountCommand = new RelayCommand(ExecuteCreateAccountCommand, null);
        // The lambda captures licenseKind, so the command always acts on the kind given at
        // construction.
        ChangeLicenseCommand = new RelayCommand(_ => ExecuteChangeLicenseCommand(licenseKind), null);

        if (licenseKind.HasValue)
        {
            // Not awaited. The constructor returns while the change is still running, and
            // exceptions from that task are not seen here.
            Task.Run(() => ChangeLicense(licenseKind));
        }
    }

    public bool IsValidating
    {
        get => _IsValidating;
        set
        {
            if (_IsValidating != value)
            {
                _IsValidating = value;
                // The property name comes from a resource lookup, so the resource must yield
                // exactly "IsValidating" for bindings to refresh.
                OnPropertyChanged(ResourceStrings.GetString(-1949177730));
            }
        }
    }

    public string Email
    {
        get => _Email;
        set
        {
            if (_Email != value)
            {
                _Email = value;
                OnPropertyChanged(ResourceStrings.GetString(-1949177751));
            }
        }
    }

    public string SerialNumber
    {
        get => _SerialNumber;
        set
        {
            if (_SerialNumber != value)
            {
                _SerialNumber = value;
                OnPropertyChanged(ResourceStrings.GetString(-1949223182));
            }
        }
    }

    public bool IsValidationFailure
    {
        get => _IsValidationFailure;
        set
        {
            if (_IsValidationFailure != value)
            {
                _IsValidationFailure = value;
                OnPropertyChanged(ResourceStrings.GetString(-1949177763));
            }
        }
    }

    public string ValidationFailure
    {
        get => _ValidationFailure;
        set
        {
            if (_ValidationFailure != value)
            {
                _ValidationFailure = value;
                OnPropertyChanged(ResourceStrings.GetString(-1949177801));
            }
        }
    }

    public RelayCommand DonateNowCommand
    {
        get => donateNowCommand;
        private set => donateNowCommand = value;
    }

    public RelayCommand CreateAccountCommand
    {
        get => createAccountCommand;
        private set => createAccountCommand = value;
    }

    public RelayCommand ChangeLicenseCommand
    {
        get => changeLicenseCommand;
        private set => changeLicenseCommand = value;
    }
}
