namespace Mibetix.Common.Wpf.View.Configuration.View.Excluded;

/// <summary>
/// Window that hosts the view for the excluded entities list.
/// Initializes <see cref="ExcludedModel"/> and sets its content to <see cref="ExcludedView"/>.
/// </summary>

public partial class ExcludedWindow : BaseWindow
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ExcludedWindow"/> class.
    /// </summary>

    public ExcludedWindow()
    {
        InitializeComponent();

        var model = new ExcludedModel(this);
        // Closing the window lets the model dispose its store and cancel its background work.
        Closing += model.OnWindowClosing;

        // The model becomes the data context, so the ListView binding to ExcludedViewEntities
        // resolves against it.
        var view = new ExcludedView { DataContext = model };
        Content = view;
    }
}
