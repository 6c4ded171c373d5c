using System.Collections.Generic;
using System.Windows;
using SystemPackage = ApplicationInfo;
using ScanEntry = DriveSnapshot;

/// <summary>
/// Static shared lists with no locking; callers must not use them from several threads at once.
/// </summary>
public static class ScanDataStore
{
	public static readonly List<SystemPackage> itemList = new List<SystemPackage>();

	public static readonly List<ScanEntry> entryList = new List<ScanEntry>();
}
