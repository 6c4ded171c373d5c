/*
 * Drives the licence activation window. Saving sends the entered e-mail and serial number, with no
 * edition, to LicenseContext.Activate on a worker. The answer is handled through Invoke: the
 * window closes when LicenseChecker2.IsValid accepts it, and otherwise shows the converted state
 * text. A LicenseState given to the constructor makes ChangeLicenseCommand ask for that edition
 * and starts one such request at once. IsValidating and IsValidationFailure frame each request.
 */
using System.Threading.Tasks;

using Mibetix.DuplicateFinder.Window.Commercial.Subscription;
using DelegateCommand = RelayCommand;

internal sealed partial class LicenseActivationViewModel : ClosableViewModel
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
    /// With a null result, nothing starts on its own, and ChangeLicenseCommand asks without an
    /// edition.
    /// </summary>
    public LicenseActivationViewModel(BaseWindow owner, LicenseState? result = null) : base(owner)
    {
        #region Core

        this.IsValidating = false;
        this.IsValidationFailure = false;

        // Empty text here keeps CanSaveLicense false until both fields hold non-whitespace text.
        this.Email = string.Empty;
        this.SerialNumber = string.Empty;
        this.ValidationFailure = string.Empty;

        #endregion // Core

        #region Command

        // Both handlers are SubscriptionWindow methods; with null as CanExecute these commands are
        // always enabled.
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

        // The lambda captures result, so every use repeats the constructor's edition.
        this.ChangeLicenseCommand = new DelegateCommand(_ => ChangeLicense(result), null);
        this.SaveLicenseCommand = new DelegateCommand(SaveLicense, CanSaveLicense);

        #endregion // Command

        if (result != null)
        {
            // Started on a worker and not awaited. ChangeLicense reads Email and SerialNumber when
            // its inner task runs, so at this point they are normally the empty strings set above.
            Task.Run(() => ChangeLicense(result));
        }
    }

    #endregion // CONSTRUCTOR

    #region PROPERTIES

    /// <summary>
    /// The setters raise PropertyChanged only when the value differs.
    /// </summary>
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

    /// <summary>
    /// Set once in the constructor; CanSaveLicense decides whether it is enabled.
    /// </summary>
    public DelegateCommand SaveLicenseCommand { get; private set; }

    /// <summary>
    /// Asks the licence server for the licence (of the edition given, if any) off the UI thread: a
    /// valid one closes the window, any other answer is shown as its state's text.
    /// </summary>
    private async void ChangeLicense(LicenseState? kind)
    {
        IsValidating = true;
        // Clears an earlier failure so the old message hides while the new request runs.
        IsValidationFailure = false;
        // Email and SerialNumber are read inside the worker lambda, so they hold the values
        // current when it starts.
        var answer = await Task.Run(() => LicenseContext.Activate(Email, SerialNumber, kind));
        Invoke(() =>
        {
            IsValidating = false;
            if (LicenseChecker2.IsValid(answer))
            {
                // Closes the window and returns, leaving IsValidationFailure false.
                Owner.Close();
                return;
            }

            // The converter is called directly with a null parameter and culture, and its result
            // is cast to string.
            ValidationFailure = (string)new App.Widgets.LicenseStateTextConverter().Convert(answer, typeof(string), null, null);
            // Set after the text, so the failure shows with its new message.
            IsValidationFailure = true;
        });
    }

    /// <summary>
    /// Passes no edition, unlike ChangeLicenseCommand.
    /// </summary>
    private void SaveLicense(object parameter) => ChangeLicense(null);

    /// <summary>
    /// Email "a@b" with SerialNumber "  " gives false, because whitespace-only text counts as
    /// missing.
    /// </summary>
    private bool CanSaveLicense(object parameter) => !string.IsNullOrWhiteSpace(Email) && !string.IsNullOrWhiteSpace(SerialNumber);
}
