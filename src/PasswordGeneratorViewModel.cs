/*
 * Backs a password generator window. Each option setter that changes a value raises its
 * notification and builds a new password through PasswordBuilder.Build, so Password follows the
 * current options. GeneratePasswordCommand rebuilds on demand, guarded by CanGeneratePassword, and
 * CopyCommand puts the text it is given on the clipboard.
 */
using System.Windows;
using System;

internal sealed partial class PasswordGeneratorViewModel : ClosableViewModel
{
    private string password;
    private bool hasLowercase;
    private bool hasUppercase;
    private bool hasNumbers;
    private bool hasSymbols;
    private string symbols;
    private int length;
    private readonly RelayCommand<string> copyCommand;
    public PasswordGeneratorViewModel(BaseWindow owner) : base(owner)
    {
        // Each option starts at its field default, so every assignment here counts as a change and
        // builds a password; the first ones run with Length 0 and Symbols null.
        HasLowercase = true;
        HasUppercase = true;
        HasNumbers = true;
        HasSymbols = true;
        Symbols = "+-_=";
        Length = 20;
        // This clears the password built when Length became 20, so the call at the end of the
        // constructor is what leaves a generated one.
        Password = string.Empty;
        copyCommand = new RelayCommand<string>(CopyToClipboard, null);
        // CanGeneratePassword guards this command, and && binds tighter than ||, so symbols count
        // only when Symbols is non-empty: symbols alone with Symbols "" gives false, as does
        // Length 0.
        generatePasswordCommand = new RelayCommand(OnGeneratePassword, CanGeneratePassword);
        GeneratePassword();
    }
    public string Password
    {
        get
        {
            return password;
        }
        set
        {
            if (password != value)
            {
                password = value;
                OnPropertyChanged(nameof(Password));
            }
        }
    }
    public bool HasLowercase
    {
        get
        {
            return hasLowercase;
        }
        set
        {
            if (hasLowercase != value)
            {
                hasLowercase = value;
                OnPropertyChanged(nameof(HasLowercase));
                // Setters build without asking CanGeneratePassword, so Build also receives a zero
                // length or no character set when the user chooses them.
                GeneratePassword();
            }
        }
    }
    public bool HasUppercase
    {
        get
        {
            return hasUppercase;
        }
        set
        {
            if (hasUppercase != value)
            {
                hasUppercase = value;
                OnPropertyChanged(nameof(HasUppercase));
                GeneratePassword();
            }
        }
    }
    public bool HasNumbers
    {
        get
        {
            return hasNumbers;
        }
        set
        {
            if (hasNumbers != value)
            {
                hasNumbers = value;
                OnPropertyChanged(nameof(HasNumbers));
                GeneratePassword();
            }
        }
    }
    public bool HasSymbols
    {
        get
        {
            return hasSymbols;
        }
        set
        {
            if (hasSymbols != value)
            {
                hasSymbols = value;
                OnPropertyChanged(nameof(HasSymbols));
                GeneratePassword();
            }
        }
    }
    public string Symbols
    {
        get
        {
            return symbols;
        }
        set
        {
            if (symbols != value)
            {
                symbols = value;
                OnPropertyChanged(nameof(Symbols));
                // Changing Symbols rebuilds even while HasSymbols is false; the text is then
                // passed to Build as null.
                GeneratePassword();
            }
        }
    }
    public int Length
    {
        get
        {
            return length;
        }
        set
        {
            if (length != value)
            {
                length = value;
                OnPropertyChanged(nameof(Length));
                GeneratePassword();
            }
        }
    }
    public RelayCommand<string> CopyCommand
    {
        get
        {
            return copyCommand;
        }
    }
    public RelayCommand GeneratePasswordCommand
    {
        get
        {
            return generatePasswordCommand;
        }
    }

    private readonly RelayCommand generatePasswordCommand;

    /// <summary>
    /// A new password from the chosen sets; the setters run it before Symbols and Length are set.
    /// </summary>
    private void GeneratePassword() =>
        Password = PasswordBuilder.Build(Length, HasLowercase, HasUppercase, HasNumbers, HasSymbols ? Symbols : null);

    /// <summary>
    /// A length and at least one set of characters.
    /// </summary>
    private bool CanGeneratePassword(object parameter) =>
        Length > 0 && (HasLowercase || HasUppercase || HasNumbers || HasSymbols && !string.IsNullOrEmpty(Symbols));

    private void OnGeneratePassword(object parameter) => GeneratePassword();

    /// <summary>
    /// WPF's Clipboard.SetText throws on a null string, so the command must be given text.
    /// </summary>
    private void CopyToClipboard(string text) => Clipboard.SetText(text);
}
