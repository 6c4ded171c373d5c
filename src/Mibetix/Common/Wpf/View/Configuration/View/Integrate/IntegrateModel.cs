/*
 * Backs the integration settings view. It builds a fixed list of entries and shows them through
 * the default collection view, grouped by Section and sorted by Section then Element. It saves a
 * toggle when CheckOrUncheckCommand runs. Grouping and sorting are set up before LoadData fills
 * the collection, so entries are placed in order as they are added. Each toggle writes the entry's
 * IsChecked back to the configuration property it was read from, then saves the configuration.
 */
using Mibetix.Common.Wpf.View.Configuration.View.Integrate.Entity;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Data;

namespace Mibetix.Common.Wpf.View.Configuration.View.Integrate
{
    using Language = Mibetix.Common.Wpf.Core.Language;

    internal sealed class IntegrateModel : ClosableViewModel
    {
        private readonly ICollectionView _integrateViewEntities;

        public IntegrateModel(BaseWindow windowOwner) : base(windowOwner)
        {
            IntegrateViewEntities = new ObservableCollection<IntegrateViewEntity>();
            // GetDefaultView returns the same view to every control bound to this collection, so
            // the grouping and sorting set here apply to the bound list.
            _integrateViewEntities = CollectionViewSource.GetDefaultView(IntegrateViewEntities);
            _integrateViewEntities.GroupDescriptions.Add(new PropertyGroupDescription("Section"));

            OrderBy();

            CheckOrUncheckCommand = new RelayCommand<IntegrateViewEntity>(CheckOrUncheck, null);

            LoadData();
        }

        public ObservableCollection<IntegrateViewEntity> IntegrateViewEntities { get; set; }

        public RelayCommand<IntegrateViewEntity> CheckOrUncheckCommand { get; private set; }

        #region Methods

        /// <summary>
        /// Clearing first stops repeated calls from adding duplicate sort keys; Element orders the
        /// entries within each section.
        /// </summary>
        private void OrderBy()
        {
            _integrateViewEntities.SortDescriptions.Clear();
            _integrateViewEntities.SortDescriptions.Add(new SortDescription("Section", ListSortDirection.Ascending));
            _integrateViewEntities.SortDescriptions.Add(new SortDescription("Element", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Adds seven entries for four applications. The same property name can appear under
        /// several applications, because each one is resolved against that application's own
        /// configuration class.
        /// </summary>
        private void LoadData()
        {
            IntegrateViewEntities.Clear();

            IntegrateViewEntities.Add(IntegrateViewEntity.Create(ResourceNames.PasswordManager, "IntegrateFileExtension", Language.Settings.IntegrateFileExtension));

            IntegrateViewEntities.Add(IntegrateViewEntity.Create(ResourceNames.DriveAnalyzer, "IntegrateDriveContextMenu", Language.Settings.IntegrateDriveContextMenu));

            IntegrateViewEntities.Add(IntegrateViewEntity.Create(ResourceNames.DuplicateFinder, "IntegrateDriveContextMenu", Language.Settings.IntegrateDriveContextMenu));
            IntegrateViewEntities.Add(IntegrateViewEntity.Create(ResourceNames.DuplicateFinder, "IntegrateFolderContextMenu", Language.Settings.IntegrateFolderContextMenu));

            IntegrateViewEntities.Add(IntegrateViewEntity.Create(ResourceNames.DataShredder, "IntegrateDriveContextMenu", Language.Settings.IntegrateDriveContextMenu));
            IntegrateViewEntities.Add(IntegrateViewEntity.Create(ResourceNames.DataShredder, "IntegrateFileContextMenu", Language.Settings.IntegrateFileContextMenu));
            IntegrateViewEntities.Add(IntegrateViewEntity.Create(ResourceNames.DataShredder, "IntegrateFolderContextMenu", Language.Settings.IntegrateFolderContextMenu));
        }

        /// <summary>
        /// A null parameter is ignored. If the class or property is missing, nothing is set but the
        /// configuration is still saved. Any exception is swallowed, so the entry keeps its
        /// IsChecked value even though it was not saved.
        /// </summary>
        private void CheckOrUncheck(IntegrateViewEntity? integrateViewEntity)
        {
            if (integrateViewEntity is null)
                return;

            try
            {
                PropertyInfo? property = Type.GetType($"Mibetix.Common.Wpf.Core.Configuration.{integrateViewEntity.ApplicationType}")?.GetProperty(integrateViewEntity.PropertyName, BindingFlags.Static | BindingFlags.Public);
                property?.SetValue(null, integrateViewEntity.IsChecked);

                Mibetix.Common.Wpf.Core.Configuration.Manager.Save(false);
            }
            catch
            {
                return;
            }
        }

        #endregion Methods

        #region Events

        /// <summary>
        /// Cancels the inherited shutdown token when the window closes; the close itself goes
        /// ahead.
        /// </summary>
        public override void OnWindowClosing(object sender, CancelEventArgs cancelEventArgs)
        {
            shutdownSource.Cancel();
        }

        #endregion Events
    }
}
