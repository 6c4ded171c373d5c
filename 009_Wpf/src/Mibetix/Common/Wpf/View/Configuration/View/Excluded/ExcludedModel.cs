using Mibetix.Common.Database;
using Mibetix.Common.Database.Entity;
using Mibetix.Common.Wpf.Core;
using Mibetix.Common.Wpf.Core.Language;
using Mibetix.Common.Wpf.View.Configuration.View.Excluded.Entity;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Data;

namespace Mibetix.Common.Wpf.View.Configuration.View.Excluded
{
    /// <summary>
    /// View model for paths protected from cleaning; same load, sort and count flow as the included
    /// list, plus a limit on entries.
    /// </summary>
    internal sealed class ExcludedModel : CancellableWindowBase
    {
        private readonly ExcludedRepository _excluded;
        private bool _isLoading;
        private long _totalCount;
        private bool _hasAvailableElements;
        private readonly ICollectionView _excludedViewEntities;

        public ExcludedModel(BaseWindow windowOwner)
            : base(windowOwner)
        {
            _excluded = new ExcludedRepository();
            IsLoading = true;
            HasAvailableElements = false;
            ExcludedViewEntities = [];
            _excludedViewEntities = CollectionViewSource.GetDefaultView(ExcludedViewEntities);
            _excludedViewEntities.CollectionChanged += ExcludedViewEntities_CollectionChanged;
            OrderBy();
            DeleteCommand = new RelayCommand2<ExcludedViewEntity>(Delete, null);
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

        public ObservableCollection<ExcludedViewEntity> ExcludedViewEntities { get; set; }
        public RelayCommand2<ExcludedViewEntity> DeleteCommand { get; private set; }

        private void ExcludedViewEntities_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // While loading, LoadData's continuation does the single recount, so per-row events
            // are ignored.
            if (IsLoading)
            {
                return;
            }

            _ = Task.Run(() =>
            {
                ExecuteInDispatcher(() =>
                {
                    SetCheckedChanges();
                });
            }, CancellationSource.Token);
        }

        private void OrderBy()
        {
            _excludedViewEntities.SortDescriptions.Clear();
            _excludedViewEntities.SortDescriptions.Add(new SortDescription(nameof(ExcludedViewEntity.Element), ListSortDirection.Ascending));
        }

        /// <summary>
        /// IsLoading is raised first so rows added below do not each trigger a recount.
        /// </summary>
        private void LoadData()
        {
            IsLoading = true;
            _ = Task.Run(() =>
            {
                List<ExcludedEntity> excludedEntities = _excluded.GetAll();
                ExecuteInDispatcher(() =>
                {
                    foreach (ExcludedEntity excludedEntity in excludedEntities)
                    {
                        ExcludedViewEntity excludedViewEntity = excludedEntity.ToExcludedViewEntity();
                        bool exists = ExcludedViewEntities.Any((excludedViewEntity) =>
                        {
                            // Duplicates at load are decided by AreEqual on the stored entity, not
                            // by the displayed text.
                            return excludedViewEntity.ExcludedEntity.AreEqual(excludedEntity);
                        });
                        
                        if (!exists)
                        {
                            ExcludedViewEntities.Add(excludedViewEntity);
                        }
                    }
                });
            }, CancellationSource.Token).ContinueWith((task) =>
            {
                // The recount runs before IsLoading is cleared so the count is set before change
                // events resume.
                SetCheckedChanges();
            }, CancellationSource.Token).ContinueWith((task) =>
            {
                ExecuteInDispatcher(() =>
                {
                    IsLoading = false;
                });
            }, CancellationSource.Token);
        }

        private void SetCheckedChanges()
        {
            _ = Task.Run(() =>
            {
                ExecuteInDispatcher(() =>
                {
                    // The count is read from the view so it matches the sorted rows the user sees.
                    IEnumerable<ExcludedViewEntity> excludedViewEntities = _excludedViewEntities.Cast<ExcludedViewEntity>();
                    TotalCount = excludedViewEntities.Count();
                    HasAvailableElements = TotalCount > 0;
                });
            }, CancellationSource.Token);
        }

        /// <summary>
        /// Nothing happens for a null row; storage changes only after confirmation and only for a
        /// row removed from the collection.
        /// </summary>
        private void Delete(ExcludedViewEntity? excludedViewEntity)
        {
            if (excludedViewEntity is null)
            {
                return;
            }

            _ = Task.Run(() =>
            {
                ExecuteInDispatcher(() =>
                {
                    if (IoKinds.MessageDialogs.ShowDialog(Host, Confirmation.DeleteElement))
                    {
                        IsLoading = true;
                        List<ExcludedEntity> identifiers = [];

                        bool isRemoved = ExcludedViewEntities.Remove(excludedViewEntity);

                        if (isRemoved)
                        {
                            identifiers.Add(excludedViewEntity.ExcludedEntity);
                        }

                        // Receives an empty list when the row was no longer in the collection.
                        _excluded.DeleteMany(identifiers);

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
            ExecuteInDispatcher(() =>
            {
                OpenFolderDialog measureClientAgentFolderOpenFileDialog = new()
                {
                    Multiselect = true
                };

                bool? measureClientAgentFolderResult = measureClientAgentFolderOpenFileDialog.ShowDialog();

                if (measureClientAgentFolderResult.GetValueOrDefault())
                {
                    AddSystemObjectType(IoKinds.EntryKind.Directory, measureClientAgentFolderOpenFileDialog.FolderNames);
                }
            });
        }

        private void AddFiles()
        {
            ExecuteInDispatcher(() =>
            {
                OpenFileDialog measureClientAgentOpenFileDialog = new()
                {
                    CheckFileExists = false,
                    CheckPathExists = true,
                    Multiselect = true
                };

                bool? measureClientAgentResult = measureClientAgentOpenFileDialog.ShowDialog();

                if (measureClientAgentResult.GetValueOrDefault())
                {
                    AddSystemObjectType(IoKinds.EntryKind.File, measureClientAgentOpenFileDialog.FileNames);
                }
            });
        }

        /// <summary>
        /// The limit is checked against the number picked before duplicates are dropped, so already
        /// listed paths still count toward it.
        /// </summary>
        private void AddSystemObjectType(IoKinds.EntryKind systemObjectType, string[] fullPaths)
        {
            if (_excluded.AreAboveLimit(fullPaths.Length))
            {
                // When over the limit nothing in the batch is added.
                IoKinds.MessageDialogs.ShowInformation(Host, Confirmation.ExclusionLimitReached);
                return;
            }

            List<ExcludedEntity> excludedEntities = [];

            foreach (string fullPath in fullPaths)
            {
                ExcludedEntity? excludedEntity = null;

                if (systemObjectType == IoKinds.EntryKind.Directory)
                {
                    excludedEntity = ExcludedEntity.CreateDirectory(fullPath);
                }
                else if (systemObjectType == IoKinds.EntryKind.File)
                {
                    excludedEntity = ExcludedEntity.CreateFile(fullPath);
                }

                // An unexpected kind ends the method without storing any earlier entries of the
                // batch.
                if (excludedEntity is null)
                {
                    return;
                }

                // Exact, case-sensitive path match of the same kind counts as already excluded.
                bool exists = ExcludedViewEntities.Any((excludedViewEntity) =>
                {
                    return excludedViewEntity.ExcludedEntity.SystemObjectType == excludedEntity.SystemObjectType && excludedViewEntity.ExcludedEntity.FullPath == excludedEntity.FullPath;
                });

                if (!exists)
                {
                    excludedEntities.Add(excludedEntity);
                }
            }

            // Storage and reload happen only when at least one new path remains.
            if (excludedEntities.Count > 0)
            {
                _excluded.AddMany(excludedEntities);
                LoadData();
            }
        }

        public override void OnWindowClosing(object? sender, CancelEventArgs cancelEventArgs)
        {
            _excluded.Dispose();
            // Cancelling stops queued continuations after the repository has been disposed.
            CancellationSource.Cancel();
        }
    }
}
