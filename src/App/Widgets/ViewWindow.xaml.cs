namespace App.Widgets;

public sealed partial class ViewWindow
{
    public ViewWindow(
        DialogArgs model)
    {
        InitializeComponent();

        // Same wiring as ModalDialogWindow, but with a window view model and ContentPanel.
        var viewModel = new WindowViewModel(this, model);

        Closing += viewModel.OnWindowClosing;

        var content = new ContentPanel
        {
            DataContext = viewModel
        };
        Content = content;
    }
}
