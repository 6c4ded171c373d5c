using System.Collections.Concurrent;
using System.Text.RegularExpressions;


public sealed partial class DiskCleanerScan : ScanSession
{
    #region Fields

    private readonly bool _isFiltered;
    private readonly ConcurrentDictionary<string, string> _deleteDirectories;
#nullable disable
    private readonly Regex _regex;
#nullable enable

    #endregion

    /// <summary>
    /// Only calls base.Dispose, so the provider is released once through the base class.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
        GC.SuppressFinalize(this);
    }
}
