/*
 * Adds attached properties to PasswordBox that show whether text is present, rate the password,
 * and run a command on Enter. Setting Monitor to true subscribes OnPasswordChanged and OnKeyDown,
 * and setting it back to false unsubscribes them. While subscribed, each password edit updates
 * HasText and recomputes Strength from the SecureString. Pressing Enter runs EnterCommand with
 * EnterCommandParameter when the command can execute.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Widgets;

public static class PasswordBoxHelper
{
    /// <summary>
    /// Only OnPasswordChanged sets this, through the private SetHasText. It stays false until the
    /// first password change.
    /// </summary>
    public static readonly DependencyProperty HasTextProperty = DependencyProperty.RegisterAttached(StringLookup.Get(-1834261542), typeof(bool), typeof(PasswordBoxHelper), new PropertyMetadata(false));
    /// <summary>
    /// OnMonitorChanged runs only when the value actually changes, so setting true twice does not
    /// subscribe the handlers twice.
    /// </summary>
    public static readonly DependencyProperty MonitorProperty = DependencyProperty.RegisterAttached(StringLookup.Get(-1834261548), typeof(bool), typeof(PasswordBoxHelper), new PropertyMetadata(false, OnMonitorChanged));
    public static readonly DependencyProperty EnterCommandProperty = DependencyProperty.RegisterAttached(StringLookup.Get(-1834261562), typeof(ICommand), typeof(PasswordBoxHelper));
    public static readonly DependencyProperty EnterCommandParameterProperty = DependencyProperty.RegisterAttached(StringLookup.Get(-1834261515), typeof(object), typeof(PasswordBoxHelper), new PropertyMetadata());
    /// <summary>
    /// Holds 1, 2 or 3 as computed by GetStrength. It is 1 by default, before any password change.
    /// </summary>
    public static readonly DependencyProperty StrengthProperty = DependencyProperty.RegisterAttached(StringLookup.Get(-1834261615), typeof(int), typeof(PasswordBoxHelper), new PropertyMetadata(1));

    public static bool GetMonitor(DependencyObject element) => (bool)element.GetValue(MonitorProperty);
    public static void SetMonitor(DependencyObject element, bool value) => element.SetValue(MonitorProperty, value);
    public static bool GetHasText(DependencyObject element) => (bool)element.GetValue(HasTextProperty);
    private static void SetHasText(DependencyObject element, bool value) => element.SetValue(HasTextProperty, value);
    public static ICommand GetEnterCommand(DependencyObject element) => (ICommand)element.GetValue(EnterCommandProperty);
    public static void SetEnterCommand(DependencyObject element, ICommand value) => element.SetValue(EnterCommandProperty, value);
    public static object GetEnterCommandParameter(DependencyObject element) => element.GetValue(EnterCommandParameterProperty);
    public static void SetEnterCommandParameter(DependencyObject element, object value) => element.SetValue(EnterCommandParameterProperty, value);
    public static int GetStrength(DependencyObject element) => (int)element.GetValue(StrengthProperty);
    public static void SetStrength(DependencyObject element, int value) => element.SetValue(StrengthProperty, value);

    private static void OnMonitorChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
    {
        // Elements that are not a PasswordBox are ignored, so the property has no effect on them.
        if (element is not PasswordBox passwordBox)
            return;

        if ((bool)e.NewValue)
        {
            passwordBox.PasswordChanged += OnPasswordChanged;
            passwordBox.KeyDown += OnKeyDown;
        }
        else
        {
            passwordBox.PasswordChanged -= OnPasswordChanged;
            passwordBox.KeyDown -= OnKeyDown;
        }
    }

    private static void OnPasswordChanged(object sender, RoutedEventArgs e)
    {
        PasswordBox passwordBox = (PasswordBox)sender;
        // Password.Length drops to 0 when the box is cleared, so HasText becomes false again.
        SetHasText(passwordBox, passwordBox.Password.Length > 0);
        if (GetMonitor(passwordBox))
            SetStrength(passwordBox, GetStrength(passwordBox.SecurePassword));
    }

    private static void OnKeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key != Key.Enter)
            return;

        PasswordBox passwordBox = (PasswordBox)sender;
        ICommand command = GetEnterCommand(passwordBox);
        object parameter = GetEnterCommandParameter(passwordBox);

        // A null command, or one whose CanExecute returns false, leaves the key unhandled so it
        // keeps routing. Only an executed command marks the key handled.
        if (command?.CanExecute(parameter) == true)
        {
            command.Execute(parameter);
            e.Handled = true;
        }
    }

    /// <summary>
    /// Rates the password from its length and regex flags. For example, 12 characters with
    /// hasLower, hasUpper and hasDigit true pass the first test and score 2 because the length is
    /// under 20. The same flags plus hasSpec at 25 characters score 3.
    /// </summary>
    private static int GetStrength(SecureString password)
    {
        // A null or empty password scores 1 without being copied out of the SecureString.
        if (password == null || password.Length == 0)
            return 1;

        nint pointer = Marshal.SecureStringToBSTR(password);
        string text;
        int strength;

        try
        {
            text = Marshal.PtrToStringBSTR(pointer);

            bool hasLower = Regex.IsMatch(text, StringLookup.Get(-1834261632));
            bool hasUpper = Regex.IsMatch(text, StringLookup.Get(-1834261571));
            bool hasDigit = Regex.IsMatch(text, StringLookup.Get(-1834261586));
            bool hasSpec = Regex.IsMatch(text, StringLookup.Get(-1834261669));

            bool foundCase = hasLower && hasUpper;
            // Only tested when foundCase is false, since either flag satisfies the first check.
            bool foundOtherChars = !foundCase && Regex.IsMatch(text, StringLookup.Get(-1834261682));

            // The score is 1 if the text is under 10 characters, has no digit match, or has
            // neither case flag. Past that, fewer than 20 characters or no hasSpec match gives 2.
            if (text.Length < 10 || (!foundOtherChars && !foundCase) || !hasDigit)
                strength = 1;
            else if (text.Length < 20 || !hasSpec)
                strength = 2;
            else
                strength = 3;
        }
        finally
        {
            // Zeroes and frees the unmanaged BSTR copy even if a regex call throws.
            Marshal.ZeroFreeBSTR(pointer);
        }

        return strength;
    }
}
