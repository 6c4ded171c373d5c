using App.Widgets;

namespace Mibetix.Common.Database.Entity;

/// <summary>
/// Method collection to convert a scanData entity into other objects.
/// </summary>
public static class ScanDataEntityExtension
{
	/// <summary>
	/// Converts a <see cref="ScanDataEntity"/> object to a <see cref="Record"/> object.
	/// </summary>
	public static Record ToRegistryEntity(this ScanDataEntity scanDataEntity) =>
		scanDataEntity.SystemObjectType switch
		{
			SystemObjectKind.RegistryKey => Record.CreateRegistryKey(scanDataEntity.RegistryHive, scanDataEntity.RegistryKey, scanDataEntity.RegistryView),
			SystemObjectKind.RegistryValue => Record.CreateRegistryValue(scanDataEntity.RegistryHive, scanDataEntity.RegistryKey, scanDataEntity.RegistryValue, scanDataEntity.RegistryValueKind,
			                                                             RegistryDataConverter.GetObject(scanDataEntity.RegistryData, scanDataEntity.RegistryValueKind), scanDataEntity.RegistryView),
			_ => throw new Exception("The scanning type is not registry.")
		};

	/// <summary>
	/// Converts a <see cref="ScanDataEntity"/> object to a <see cref="BackupDataEntity"/> object.
	/// </summary>
	public static BackupDataEntity ToBackupDataEntity(this ScanDataEntity scanDataEntity) =>
		scanDataEntity.SystemObjectType switch
		{
			SystemObjectKind.File => BackupDataEntity.CreateFile(scanDataEntity.FullPath, FileHasher.GetLocalBasedAbsolutePath(scanDataEntity.FullPath)),
			SystemObjectKind.RegistryKey => BackupDataEntity.CreateRegistryKey(scanDataEntity.RegistryHive, scanDataEntity.RegistryKey, scanDataEntity.RegistryView),
			SystemObjectKind.RegistryValue => BackupDataEntity.CreateRegistryValue(scanDataEntity.RegistryHive, scanDataEntity.RegistryKey, scanDataEntity.RegistryValue, scanDataEntity.RegistryValueKind,
			                                                                       scanDataEntity.RegistryData, scanDataEntity.RegistryView),
			_ => throw new Exception("The scanning type is not registry.")
		};
}
