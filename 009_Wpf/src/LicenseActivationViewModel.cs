internal sealed partial class LicenseActivationViewModel : CancellableWindowBase
{
    private bool isValidating;
    private string email;
    private string serialNumber;
    private bool isValidationFailure;
    private string validationFailure;

    public LicenseActivationViewModel(BaseWindow window)
      : base(window)
    {
        // The bools already default to false, so these two assignments raise no notification. The
        // strings go from null to empty, which notifies and gives bindings an empty value instead
        // of null.
        this.IsValidating = false;
        this.IsValidationFailure = false;
        this.Email = string.Empty;
        this.SerialNumber = string.Empty;
        this.ValidationFailure = string.Empty;
        // CreateAccount is static and uses no instance state. It has no can-execute check.
        this.CreateAccountCommand = new RelayCommand(new System.Action<object>(LicenseActivationViewModel.CreateAccount), (System.Func<object, bool>)null);
        // SaveLicense is enabled only while CanSaveLicense returns true.
        this.SaveLicenseCommand = new RelayCommand(new System.Action<object>(this.SaveLicense), new System.Func<object, bool>(this.CanSaveLicense));
    }

    public bool IsValidating
    {
        get => this.isValidating;
        set
        {
            if (this.isValidating == value)
                return;
            this.isValidating = value;
            this.OnPropertyChanged(ResourceStrings.GetString(91637277));
        }
    }

    public string Email
    {
        get => this.email;
        set
        {
            // The == comparison on strings is ordinal, so changing only letter case still counts
            // as a change and notifies.
            if (this.email == value)
                return;
            this.email = value;
            this.OnPropertyChanged(ResourceStrings.GetString(91636200));
        }
    }

    public string SerialNumber
    {
        get => this.serialNumber;
        set
        {
            if (this.serialNumber == value)
                return;
            this.serialNumber = value;
            this.OnPropertyChanged(ResourceStrings.GetString(91634512));
        }
    }

    public bool IsValidationFailure
    {
        get => this.isValidationFailure;
        set
        {
            if (this.isValidationFailure == value)
                return;
            this.isValidationFailure = value;
            this.OnPropertyChanged(ResourceStrings.GetString(91636220));
        }
    }

    public string ValidationFailure
    {
        get => this.validationFailure;
        set
        {
            if (this.validationFailure == value)
                return;
            this.validationFailure = value;
            this.OnPropertyChanged(ResourceStrings.GetString(91636182));
        }
    }

    public RelayCommand CreateAccountCommand
    {
        get => this.createAccountCommand;
        private set => this.createAccountCommand = value;
    }

    public RelayCommand SaveLicenseCommand
    {
        get => this.saveLicenseCommand;
        private set => this.saveLicenseCommand = value;
    }
}
