/*
 * Backs a window listing the paths included for disk cleaning. The constructor loads stored
 * entries into an observable collection, and users then add one directory or file through a
 * picker, or delete an entry after confirming. Every add writes to the store and then reloads, and
 * every delete removes the entry from both the list and the store. Both end by recounting the
 * sorted view into TotalCount and HasAvailableElements, while IsLoading mutes the
 * collection-changed recount during a load or delete. One cancellation token governs all
 * background work and is cancelled on window close, just before the store is disposed.
 */
using Mibetix.Common.Database;
using Mibetix.Common.Database.Entity;
using Mibetix.Common.Wpf.Core;
using Mibetix.Common.Wpf.Core.Language;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Data;

namespace Mibetix.Common.Wpf.View.Configuration.View.DiskCleaner.View.Included
{
    /// <summary>
    /// Store reads and writes go through _included, while list changes, recounts and dialogs run
    /// inside Invoke; Invoke, Owner and CancellationSource come from the base class.
    /// </summary>
    internal sealed class IncludedModel : CancellableWindowBase
    {
        /// <summary>
        /// Store handle used to read, add and delete included entries; it is created here and
        /// disposed in OnWindowClosing, so no store call may run after closing.
        /// </summary>
        private readonly DefaultNamedView _included;
        private bool _isLoading;
        private long _totalCount;
        private bool _hasAvailableElements;
        /// <summary>
        /// Default view of IncludedViewEntities; it carries the sort and is what SetCheckedChanges
        /// counts, so the count and the list on screen come from the same view.
        /// </summary>
        private readonly ICollectionView _includedViewEntities;

        public IncludedModel(BaseWindow windowOwner)
            : base(windowOwner)
        {
            _included = new DefaultNamedView();
            // Set before the view is hooked up, so collection changes during the first load are
            // ignored; LoadData recounts once at the end instead.
            IsLoading = true;
            HasAvailableElements = false;
            IncludedViewEntities = [];
            // GetDefaultView returns the view WPF shares for this collection, so the sort set in
            // OrderBy also applies to controls bound to the collection.
            _includedViewEntities = CollectionViewSource.GetDefaultView(IncludedViewEntities);
            _includedViewEntities.CollectionChanged += IncludedViewEntities_CollectionChanged;
            OrderBy();
            DeleteCommand = new RelayCommand<IncludedViewEntity>(Delete, null);
            AddDirectoriesCommand = new RelayCommand((execute) => { AddDirectories(); }, null);
            AddFilesCommand = new RelayCommand((execute) => { AddFiles(); }, null);
            LoadData();
        }

        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                if (_isLoading != value)
                {
                    _isLoading = value;
                    OnPropertyChanged(value: nameof(IsLoading));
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
                    OnPropertyChanged(value: nameof(TotalCount));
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
                    OnPropertyChanged(value: nameof(HasAvailableElements));
                }
            }
        }

        public ObservableCollection<IncludedViewEntity> IncludedViewEntities { get; set; }
        public RelayCommand<IncludedViewEntity> DeleteCommand { get; private set; }
        public RelayCommand AddDirectoriesCommand { get; private set; }
        public RelayCommand AddFilesCommand { get; private set; }

        private void IncludedViewEntities_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // While IsLoading is true, the load or delete that set it runs its own recount
            // afterwards, so skipping here avoids a duplicate.
            if (IsLoading)
            {
                return;
            }

            _ = Task.Run(() =>
            {
                Invoke(() =>
                {
                    SetCheckedChanges();
                });
            }, CancellationSource.Token);
        }

        private void OrderBy()
        {
            _includedViewEntities.SortDescriptions.Clear();
            // Replaces any earlier sort with a single ascending sort on Element.
            _includedViewEntities.SortDescriptions.Add(new SortDescription(nameof(IncludedViewEntity.Element), ListSortDirection.Ascending));
        }

        private void LoadData()
        {
            IsLoading = true;
            _ = Task.Run(() =>
            {
                // The store is read on a worker task, and the rows are merged into the list inside
                // Invoke afterwards.
                List<DriveCleanerEntity> diskCleanerEntities = _included.GetDriveCleanersIncluded();
                Invoke(() =>
                {
                    foreach (DriveCleanerEntity diskCleanerEntity in diskCleanerEntities)
                    {
                        IncludedViewEntity viewEntity = diskCleanerEntity.ToIncludedViewEntity();
                        // Matches on FullPath alone, ignoring case and kind, so rows already shown
                        // are kept and only new ones are added; after adding D:\a.txt, for
                        // example, the reload skips every listed row and adds just that one. Rows
                        // no longer in the store are not removed here.
                        bool exists = IncludedViewEntities.Any((includedViewEntity) =>
                        {
                            return includedViewEntity.DiskCleanerEntity.FullPath.Equals(diskCleanerEntity.FullPath, StringComparison.OrdinalIgnoreCase);
                        });

                        if (!exists)
                        {
                            IncludedViewEntities.Add(viewEntity);
                        }
                    }
                });
            }, CancellationSource.Token).ContinueWith((task) =>
            {
                // Runs after the merge task, queuing the recount before the next continuation
                // clears IsLoading.
                SetCheckedChanges();
            }, CancellationSource.Token).ContinueWith((task) =>
            {
                Invoke(() =>
                {
                    // Cleared last, so the additions made during the merge did not each trigger a
                    // recount.
                    IsLoading = false;
                });
            }, CancellationSource.Token);
        }

        private void SetCheckedChanges()
        {
            _ = Task.Run(() =>
            {
                Invoke(() =>
                {
                    // Counts through the view rather than the collection. With no entries,
                    // TotalCount is 0 and HasAvailableElements is false, which later makes the
                    // window's dialog result false.
                    IEnumerable<IncludedViewEntity> includedViewEntities = _includedViewEntities.Cast<IncludedViewEntity>();
                    TotalCount = includedViewEntities.Count();
                    HasAvailableElements = TotalCount > 0;
                });
            }, CancellationSource.Token);
        }

        private void Delete(IncludedViewEntity? includedViewEntity)
        {
            if (includedViewEntity is null)
            {
                return;
            }

            _ = Task.Run(() =>
            {
                Invoke(() =>
                {
                    // If the user declines the confirmation, neither the list nor the store
                    // changes.
                    if (ScanUi.ConfirmDialog.ShowAndConfirm(Owner, Confirmation.DeleteElement))
                    {
                        // Guards the removal below from the collection-changed recount; the
                        // continuation recounts instead.
                        IsLoading = true;
                        List<DriveCleanerEntity> onDeleteDiskCleanerEntities = [];

                        bool isRemoved = IncludedViewEntities.Remove(includedViewEntity);

                        // Only an entry actually found in the list is passed on; otherwise the
                        // store call receives an empty list.
                        if (isRemoved)
                        {
                            onDeleteDiskCleanerEntities.Add(includedViewEntity.DiskCleanerEntity);
                        }

                        _included.DeleteDriveCleanersIncluded(onDeleteDiskCleanerEntities);

                        IsLoading = false;
                    }
                });
            }, CancellationSource.Token).ContinueWith((task) =>
            {
                SetCheckedChanges();
            }, CancellationSource.Token);
        }

        private void AddDirectories()
        {
            Invoke(() =>
            {
                OpenFolderDialog folderDialog = new()
                {
                    Multiselect = false
                };

                // With Multiselect off, FolderNames holds only the chosen folder.
                bool? folderResult = folderDialog.ShowDialog();

                if (folderResult.GetValueOrDefault())
                {
                    AddSystemObjectType(SystemObjectKind.Directory, folderDialog.FolderNames);
                }
            });
        }

        private void AddFiles()
        {
            Invoke(() =>
            {
                // Existence checks are off, so a typed name for a file that does not exist yet is
                // accepted.
                OpenFileDialog fileDialog = new()
                {
                    CheckFileExists = false,
                    CheckPathExists = false,
                    Multiselect = false
                };

                bool? fileResult = fileDialog.ShowDialog();

                if (fileResult.GetValueOrDefault())
                {
                    AddSystemObjectType(SystemObjectKind.File, fileDialog.FileNames);
                }
            });
        }

        /// <summary>
        /// Builds entities for the picked paths, skips any already listed with the same kind and
        /// path (in any case), stores the rest and reloads.
        /// </summary>
        private void AddSystemObjectType(SystemObjectKind systemObjectType, string[] fullPaths)
        {
            List<DriveCleanerEntity> includedEntities = [];

            // Every new entry gets the same fixed settings: the ALL_FILES name, no recursion and
            // no directory deletion.
            const string fileDirectoryName = DriveCleanerEntity.ALL_FILES;
            const bool isRecursive = false;
            const bool isDeleteDirectory = false;

            foreach (string fullPath in fullPaths)
            {
                DriveCleanerEntity? includedEntity = null;

                if (systemObjectType == SystemObjectKind.Directory)
                {
                    includedEntity = DriveCleanerEntity.CreateDirectory(3009, string.Empty, false, string.Empty, string.Empty, false, true, CleanerKind.Simple, CleanupAction.Repair, fullPath, fileDirectoryName, isRecursive, isDeleteDirectory, string.Empty);
                }
                else if (systemObjectType == SystemObjectKind.File)
                {
                    includedEntity = DriveCleanerEntity.CreateFile(3009, string.Empty, false, string.Empty, string.Empty, false, true, CleanerKind.Simple, CleanupAction.Repair, fullPath);
                }

                if (includedEntity is null)
                {
                    return;
                }

                // Paths are compared without case, as LoadData compares them.
                bool exists = IncludedViewEntities.Any((includedViewEntity) =>
                {
                    return includedViewEntity.DiskCleanerEntity.SystemObjectType == includedEntity.SystemObjectType && includedViewEntity.DiskCleanerEntity.FullPath.Equals(includedEntity.FullPath, StringComparison.OrdinalIgnoreCase);
                });

                // Checks only against entries already listed, not against others in the same
                // batch; a listed directory C:\Temp, for example, makes a picked c:\temp directory
                // count as existing, so it is skipped.
                if (!exists)
                {
                    includedEntities.Add(includedEntity);
                }
            }

            // When every pick was already listed, nothing is stored and no reload runs.
            if (includedEntities.Count > 0)
            {
                _included.AddDriveCleanerIncluded(includedEntities);
                LoadData();
            }
        }

        public override void OnWindowClosing(object? sender, CancelEventArgs cancelEventArgs)
        {
            // The dialog result is true when the last recount found at least one entry.
            Owner.DialogResult = HasAvailableElements;
            // Cancelling the token first keeps pending continuations from touching the closed window
            // and the disposed store.
            CancellationSource.Cancel();
            _included.Dispose();
        }
    }
}
