namespace Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.View.Included.View.Directory.Entity
{
    using Mibetix.Common.Database.Entity;

    /// <inheritdoc />
    /// <summary>
    /// Class DirectoryViewEntity.
    /// Implements the <see cref="T:CheckableViewEntity" />
    /// </summary>
    /// <seealso cref="T:CheckableViewEntity" />
    public sealed class DirectoryViewEntity : CheckableViewEntity
    {
        #region Fields

        /// <summary>
        /// The is checked
        /// </summary>
        private bool _isChecked;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the element.
        /// </summary>
        /// <value>
        /// The element.
        /// </value>
        public string Element { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the application driveCleaner entity.
        /// </summary>
        /// <value>
        /// The application driveCleaner entity.
        /// </value>
        /// <seealso cref="DriveCleanerEntity"/>
        public DriveCleanerEntity DriveCleanerEntity { get; set; } = new();

        /// <summary>
        /// Gets or sets a value indicating whether this instance is checked.
        /// </summary>
        /// <value><c>true</c> if this instance is checked; otherwise, <c>false</c>.</value>
        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                // Skips notification when the value is unchanged, so two-way bindings do not loop.
                if (_isChecked == value)
                {
                    return;
                }

                _isChecked = value;
                OnPropertyChanged(nameof(IsChecked));
            }
        }

        #endregion
    }
}
