using Microsoft.Win32;

/// <summary>
/// Reads one level of a registry key for the tree walk: its subkeys and its values, each as a
/// <see cref="Record"/> in the key's hive and view. A key that is not there has neither.
/// </summary>
public static class ScanContexts
{
	public static IEnumerable<Record> GetSubKeys(Record record)
	{
		using RegistryKey baseKey = RegistryKey.OpenBaseKey(record.Hive, record.View);
		using RegistryKey? key = baseKey.OpenSubKey(record.GetKeyPath());
		return key is null ? [] : key.GetSubKeyNames().Select(name => Record.CreateRegistryKey(record.Hive, record.GetKeyPath() + '\\' + name, record.View)).ToArray();
	}

	/// <summary>
	/// Values are read as stored, environment variables left unexpanded.
	/// </summary>
	public static IEnumerable<Record> GetValues(Record record)
	{
		using RegistryKey baseKey = RegistryKey.OpenBaseKey(record.Hive, record.View);
		using RegistryKey? key = baseKey.OpenSubKey(record.GetKeyPath());
		return key is null ? [] : key.GetValueNames().Select(name => Record.CreateRegistryValue(record.Hive, record.GetKeyPath(), name, key.GetValueKind(name),
			key.GetValue(name, null, RegistryValueOptions.DoNotExpandEnvironmentNames)!, record.View)).ToArray();
	}
}
