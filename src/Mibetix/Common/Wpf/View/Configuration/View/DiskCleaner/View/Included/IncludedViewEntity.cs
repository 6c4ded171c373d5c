/*
 * Wraps a stored disk-cleaner entity for display in the included list, with Element as the text
 * IncludedModel sorts by and a checked flag.
 */
using Mibetix.Common.Database.Entity;

namespace Mibetix.Common.Wpf.View.Configuration.View.DiskCleaner.View.Included
{
    public sealed class IncludedViewEntity : CheckableViewEntity
    {
        /// <summary>
        /// New entries start checked, and the setter raises a change notification only when the
        /// value actually changes.
        /// </summary>
        private bool _isChecked = true;

        public string Element { get; set; } = string.Empty;
        public DriveCleanerEntity DiskCleanerEntity { get; set; } = new();

        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                if (_isChecked != value)
                {
                    _isChecked = value;
                    OnPropertyChanged(value: nameof(IsChecked));
                }
            }
        }
    }
}
