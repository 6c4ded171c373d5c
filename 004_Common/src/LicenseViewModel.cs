internal sealed partial class LicenseViewModel : ViewModelBase
{
    private LicenseInfo licenseEntity;

    /// <summary>
    /// The license is copied once at construction; changes elsewhere appear only when LicenseEntity
    /// is reassigned.
    /// </summary>
    public LicenseViewModel(ad a) : base(a)
    {
        LicenseEntity = cw.LicenseEntity;

        ChangeLicenseCommand = new RelayCommand(axa, null);
    }

    public LicenseInfo LicenseEntity
    {
        get => licenseEntity;
        set
        {
            if (licenseEntity != value)
            {
                licenseEntity = value;
                blr(ResourceLookup.bev(2041957778));
            }
        }
    }

    public RelayCommand ChangeLicenseCommand { get; }
}
