/*
 * Two process-wide lists: the references are fixed, but their contents can be changed by any
 * caller.
 */
using System.Collections.Generic;
using System.Windows;

public static class ScanDataStore
{
	public static readonly List<ApplicationInfo> itemList = new List<ApplicationInfo>();

	public static readonly List<DriveSnapshot> entryList = new List<DriveSnapshot>();
}
