namespace Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.View.Included.View.Directory
{
    using Mibetix.Common.Database.Entity;
    using Mibetix.Common.Wpf.Core.Extensions;
    using Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.View.Included.Entity;
    using Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.View.Included.View.Directory.Enum;
    using Microsoft.Win32;
    using System.Collections.Generic;

    /// <inheritdoc />
    /// <summary>
    /// Class DirectoryModel.
    /// Implements the <see cref="T:ClosableViewModel" />
    /// </summary>
    /// <seealso cref="T:ClosableViewModel" />
    internal sealed class DirectoryModel : ClosableViewModel
    {
        #region Fields

        /// <summary>
        /// The application driveCleaner
        /// </summary>
        private readonly DefaultNamedView _included;

        /// <summary>
        /// The application driveCleaner entity directory full path
        /// </summary>
        private string _directoryPath;

        /// <summary>
        /// The is all file types enabled
        /// </summary>
        private bool _isAllFileTypesEnabled;

        /// <summary>
        /// The application driveCleaner entity file name
        /// </summary>
        private string _fileNames;

        /// <summary>
        /// The application driveCleaner entity include type
        /// </summary>
        private IncludeType _includeType;

        #endregion

        #region Constructors

        /// <inheritdoc />
        /// <summary>
        /// Initializes a new instance of the <see cref="DirectoryModel" /> class.
        /// </summary>
        /// <param name="windowOwner">The window owner.</param>
        /// <param name="included">The driveCleaner included.</param>
        /// <param name="includedViewEntity">The included view entity.</param>
        public DirectoryModel(BaseWindow windowOwner, DefaultNamedView included, IncludedViewEntity includedViewEntity = null) : base(windowOwner)
        {
            _included = included;

            // A null entity means a new folder, so the path starts empty and Accept stays disabled
            // until a folder is chosen.
            DirectoryPath = (includedViewEntity?.DriveCleanerEntity.FullPath ?? string.Empty).NormalizePath();
            // The ALL_FILES marker is shown as an empty box. An empty box here turns on "all file
            // types" on the next line.
            FileNames = includedViewEntity?.DriveCleanerEntity.FileName == DriveCleanerEntity.ALL_FILES ? string.Empty : includedViewEntity?.DriveCleanerEntity.FileName ?? string.Empty;
            IsAllFileTypesEnabled = string.IsNullOrEmpty(FileNames);
            // Maps the two stored flags to one choice: recursive and delete-directory gives
            // FileSubdirectoryAndCurrent; recursive alone, or a new entry, gives
            // FileAndSubdirectory; anything else gives FileAndCurrent.
            IncludeType = includedViewEntity is { DriveCleanerEntity.IsRecursive: true, DriveCleanerEntity.IsDeleteDirectory: true }
                ? IncludeType.FileSubdirectoryAndCurrent
                : includedViewEntity is null || includedViewEntity.DriveCleanerEntity.IsRecursive == true
                    ? IncludeType.FileAndSubdirectory
                    : IncludeType.FileAndCurrent;

            AddDirectoryCommand = new(
                execute: _ => AddDirectory(), canExecute: null);

            // Accept needs a path, plus a non-empty file list unless all file types are selected.
            AcceptCommand = new(
                execute: _ => Close(result: true), canExecute: _ => !string.IsNullOrEmpty(DirectoryPath) && (IsAllFileTypesEnabled || !IsAllFileTypesEnabled && !string.IsNullOrEmpty(FileNames)));

            CancelCommand = new(
                execute: _ => Close(result: false), canExecute: null);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the full path of the directory.
        /// </summary>
        /// <value>The name of the directory.</value>
        public string DirectoryPath
        {
            get => _directoryPath;
            set
            {
                if (_directoryPath == value)
                {
                    return;
                }

                _directoryPath = value;
                SetPropertyChanged(nameof(DirectoryPath));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is all file types enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is all file types enabled; otherwise, <c>false</c>.</value>
        public bool IsAllFileTypesEnabled
        {
            get => _isAllFileTypesEnabled;
            set
            {
                if (_isAllFileTypesEnabled == value)
                {
                    return;
                }

                _isAllFileTypesEnabled = value;
                SetPropertyChanged(nameof(IsAllFileTypesEnabled));
            }
        }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileNames
        {
            get => _fileNames;
            set
            {
                if (_fileNames == value)
                {
                    return;
                }

                _fileNames = value;
                SetPropertyChanged(nameof(FileNames));
            }
        }

        /// <summary>
        /// Gets or sets the type of the include.
        /// </summary>
        /// <value>The type of the include.</value>
        public IncludeType IncludeType
        {
            get => _includeType;
            set
            {
                if (_includeType == value)
                {
                    return;
                }

                _includeType = value;
                SetPropertyChanged(nameof(IncludeType));
            }
        }

        public RelayCommand AddDirectoryCommand { get; private set; }

        public RelayCommand AcceptCommand { get; private set; }

        public RelayCommand CancelCommand { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Adds the directory.
        /// </summary>
        private void AddDirectory() =>
            Invoke(
                () =>
                {
                    var folderBrowserDialog = new OpenFolderDialog { Multiselect = false };

                    if (folderBrowserDialog.ShowDialog() == true)
                    {
                        DirectoryPath = folderBrowserDialog.FolderName;
                    }
                });

        /// <summary>
        /// Closes the specified result.
        /// </summary>
        /// <param name="result">if set to <c>true</c> [result].</param>
        private void Close(bool result)
        {
            if (result)
            {
                // Reverse of the constructor's mapping: any choice but FileAndCurrent is
                // recursive, and only FileSubdirectoryAndCurrent also sets the delete-directory
                // flag.
                var driveCleanerEntity = new List<DriveCleanerEntity>
                {
                    DriveCleanerEntity.CreateDirectory(
                        id: 3009, string.Empty, isTranslatableName: false, string.Empty, string.Empty, hasWarning: false, isChecked: true, CleanerKind.Simple, CleanupAction.Repair, DirectoryPath.CleanUnicodeCharacters(), fileName: IsAllFileTypesEnabled ? DriveCleanerEntity.ALL_FILES : FileNames,
                        IncludeType != IncludeType.FileAndCurrent, IncludeType == IncludeType.FileSubdirectoryAndCurrent, operation: string.Empty)
                };

                // The entry is saved here, before the dialog closes; the caller removes the old
                // entry only when the result is true.
                _included.AddDriveCleanerIncluded(driveCleanerEntity);
            }

            // Setting DialogResult is what makes ShowDialog in the caller return this value.
            Owner.DialogResult = result;
            Owner.Close();
        }

        #endregion
    }
}
