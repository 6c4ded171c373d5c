/*
 * Two shared, mutable static lists, one for application results and one for drive snapshots.
 */
using System.Collections.Generic;

public static class ResultCache
{
    public static readonly List<ApplicationInfo> Results = new List<ApplicationInfo>();

    public static readonly List<DriveSnapshot> Items = new List<DriveSnapshot>();
}
