using Mibetix.Common.Database.Entity;

namespace Mibetix.Common.Wpf.View.Configuration.View.Excluded.Entity
{
    /// <summary>
    /// Row shown in the excluded list; Element is the sort key and display text, ExcludedEntity is
    /// the stored record.
    /// </summary>
    public sealed class ExcludedViewEntity : NotifyingModel
    {
        /// <summary>
        /// Rows start checked unless created through ToExcludedViewEntity, which sets false.
        /// </summary>
        private bool _isChecked = true;

        public string Element { get; set; } = string.Empty;
        public ExcludedEntity ExcludedEntity { get; set; } = new();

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
