namespace App.Widgets;

/// <summary>
/// The System Manager's Optimize list over its view model: the entries, one button to add through
/// the startup selection and one on each row to delete it.
/// </summary>
public sealed partial class OptimizeWindow : BaseWindow
{
    public OptimizeWindow()
    {
        InitializeComponent();

        var viewModel = new OptimizeViewModel(this);

        Closing += viewModel.OnWindowClosing;

        DataContext = viewModel;
    }
}
