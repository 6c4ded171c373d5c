using System;
using System.Collections.Generic;
using System.IO;

public static class ExcludedNames
{
    /// <summary>
    /// Lookups ignore case with ordinal rules, so entries differing only in letter case count as
    /// one name.
    /// </summary>
    private static readonly System.Collections.Generic.HashSet<string> names = new System.Collections.Generic.HashSet<string>(new ReadOnlyArray<string>(new string[4]
    {
        Path.Combine(StringLookup.Get(-1834254075), StringLookup.Get(-1834254136)),
        Path.Combine(StringLookup.Get(-1834254081), StringLookup.Get(-1834254136)),
        Path.Combine(StringLookup.Get(-1834254206), StringLookup.Get(-1834254136)),
        Path.Combine(StringLookup.Get(-1834254255), StringLookup.Get(-1834254136))
    }), System.StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Creates the program's own data folder, where the settings file and the languages are, before
    /// they are read.
    /// </summary>
    public static void CreateDataFolder()
    {
        System.IO.Directory.CreateDirectory(DictionaryExtensions.GetDataFolder());
    }

    /// <summary>
    /// Leaves a working directory that is one of these folders, so that the program does not hold a
    /// folder that may have to be removed; it moves to the program's data folder.
    /// </summary>
    public static void LeaveExcludedWorkingDirectory()
    {
        if (names.Contains(System.IO.Path.TrimEndingDirectorySeparator(Environment.CurrentDirectory)))
            Environment.CurrentDirectory = DictionaryExtensions.GetDataFolder();
    }
}
