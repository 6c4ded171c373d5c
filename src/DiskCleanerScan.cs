using System.Collections.Concurrent;
using System.Text.RegularExpressions;
using Mibetix.Common.Database.Entity;
using Microsoft.Win32;


public sealed partial class DiskCleanerScan : ScanProcessor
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

/// <summary>
/// The drive cleaner's scan: its active rules and the locations the user included.
/// </summary>
public sealed partial class DiskCleanerScan
{
    private readonly bool _isTaskRun;

    /// <summary>
    /// A task run scans with the rules ticked for scheduled runs.
    /// </summary>
    public DiskCleanerScan(ScanHost host, bool hidden = false, bool isTaskRun = false) : base(host, ResourceNames.DriveCleaner, hidden)
    {
        _isTaskRun = isTaskRun;
    }

    /// <summary>
    /// The rules ticked for manual or for scheduled runs (a rule's default turned round by the saved
    /// custom selection); the row of the included locations stands for each location the user included.
    /// A rule that cannot be read counts as an error. Custom rules and skipping files by creation
    /// date are not applied: no rule gives what they need.
    /// </summary>
    protected override IEnumerable<ScanDataEntity> Find(CleanerKind scanType, CancellationToken cancellationToken)
    {
        var rules = DriveCleanerQueries.GetEntities(_isTaskRun, false).Where(row => row.IsChecked).Select(row => row.DriveCleanerEntity).ToList();
        if (rules.RemoveAll(rule => rule.Id == DriveCleanerQueries.Included.Id) > 0)
        {
            using var included = new DefaultNamedView();
            rules.AddRange(included.GetDriveCleanersIncluded());
        }

        foreach (var rule in rules)
        {
            List<ScanDataEntity> findings;
            try
            {
                findings = FindRule(rule, cancellationToken).ToList();
            }
            catch (Exception)
            {
                ErrorCount++;
                continue;
            }

            foreach (var finding in findings)
            {
                yield return finding;
            }
        }
    }

    private static IEnumerable<ScanDataEntity> FindRule(DriveCleanerEntity rule, CancellationToken cancellationToken)
    {
        string mask = rule.FileName == DriveCleanerEntity.ALL_FILES ? string.Empty : rule.FileName;
        return rule.SystemObjectType switch
        {
            SystemObjectKind.Directory => FileSearch.ExpandPathPattern(rule.FullPath, cancellationToken)
                .SelectMany(path => rule.IsDeleteDirectory
                    ? FileSearch.EnumerateEntriesWithDirectories(path, mask, rule.IsRecursive, cancellationToken)
                    : FileSearch.EnumerateEntries(path, mask, rule.IsRecursive, cancellationToken))
                .Select(entry => entry.SystemObjectType == SystemObjectKind.Directory
                    ? ScanDataEntity.CreateDirectory(rule.Id, entry.DeviceId.TrimEnd(System.IO.Path.DirectorySeparatorChar))
                    : ScanDataEntity.CreateFile(rule.Id, entry.DeviceId, entry.Size)),
            SystemObjectKind.File => FileSearch.ExpandPathPattern(rule.FullPath, cancellationToken)
                .Where(System.IO.File.Exists)
                .Select(path => ScanDataEntity.CreateFile(rule.Id, path, new System.IO.FileInfo(path).Length)),
            SystemObjectKind.RegistryKey => RegistryKeys(rule, cancellationToken)
                .Select(key => ScanDataEntity.CreateRegistryKey(rule.Id, rule.RegistryHive, key.GetKeyPath(), key.View)),
            SystemObjectKind.RegistryValue => RegistryKeys(rule, cancellationToken)
                .SelectMany(key => ScanContexts.GetValues(key).Where(value => string.Equals(value.Name, rule.RegistryValue, StringComparison.OrdinalIgnoreCase)))
                .Select(value => ScanDataEntity.CreateRegistryValue(rule.Id, rule.RegistryHive, value.GetKeyPath(), value.Name!, value.ValueKind,
                    RegistryDataConverter.ToText(value.Value!, value.ValueKind), value.View)),
            _ => []
        };
    }

    /// <summary>
    /// The keys the rule names that are present, its '*' segments matched against subkeys.
    /// </summary>
    private static IEnumerable<Record> RegistryKeys(DriveCleanerEntity rule, CancellationToken cancellationToken) =>
        GlobExpansion.ExpandPaths(Record.CreateRegistryKey(rule.RegistryHive, rule.RegistryKey, RegistryView.Default), cancellationToken)
            .Select(key => Record.CreateRegistryKey(rule.RegistryHive, key, RegistryView.Default))
            .Where(key => key.Exists());
}
