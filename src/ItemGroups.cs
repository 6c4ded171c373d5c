/*
 * Holds one mutable list of ApplicationInfo items that the whole program shares.
 */
using System.Collections.Generic;
using System.Windows;

public static class ItemGroups
{
    public static readonly List<ApplicationInfo> Items = new();
}
