/*
 * Shows a message in a modal window whose MessageDialogViewModel, given the message and a confirm
 * flag, handles closing and backs a SidebarPanel.
 */
using System.Windows;

namespace ScanUi;

public sealed partial class ConfirmDialog : BaseWindow
{
    public ConfirmDialog(
        string message,
        bool confirm = false)
    {
        InitializeComponent();

        var context = new MessageDialogViewModel(this, message, confirm);
        Closing += context.OnWindowClosing;
        var content = new SidebarPanel
        {
            DataContext = context
        };
        Content = content;
    }

    /// <summary>
    /// Shows the message modally over the owner and ignores the dialog result.
    /// </summary>
    public static void Display(
        BaseWindow owner,
        string     message) =>
        new ConfirmDialog(message)
        {
            Owner = owner
        }.ShowDialog();

    /// <summary>
    /// Asks for confirmation; a null dialog result counts as false.
    /// </summary>
    public static bool ShowAndConfirm(
        BaseWindow owner,
        string     message) =>
        new ConfirmDialog(
            message: message,
            confirm: true
            )
        {
            Owner = owner
        }.ShowDialog().GetValueOrDefault();
}
