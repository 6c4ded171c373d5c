using System.Collections.Specialized;
using System.Windows.Data;
using Mibetix.Common.Database.Entity;

#region OptimizeViewModel
internal sealed partial class OptimizeViewModel : CancelableViewModelBase
{
    #region Properties

    private ScanProcessor _scanSession;

    private bool _isLoading;
    private long _totalCount;
    private bool _hasAvailableElements;

    private System.Collections.ObjectModel.ObservableCollection<ElementAction> _optimizeViewEntities;

    private readonly System.ComponentModel.ICollectionView _collectionView;
    #endregion

    #region Get/set

    public bool IsLoading
    {
        get => _isLoading;
        set
        {
            if (_isLoading != value)
            {
                _isLoading = value;
                OnPropertyChanged("IsLoading");
            }
        }
    }

    public long TotalCount
    {
        get => _totalCount;
        set
        {
            if (_totalCount != value)
            {
                _totalCount = value;
                OnPropertyChanged("TotalCount");
            }
        }
    }

    public bool HasAvailableElements
    {
        get => _hasAvailableElements;
        set
        {
            if (_hasAvailableElements != value)
            {
                _hasAvailableElements = value;
                OnPropertyChanged("HasAvailableElements");
            }
        }
    }

    public System.Collections.ObjectModel.ObservableCollection<ElementAction> OptimizeViewEntities
    {
        get => _optimizeViewEntities;
        set => _optimizeViewEntities = value;
    }

    public RelayCommand OpenSelectCommand { get; }
    public RelayCommand<ElementAction> SelectionChangedCommand { get; private set; }

    public RelayCommand<ElementAction> DeleteCommand { get; private set; }
    #endregion

    #region Constructor
    public OptimizeViewModel(BaseWindow context) : base(context)
    {
        IsLoading = true;
        HasAvailableElements = false;

        OptimizeViewEntities = [];
        // The default view is bound to this same collection, so replacing OptimizeViewEntities
        // later would leave the view on the old collection, and its setter raises no change
        // notice.
        _collectionView = CollectionViewSource.GetDefaultView(OptimizeViewEntities);
        _collectionView.CollectionChanged += UpdateView;
        // Called once directly because the CollectionChanged handler only fires on later changes.
        UpdateView();

        OpenSelectCommand = new(OpenSelect, null);

        SelectionChangedCommand = new RelayCommand<ElementAction>(UpdateView, null);
        DeleteCommand = new RelayCommand<ElementAction>(Delete, null);
        UpdateEntities();
    }
    #endregion

    #region Override
    public override void OnWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // The dialog result follows HasAvailableElements at the moment of closing.
        Owner.DialogResult = HasAvailableElements;

        // The session may never have been created, hence the null-conditional call.
        _scanSession?.Dispose();

        shutdownSource.Cancel();
    }
    #endregion

}
#endregion

/// <summary>
/// The Optimize entries: the startup entries that the scan finds while they are still enabled.
/// Rows are added through the selection and deleted one by one.
/// </summary>
internal sealed partial class OptimizeViewModel
{
    /// <summary>
    /// Lists the included Optimize entries, read off the UI thread.
    /// </summary>
    private void UpdateEntities() => Task.Run(() =>
    {
        using var scanner = new SystemScanner();
        var included = scanner.GetIncluded(SystemManagerAction.Optimize);
        Invoke(() =>
        {
            OptimizeViewEntities.Clear();
            foreach (var entity in included)
            {
                OptimizeViewEntities.Add(new ElementAction { Element = entity.Name, SystemObjectType = SystemObjectKind.Custom, ActionType = entity.SystemManagerType, SystemManagerIncludedEntity = entity });
            }

            IsLoading = false;
        });
    }, shutdownSource.Token);

    /// <summary>
    /// Deletes the row: the other rows stay the Optimize entries.
    /// </summary>
    private void Delete(ElementAction row)
    {
        using (var scanner = new SystemScanner()) scanner.SetIncluded(SystemManagerAction.Optimize, OptimizeViewEntities.Where(other => other != row).Select(other => other.SystemManagerIncludedEntity).ToList());
        OptimizeViewEntities.Remove(row);
    }

    private void UpdateView()
    {
        TotalCount = OptimizeViewEntities.Count;
        HasAvailableElements = TotalCount > 0;
    }

    private void UpdateView(object sender, NotifyCollectionChangedEventArgs e) => UpdateView();

    private void UpdateView(ElementAction row) => UpdateView();

    /// <summary>
    /// The startup selection; what it accepts becomes the Optimize entries, listed anew.
    /// </summary>
    private void OpenSelect(object parameter)
    {
        ElementSelectionViewModel.includedEntities = [];
        if (new App.Widgets.SelectionWindow(window => new ElementSelectionViewModel(window, SystemManagerAction.Optimize)) { Owner = this.Owner }.ShowDialog() != true || ElementSelectionViewModel.includedEntities.Count == 0) return;
        using (var scanner = new SystemScanner()) scanner.SetIncluded(SystemManagerAction.Optimize, ElementSelectionViewModel.includedEntities);
        UpdateEntities();
    }
}
