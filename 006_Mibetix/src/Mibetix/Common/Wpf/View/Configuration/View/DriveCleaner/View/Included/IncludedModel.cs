namespace Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.View.Included
{
    using App.Widgets;
    using Mibetix.Common.Database.Entity;
    using Mibetix.Common.Wpf.Core.Extensions;
    using Mibetix.Common.Wpf.Core.Language;
    using Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.View.Included.Entity;
    using Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.View.Included.View.Directory;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Data;

    /// <inheritdoc />
    /// <summary>
    /// Class IncludedModel.
    /// Implements the <see cref="T:ClosableViewModel" />
    /// </summary>
    /// <seealso cref="T:ClosableViewModel" />
    internal sealed class IncludedModel : ClosableViewModel
    {
        #region Fields

        /// <summary>
        /// The application driveCleaner included
        /// </summary>
        private DefaultNamedView _included;

        /// <summary>
        /// The is loading
        /// </summary>
        private bool _isLoading;

        /// <summary>
        /// The total count
        /// </summary>
        private long _totalCount;

        /// <summary>
        /// The has available elements
        /// </summary>
        private bool _hasAvailableElements;

        /// <summary>
        /// The included view entities
        /// </summary>
        private readonly ICollectionView _includedViewEntities;

        #endregion

        #region Constructors

        /// <inheritdoc />
        ///  <summary>
        ///  Initializes a new instance of the <see cref="IncludedModel" /> class.
        ///  </summary>
        ///  <param name="windowOwner">The window owner.</param>
        public IncludedModel(BaseWindow windowOwner) : base(windowOwner)
        {
            // Starts in the loading state so the CollectionChanged handler ignores the initial
            // fill; LoadData clears the flag once the load and recount have been queued.
            IsLoading = true;

            HasAvailableElements = false;

            IncludedViewEntities = [];

            // Sorting, and the counts in SetCheckedChanges, go through this default view rather
            // than the raw collection, so the total reflects what the list shows.
            _includedViewEntities = CollectionViewSource.GetDefaultView(IncludedViewEntities);

            // Subscribed before any items are added so that later adds and removes update the
            // total count.
            _includedViewEntities.CollectionChanged += IncludedViewEntities_CollectionChanged;

            // The sort is applied once here; the view keeps it for every later insertion.
            OrderBy();

            AddDirectoryCommand = new(
                execute: _ => AddDirectory(), canExecute: null);

            AddFileCommand = new(
                execute: _ => AddFile(), canExecute: null);

            EditCommand = new(
                execute: Edit, canExecute: null);

            DeleteCommand = new(
                execute: Delete, canExecute: null);

            // The first load runs off the UI thread; the list stays empty until its UI-thread part
            // runs.
            LoadData();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether this instance is loading.
        /// </summary>
        /// <value><c>true</c> if this instance is loading; otherwise, <c>false</c>.</value>
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                if (_isLoading == value)
                {
                    return;
                }

                _isLoading = value;
                SetPropertyChanged(nameof(IsLoading));
            }
        }

        /// <summary>
        /// Gets or sets the total count.
        /// </summary>
        /// <value>The total count.</value>
        public long TotalCount
        {
            get => _totalCount;
            set
            {
                if (_totalCount == value)
                {
                    return;
                }

                _totalCount = value;
                SetPropertyChanged(nameof(TotalCount));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has available elements.
        /// </summary>
        /// <value><c>true</c> if this instance has available elements; otherwise, <c>false</c>.</value>
        public bool HasAvailableElements
        {
            get => _hasAvailableElements;
            set
            {
                if (_hasAvailableElements == value)
                {
                    return;
                }

                _hasAvailableElements = value;
                SetPropertyChanged(nameof(HasAvailableElements));
            }
        }

        /// <summary>
        /// Gets or sets the included view entities.
        /// </summary>
        /// <value>The included view entities.</value>
        public ObservableCollection<IncludedViewEntity> IncludedViewEntities { get; set; }

        /// <summary>
        /// Gets the edit command.
        /// </summary>
        /// <value>The edit command.</value>
        public RelayCommand<IncludedViewEntity> EditCommand { get; private set; }

        public RelayCommand AddDirectoryCommand { get; private set; }

        public RelayCommand AddFileCommand { get; private set; }

        /// <summary>
        /// Gets the delete command.
        /// </summary>
        /// <value>The delete command.</value>
        public RelayCommand<IncludedViewEntity> DeleteCommand { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Handles the CollectionChanged event of the IncludedViewEntities control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="notifyCollectionChangedEventArgs">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs" /> instance containing the event data.</param>
        private void IncludedViewEntities_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            // While a load or delete is in progress the recount is left to the code that set
            // IsLoading, so a batch of adds does not queue one recount per item.
            if (IsLoading)
            {
                return;
            }

            Task.Run(() => Invoke(SetCheckedChanges), shutdownSource.Token);
        }

        /// <summary>
        /// Orders the by.
        /// </summary>
        private void OrderBy()
        {
            _includedViewEntities.SortDescriptions.Clear();
            _includedViewEntities.SortDescriptions.Add(new SortDescription(nameof(IncludedViewEntity.Element), ListSortDirection.Ascending));
        }

        /// <summary>
        /// Loads the data.
        /// </summary>
        private void LoadData()
        {
            IsLoading = true;

            // Database read runs on a worker thread; only the collection updates are marshalled
            // back through Invoke, since an ObservableCollection bound to the view must change
            // on the UI thread.
            Task.Run(
                    () =>
                    {
                        // Created lazily on first load and reused afterwards, so edits and deletes
                        // hit the same instance that OnWindowClosing disposes.
                        _included ??= new DefaultNamedView();

                        var driveCleanerEntities = _included.GetDriveCleanersIncluded();

                        Invoke(
                            () =>
                            {
                                foreach (var driveCleanerEntity in driveCleanerEntities)
                                {
                                    var includedViewEntity = driveCleanerEntity.ToIncludedViewEntity();

                                    // Skips a stored row that is listed already, so reloading after
                                    // an add keeps one row per stored entry, and every stored entry
                                    // (c:\temp beside C:\Temp too) is listed and can be deleted.
                                    if (IncludedViewEntities.Any(includedViewEntity => includedViewEntity.DriveCleanerEntity.RowId == driveCleanerEntity.RowId))
                                    {
                                        continue;
                                    }

                                    IncludedViewEntities.Add(includedViewEntity);
                                }
                            });
                    },
                    shutdownSource.Token)
                .ContinueWith(_ => SetCheckedChanges(), shutdownSource.Token)
                .ContinueWith(_ => Invoke(() => IsLoading = false), shutdownSource.Token);
        }

        /// <summary>
        /// Sets the checked changes.
        /// </summary>
        private void SetCheckedChanges() =>
            Task.Run(() => Invoke(
                () =>
                {
                    // Counts through the view, so the value matches the rows the list shows.
                    var includedViewEntities = _includedViewEntities.Cast<IncludedViewEntity>();

                    TotalCount = includedViewEntities.Count();
                    // Zero entries leaves HasAvailableElements false, which becomes the window's
                    // dialog result on close.
                    HasAvailableElements = TotalCount > 0;
                }), shutdownSource.Token);

        /// <summary>
        /// Adds the directory.
        /// </summary>
        private void AddDirectory(IncludedViewEntity includedViewEntity = null) =>
            Invoke(
                () =>
                {
                    // With a null includedViewEntity the dialog opens empty for a new folder; with
                    // an entity it is prefilled for editing.
                    var win = new DirectoryWindow(_included ?? new DefaultNamedView(), includedViewEntity)
                    {
                        Owner = Owner
                    };

                    // On cancel nothing changes, so an edited entry stays in the database.
                    if (win.ShowDialog() != true)
                    {
                        return;
                    }

                    // Editing is done as delete then re-add: the dialog has already stored the new
                    // entry, so the old one is removed here before the reload. For a new folder
                    // the argument is null and nothing is deleted.
                    DeleteFromDatabaseAndView(includedViewEntity);

                    LoadData();
                });

        /// <summary>
        /// Adds the file.
        /// </summary>
        private void AddFile(IncludedViewEntity includedViewEntity = null) =>
            Invoke(
                () =>
                {
                    // Existence checks are off so a path that does not exist yet can still be
                    // chosen.
                    var openFileDialog = new OpenFileDialog
                    {
                        CheckFileExists = false,
                        CheckPathExists = false,
                        Multiselect = false
                    };

                    if (openFileDialog.ShowDialog() != true)
                    {
                        return;
                    }

                    var driveCleanerEntity = new List<DriveCleanerEntity>
                    {
                        DriveCleanerEntity.CreateFile(
                            id: 3009, string.Empty, isTranslatableName: false, string.Empty, string.Empty, hasWarning: false, isChecked: true, CleanerKind.Simple, CleanupAction.Repair, openFileDialog.FileName.CleanUnicodeCharacters())
                    };

                    // The old entry is removed before the new one is stored; when adding, the
                    // argument is null and this does nothing.
                    DeleteFromDatabaseAndView(includedViewEntity);

                    // Does nothing if _included has not been created by LoadData yet.
                    _included?.AddDriveCleanerIncluded(driveCleanerEntity);

                    LoadData();
                });

        /// <summary>
        /// Edits the specified included view entity.
        /// </summary>
        /// <param name="includedViewEntity">The included view entity.</param>
        private void Edit(IncludedViewEntity includedViewEntity)
        {
            if (includedViewEntity == null)
            {
                return;
            }

            // Entries that are neither file nor directory are ignored.
            if (includedViewEntity.DriveCleanerEntity.SystemObjectType == SystemObjectKind.File)
            {
                AddFile(includedViewEntity);
            }
            else if (includedViewEntity.DriveCleanerEntity.SystemObjectType == SystemObjectKind.Directory)
            {
                AddDirectory(includedViewEntity);
            }
        }

        /// <summary>
        /// Deletes the specified included view entity.
        /// </summary>
        /// <param name="includedViewEntity">The included view entity.</param>
        private void Delete(IncludedViewEntity includedViewEntity)
        {
            if (includedViewEntity == null)
            {
                return;
            }

            // The confirmation and removal run through Invoke; IsLoading is set around the
            // removal so the CollectionChanged handler does not queue its own recount, and the
            // continuation recounts once afterwards.
            Task.Run(
                    () => Invoke(
                        () =>
                        {
                            if (!ScanUi.ConfirmDialog.ShowAndConfirm(Owner, Confirmation.DeleteElement))
                            {
                                return;
                            }

                            IsLoading = true;

                            DeleteFromDatabaseAndView(includedViewEntity);

                            IsLoading = false;
                        }),
                    shutdownSource.Token)
                .ContinueWith(_ => SetCheckedChanges(), shutdownSource.Token);
        }

        /// <summary>
        /// Deletes from database and view.
        /// </summary>
        /// <param name="includedViewEntity">The included view entity.</param>
        private void DeleteFromDatabaseAndView(IncludedViewEntity includedViewEntity = null)
        {
            if (includedViewEntity == null)
            {
                return;
            }

            // The database delete happens only when the row was in the list, so a stale or
            // duplicate request does not delete twice.
            if (IncludedViewEntities.Remove(includedViewEntity))
            {
                _included?.DeleteDriveCleanersIncluded([includedViewEntity.DriveCleanerEntity]);
            }
        }

        #endregion

        #region ClosableViewModel members

        /// <inheritdoc />
        /// <summary>
        /// Called when [window closing].
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="cancelEventArgs">The System.ComponentModel.CancelEventArgs to use in the event.</param>
        public override void OnWindowClosing(object sender, CancelEventArgs cancelEventArgs)
        {
            // The caller gets true only when at least one entry is listed.
            Owner.DialogResult = HasAvailableElements;

            // Cancels any queued load or recount tasks that have not started yet, before the store
            // they use is disposed.
            shutdownSource.Cancel();

            _included?.Dispose();
        }

        #endregion
    }
}
