namespace App.Widgets;

/// <summary>
/// A selection of the System Manager in two tabs, Custom and Intelligent, over the view model
/// made on it; it closes with the view model's answer.
/// </summary>
public sealed partial class SelectionWindow : BaseWindow
{
    public SelectionWindow(Func<BaseWindow, CancelableViewModelBase> createViewModel)
    {
        InitializeComponent();

        var viewModel = createViewModel(this);

        Closing += viewModel.OnWindowClosing;

        DataContext = viewModel;
    }
}
