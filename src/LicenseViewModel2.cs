/*
 * Backs a licence entry form whose fields raise change notifications only when a value really
 * changes. SaveLicense can run only once both Email and SerialNumber hold non-blank text. It marks
 * the form busy, runs the activation call in a Task.Run task, then hands the answer to Invoke.
 * There a valid answer closes the owner, and any other is turned into text by
 * LicenseStateTextConverter and flagged as a failure.
 */
using DelegateCommand = RelayCommand;

internal sealed partial class LicenseViewModel2 : ClosableViewModel
{
    #region Variable

    private bool _isValidating;
    private string _email;
    private string _serialNumber;
    private bool _isValidationFailure;
    private string _validationFailure;

    #endregion

    #region Constructor

    public LicenseViewModel2(BaseWindow mainViewModel) : base(mainViewModel)
    {
        // The fields start null, so the string setters below raise notifications, while the two
        // false values equal the defaults and raise none.
        IsValidating = false;
        IsValidationFailure = false;
        Email = string.Empty;
        SerialNumber = string.Empty;
        ValidationFailure = string.Empty;
        CreateAccountCommand = new DelegateCommand(_ => { ProcessLauncher.Open(Mibetix.Common.Wpf.Core.Configuration.Global.WebUrl); }, null);
        // The predicate is the only guard: a space-only email or serial number keeps the command
        // disabled.
        SaveLicenseCommand = new DelegateCommand(SaveLicense, p => !string.IsNullOrWhiteSpace(Email) && !string.IsNullOrWhiteSpace(SerialNumber));
    }

    #endregion

    #region Property

    public bool IsValidating
    {
        get { return _isValidating; }
        set
        {
            if (_isValidating != value)
            {
                _isValidating = value;
                OnPropertyChanged(nameof(IsValidating));
            }
        }
    }

    public string Email
    {
        get { return _email; }
        set
        {
            if (_email != value)
            {
                _email = value;
                OnPropertyChanged(nameof(Email));
            }
        }
    }

    public string SerialNumber
    {
        get { return _serialNumber; }
        set
        {
            if (_serialNumber != value)
            {
                _serialNumber = value;
                OnPropertyChanged(nameof(SerialNumber));
            }
        }
    }

    public bool IsValidationFailure
    {
        get { return _isValidationFailure; }
        set
        {
            if (_isValidationFailure != value)
            {
                _isValidationFailure = value;
                OnPropertyChanged(nameof(IsValidationFailure));
            }
        }
    }

    public string ValidationFailure
    {
        get { return _validationFailure; }
        set
        {
            if (_validationFailure != value)
            {
                _validationFailure = value;
                OnPropertyChanged(nameof(ValidationFailure));
            }
        }
    }

    public DelegateCommand CreateAccountCommand { get; private set; }
    public DelegateCommand SaveLicenseCommand { get; private set; }

    #endregion

    /// <summary>
    /// Asks the licence server for the licence, as the licence window does: a valid one closes the
    /// window, any other answer is shown as its state's text.
    /// </summary>
    private async void SaveLicense(object parameter)
    {
        IsValidating = true;
        // Clearing the flag before the await hides a failure left from an earlier attempt while
        // this one runs.
        IsValidationFailure = false;
        // Task.Run keeps the activation call off the calling thread; the third argument is passed
        // as null.
        var answer = await System.Threading.Tasks.Task.Run(() => LicenseContext.Activate(Email, SerialNumber, null));
        Invoke(() =>
        {
            IsValidating = false;
            if (LicenseChecker2.IsValid(answer))
            {
                Owner.Close();
                // Returning here leaves ValidationFailure untouched, so a success never shows
                // failure text.
                return;
            }

            ValidationFailure = (string)new App.Widgets.LicenseStateTextConverter().Convert(answer, typeof(string), null, null);
            // The flag is raised after the text is set, so the failure view appears with the new
            // message.
            IsValidationFailure = true;
        });
    }
}
