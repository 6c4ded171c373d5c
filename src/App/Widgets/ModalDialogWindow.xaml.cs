
/*
 * Shows DialogArgs in an owned modal dialog: a WindowViewModel over this window and the args backs
 * DialogContent and handles Closing; ShowModal treats a null dialog result as false.
 */
namespace App.Widgets;

public sealed partial class ModalDialogWindow
{
    public ModalDialogWindow(
        DialogArgs model)
    {
        InitializeComponent();

        var viewModel = new WindowViewModel(this, model);

        Closing += viewModel.OnWindowClosing;

        var content = new DialogContent
        {
            DataContext = viewModel
        };
        Content = content;
    }

    public static bool ShowModal(
        BaseWindow owner,
        DialogArgs model) => new ModalDialogWindow(model)
    {
        Owner = owner
    }.ShowDialog() ?? false;
}
