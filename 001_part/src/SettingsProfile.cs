public sealed partial class SettingsProfile : SettingsBase
{
	/// <summary>
	/// Name and file name must be set before Initialize, and the profile loaded before it is
	/// applied.
	/// </summary>
	public SettingsProfile()
	{
		SettingsName = ResourceLookup.GetString(-107548800);
		SettingsFileName = ResourceLookup.GetString(-107548765);
		Initialize();
		LoadProfile();
		ApplyProfile();
	}
}
