namespace App.Widgets;

public sealed partial class ViewWindow
{
    public ViewWindow(
        DialogArgs model)
    {
        InitializeComponent();

        // Same wiring as ModalDialogWindow, with ContentPanel in place of DialogContent.
        var viewModel = new WindowViewModel(this, model);

        Closing += viewModel.OnWindowClosing;

        var content = new ContentPanel
        {
            DataContext = viewModel
        };
        Content = content;
    }
}
