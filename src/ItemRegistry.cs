/*
 * One process-wide mutable list of ApplicationInfo entries, empty at start.
 */
using System.Collections.Generic;

public static class ItemRegistry
{
    public static readonly List<ApplicationInfo> Items = new List<ApplicationInfo>();
}
