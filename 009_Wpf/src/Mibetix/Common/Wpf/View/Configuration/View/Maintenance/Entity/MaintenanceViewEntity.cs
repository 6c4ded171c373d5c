using Mibetix.Common.Wpf.Core.Language;

namespace Mibetix.Common.Wpf.View.Configuration.View.Maintenance.Entity
{
    /// <summary>
    /// Row for a maintenance entry; ScanTypeName raises change notifications, Element and Section
    /// do not, so bindings only see their initial values.
    /// </summary>
    public sealed class MaintenanceViewEntity : NotifyingModel
    {
        /// <summary>
        /// Rows start checked unless the creator sets otherwise.
        /// </summary>
        private bool _isChecked = true;
        private string _scanTypeName = string.Empty;

        public string Element { get; set; } = string.Empty;
        public string Section { get; set; } = string.Empty;
        public ConfigEntry ApplicationEntity { get; set; } = new();

        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                if (_isChecked != value)
                {
                    _isChecked = value;
                    OnPropertyChanged(nameof(IsChecked));
                }
            }
        }

        public string ScanTypeName
        {
            get => _scanTypeName;
            set
            {
                if (_scanTypeName != value)
                {
                    _scanTypeName = value;
                    OnPropertyChanged(value: nameof(ScanTypeName));
                }
            }
        }
    }
}
