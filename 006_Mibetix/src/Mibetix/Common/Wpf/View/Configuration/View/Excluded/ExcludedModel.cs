using App.Widgets;
using Mibetix.Common.Database.Entity;
using Mibetix.Common.Wpf.Core.Language;
using Mibetix.Common.Wpf.View.Configuration.View.Excluded.Entity;
using Microsoft.Win32;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;

namespace Mibetix.Common.Wpf.View.Configuration.View.Excluded;

/// <summary>
/// Model for managing the excluded entities.
/// Allows loading excluded entities, adding directories and files, and deleting them.
/// </summary>

internal sealed class ExcludedModel : ClosableViewModel
{
    #region Fields

    private bool _isLoading;
    private long _totalCount;
    private bool _hasAvailableElements;

    private OptionsPage _excluded;
    private readonly ICollectionView _excludedViewEntities;

    #endregion

    #region Constructors and destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ExcludedModel" /> class.
    /// </summary>

    public ExcludedModel(BaseWindow windowOwner) : base(windowOwner)
    {
        // Loading starts true before the view is hooked up, so the initial fill does not trigger a
        // count refresh for every added item.
        IsLoading = true;
        HasAvailableElements = false;

        ExcludedViewEntities = [];

        // Sorting and counting go through the default view of the collection, not the collection
        // itself.
        _excludedViewEntities = CollectionViewSource.GetDefaultView(ExcludedViewEntities);
        _excludedViewEntities.CollectionChanged += ExcludedViewEntities_CollectionChanged;

        // The list is kept sorted by the Element property in ascending order.
        OrderBy();

        DeleteCommand = new(Delete);
        AddDirectoriesCommand = new(_ => AddDirectories());
        AddFilesCommand = new(_ => AddFiles());

        LoadData();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets a value indicating whether it is loading.
    /// </summary>

    public bool IsLoading
    {
        get => _isLoading;
        set
        {
            if (_isLoading != value)
            {
                _isLoading = value;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// Gets a value indicating the total count.
    /// </summary>

    public long TotalCount
    {
        get => _totalCount;
        set
        {
            if (_totalCount != value)
            {
                _totalCount = value;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// Gets a value indicating whether it has available elements.
    /// </summary>

    public bool HasAvailableElements
    {
        get => _hasAvailableElements;
        set
        {
            if (_hasAvailableElements != value)
            {
                _hasAvailableElements = value;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// Gets or sets the collection of visual entities representing excluded items.
    /// </summary>

    public ObservableCollection<ExcludedViewEntity> ExcludedViewEntities { get; set; }

    #endregion

    #region Commands

    public RelayCommand<ExcludedViewEntity> DeleteCommand { get; private set; }

    public RelayCommand AddDirectoriesCommand { get; private set; }

    public RelayCommand AddFilesCommand { get; private set; }

    #endregion

    #region Collection events

    private void ExcludedViewEntities_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) 
    { 
        // While loading or deleting, per-item refreshes are skipped; those paths refresh the
        // counts themselves once they finish.
        if (IsLoading)
        {
            return;
        }
        Task.Run(() => Invoke(SetCheckedChanges), shutdownSource.Token);
    }

    #endregion

    #region Methods

    private void OrderBy()
    {
        _excludedViewEntities.SortDescriptions.Clear();
        _excludedViewEntities.SortDescriptions.Add(new SortDescription("Element", ListSortDirection.Ascending));
    }

    private void LoadData()
    {
        IsLoading = true;
        Task.Run(() =>
        {
            // The store is created on the first load. Until then it is null, and adding is refused
            // as if the limit had been reached.
            _excluded ??= new OptionsPage();

            var excludedEntities = _excluded.GetAll();

            Invoke(() =>
                {
                    foreach (var excludedEntity in excludedEntities)
                    {
                        var excludedViewEntity = excludedEntity.ToExcludedViewEntity();
                        // Entries already shown are skipped, so calling LoadData again after an
                        // add appends only the new ones.
                        if (!ExcludedViewEntities.Any(excludedViewEntity => excludedViewEntity.ExcludedEntity.AreEqual(excludedEntity)))
                        {
                            ExcludedViewEntities.Add(excludedViewEntity);
                        }
                    }
                });
        }, shutdownSource.Token).ContinueWith(_ =>
        {
            SetCheckedChanges();
        }, shutdownSource.Token).ContinueWith(_ =>
        {
            // Cleared last, after the count refresh is queued, so later collection changes refresh
            // the counts again.
            Invoke(() => IsLoading = false);
        }, shutdownSource.Token);
    }

    private void SetCheckedChanges()
    {
        Task.Run(() =>
        {
            Invoke(() =>
            {
                // Counts what the view exposes, and TotalCount drives HasAvailableElements.
                var elements = _excludedViewEntities.Cast<ExcludedViewEntity>();

                TotalCount = elements.Count();
                HasAvailableElements = TotalCount > 0;
            });
        }, shutdownSource.Token);
    }

    private void Delete(ExcludedViewEntity excludedViewEntity)
    {
        // A null argument is ignored without asking the user.
        if (excludedViewEntity == null)
        {
            return;
        }

        Task.Run(() =>
        {
            Invoke(() =>
            {
                if (ScanUi.ConfirmDialog.ShowAndConfirm(Owner, Confirmation.DeleteElement))
                {
                    // Set so the Remove below does not trigger a refresh; the continuation
                    // refreshes the counts instead.
                    IsLoading = true;

                    List<Database.Entity.ExcludedEntity> excludedEntities = [];

                    // The entry is deleted from the store only if it was actually in the list.
                    if (ExcludedViewEntities.Remove(excludedViewEntity))
                    {
                        excludedEntities.Add(excludedViewEntity.ExcludedEntity);
                    }

                    _excluded?.Delete(excludedEntities);

                    IsLoading = false;
                }
            });
        }, shutdownSource.Token)
        .ContinueWith(_ => 
        {
            SetCheckedChanges();
        }, shutdownSource.Token);
    }

    #endregion

    #region Add

    private void AddDirectories()
    {
        Invoke(() =>
        {
            OpenFolderDialog openFileDialog = new OpenFolderDialog() { Multiselect = true };
            if (openFileDialog.ShowDialog() == true)
            {
                AddSystemObjectType(SystemObjectKind.Directory, openFileDialog.FolderNames);
            }
        });
    }

    private void AddFiles()
    {
        Invoke(() =>
        {
            // The file does not have to exist, but its folder does.
            OpenFileDialog openFileDialog = new()
            {
                CheckFileExists = false,
                CheckPathExists = true,
                Multiselect = true
            };
            if (openFileDialog.ShowDialog() == true)
            {
                AddSystemObjectType(SystemObjectKind.File, openFileDialog.FileNames);
            }
        });
    }

    private void AddSystemObjectType(SystemObjectKind systemObjectType, string[] fullPaths)
    {
        // The limit is checked against the number of selected paths, before any already listed are
        // removed. With no store yet, the limit message is shown.
        if (_excluded?.HasExcludedLimit(fullPaths.Length) ?? true)
        {
            ScanUi.ConfirmDialog.Display(Owner, Confirmation.ExclusionLimitReached);
            return;
        }

        List<Database.Entity.ExcludedEntity> excludedEntities = [];

        foreach (var fullPath in fullPaths)
        {
            Database.Entity.ExcludedEntity excludedEntity = null;

            if (systemObjectType == SystemObjectKind.Directory)
            {
                excludedEntity = Database.Entity.ExcludedEntity.CreateDirectory(fullPath);
            }
            else if (systemObjectType == SystemObjectKind.File)
            {
                excludedEntity = Database.Entity.ExcludedEntity.CreateFile(fullPath);
            }

            // An unknown kind or a null result ends the whole add, so entries gathered earlier in
            // the loop are not stored.
            if (excludedEntity == null)
            {
                return;
            }

            // Compares kind and exact path string against the entries currently shown.
            if (!ExcludedViewEntities.Any(excludedViewEntity => excludedViewEntity.ExcludedEntity.SystemObjectType == excludedEntity.SystemObjectType &&
                                                                excludedViewEntity.ExcludedEntity.FullPath == excludedEntity.FullPath))
            {
                excludedEntities.Add(excludedEntity);
            }
        }

        // If every selected path was already listed, nothing is stored and the list is not
        // reloaded.
        if (excludedEntities.Count > 0)
        {
            _excluded?.AddOrUpdate(excludedEntities);

            LoadData();
        }
    }

    #endregion
    #region Dispose

    public override void OnWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // The store is disposed first, and then pending background work is cancelled.
        _excluded?.Dispose();
        
        shutdownSource.Cancel();
    }

    #endregion
}
