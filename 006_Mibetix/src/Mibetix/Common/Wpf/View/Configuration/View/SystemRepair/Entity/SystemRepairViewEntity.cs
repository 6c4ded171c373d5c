namespace Mibetix.Common.Wpf.View.Configuration.View.SystemRepair.Entity
{
    public sealed class SystemRepairViewEntity : CheckableViewEntity
    {
        public string Element { get; set; } = string.Empty;
        public string Section { get; set; } = string.Empty;

        public ApplicationInfo ApplicationEntity { get; set; } = new ApplicationInfo();

        private bool _isChecked;

        public bool IsChecked
        {
            get { return _isChecked; }

            set
            {
                // Assigning the current value again is ignored, so bindings are notified only when
                // the checked state actually changes.
                if (_isChecked != value)
                {
                    _isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

    }
}
