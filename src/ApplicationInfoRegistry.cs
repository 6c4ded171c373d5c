/*
 * Holds one shared list of ApplicationInfo entries for the whole process, empty at start.
 */
using System.Collections.Generic;
using Microsoft.Data.Sqlite;

public static class ApplicationInfoRegistry
{
    public static readonly System.Collections.Generic.List<ApplicationInfo> Items = new System.Collections.Generic.List<ApplicationInfo>();
}
