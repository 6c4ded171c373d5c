namespace App.Widgets;

public sealed partial class DialogContent
{
    /// <summary>
    /// ModalDialogWindow sets its DataContext to a WindowViewModel.
    /// </summary>
    public DialogContent()
    {
        InitializeComponent();
    }
}
