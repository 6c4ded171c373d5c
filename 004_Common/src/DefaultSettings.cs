public sealed partial class DefaultSettings : SettingsBase
{
    /// <summary>
    /// The four settings values are assigned before the two setup calls, which may depend on them.
    /// </summary>
    public DefaultSettings()
    {
        cpi = ResourceLookup.bev(2041924345);
        cpm = ResourceLookup.bev(2041937437);
        cpj = ResourceLookup.bev(2041924121);
        cpl = ResourceLookup.bev(2041937665);

        cpp();
        bda();
    }
}
