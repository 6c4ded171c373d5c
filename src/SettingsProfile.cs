public sealed partial class SettingsProfile : ScanBase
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

/// <summary>
/// The profile's names over the store's table and message; its three steps make the folder, open
/// the database and create the table.
/// </summary>
public sealed partial class SettingsProfile
{
	private string SettingsName { get => tableName; set => tableName = value; }

	private string SettingsFileName { get => errorMessage; set => errorMessage = value; }

	private void Initialize() => CreateDatabaseFolder();

	private void LoadProfile() => OpenConnection();

	private void ApplyProfile() => CreateStoreTable();
}
