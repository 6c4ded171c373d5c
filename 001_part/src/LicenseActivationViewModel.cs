using System.Threading.Tasks;

using Mibetix.DuplicateFinder.Window.Commercial.Subscription;

internal sealed partial class LicenseActivationViewModel : ViewModelBase
{
    #region FIELDS

    private bool isValidating;

    private string email;
    private string serialNumber;

    private bool isValidationFailure;
    private string validationFailure;

    private DelegateCommand donateNowCommand;
    private DelegateCommand createAccountCommand;
    private DelegateCommand changeLicenseCommand;

    #endregion // FIELDS

    #region CONSTRUCTOR

    /// <summary>
    /// When result is given, the licence change starts at once on a thread-pool thread.
    /// ChangeLicense then runs off the UI thread, while the command runs it on the caller's thread.
    /// </summary>
    public LicenseActivationViewModel(AppContext owner, ActivationRequest? result = null) : base(owner)
    {
        #region Core

        this.IsValidating = false;
        this.IsValidationFailure = false;

        this.Email = string.Empty;
        this.SerialNumber = string.Empty;
        this.ValidationFailure = string.Empty;

        #endregion // Core

        #region Command

        this.DonateNowCommand = new DelegateCommand
        (
            SubscriptionWindow.DonateNow,
            null
        );

        this.CreateAccountCommand = new DelegateCommand
        (
            SubscriptionWindow.CreateAccountOnWeb,
            null
        );

        // Captures the constructor's result, so every later run of the command reuses that same
        // request, possibly null.
        this.ChangeLicenseCommand = new DelegateCommand(_ => ChangeLicense(result), null);

        #endregion // Command

        if (result != null)
        {
            // The task is not awaited, and any exception it throws goes unobserved.
            Task.Run(() => ChangeLicense(result));
        }
    }

    #endregion // CONSTRUCTOR

    #region PROPERTIES

    public bool IsValidating
    {
        get => this.isValidating;
        set
        {
            if (this.isValidating != value)
            {
                this.isValidating = value;
                OnPropertyChanged(nameof(this.IsValidating));
            }
        }
    }

    public string Email
    {
        get => this.email;
        set
        {
            if (this.email != value)
            {
                this.email = value;
                OnPropertyChanged(nameof(this.Email));
            }
        }
    }

    public string SerialNumber
    {
        get => this.serialNumber;
        set
        {
            if (this.serialNumber != value)
            {
                this.serialNumber = value;
                OnPropertyChanged(nameof(this.SerialNumber));
            }
        }
    }

    public bool IsValidationFailure
    {
        get => this.isValidationFailure;
        set
        {
            if (this.isValidationFailure != value)
            {
                this.isValidationFailure = value;
                OnPropertyChanged(nameof(this.IsValidationFailure));
            }
        }
    }

    public string ValidationFailure
    {
        get => this.validationFailure;
        set
        {
            if (this.validationFailure != value)
            {
                this.validationFailure = value;
                OnPropertyChanged(nameof(this.ValidationFailure));
            }
        }
    }

    public DelegateCommand DonateNowCommand
    {
        get => this.donateNowCommand;
        private set => this.donateNowCommand = value;
    }

    public DelegateCommand CreateAccountCommand
    {
        get => this.createAccountCommand;
        private set => this.createAccountCommand = value;
    }

    public DelegateCommand ChangeLicenseCommand
    {
        get => this.changeLicenseCommand;
        private set => this.changeLicenseCommand = value;
    }

    #endregion // PROPERTIES
}
