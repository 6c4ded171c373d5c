using System.Collections.Generic;
using jm = ApplicationInfo;
using dm = DriveSnapshot;

/// <summary>
/// Shared static lists with no locking; callers from several threads must synchronise themselves.
/// </summary>
public static class ResultCache
{
    public static readonly List<jm> Results = new List<jm>();

    public static readonly List<dm> Items = new List<dm>();
}
