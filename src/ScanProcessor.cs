using System.Collections.Concurrent;
using System.IO;
using Mibetix.Common.Database.Entity;

public partial class ScanProcessor : IDisposable
{
	private System.EventHandler? SimulationStarted;

	public event System.EventHandler? ScanStarted;

	public event System.EventHandler? ScanProgressChanged;

	public event System.EventHandler? ScanCompleted;
	private System.EventHandler? ExportStarted;

	public long TotalBytes;

	public long ScannedBytes;

	public long FoundCount;

	public long ErrorCount;

	public ScanEntity Scan;

	protected readonly ResourceNames source;

	protected readonly bool isHiddenMode;

	protected readonly ConcurrentBag<ScanDataEntity> scanData;

	protected readonly ScanHost host;

	protected readonly ScanController controller;

	public ScanProcessor(ScanHost scanHost, ResourceNames tool, bool hiddenMode = false)
	{
		source = tool;
		isHiddenMode = hiddenMode;
		scanData = new ConcurrentBag<ScanDataEntity>();
		host = scanHost;
		// The host keeps this processor reachable through the handler, and Dispose does not detach
		// it.
		host.StatusChanged += OnHostStatusChanged;
		controller = new ScanController(source, isHiddenMode);
		// The scan entity is taken from the controller once here; a second CreateScan on the
		// controller gives a separate result.
		Scan = controller.CreateScan();
		// Counters start at zero; they are public fields, so callers must update them with care
		// when scanning on several threads.
		TotalBytes = 0L;
		ScannedBytes = 0L;
		FoundCount = 0L;
		ErrorCount = 0L;
	}

	public virtual void Dispose()
	{
		controller.Dispose();
		GC.SuppressFinalize(this);
	}
}

/// <summary>
/// The scan and the repair of one tool. A tool with rules finds through Find; the others find
/// nothing and keep their record.
/// </summary>
public partial class ScanProcessor
{
	/// <summary>
	/// The findings of the tool's active rules. No rule source: none.
	/// </summary>
	protected virtual IEnumerable<ScanDataEntity> Find(CleanerKind scanType, CancellationToken cancellationToken) => [];

	/// <summary>
	/// Finds what the active rules name, less the exclusions, and stores the findings and the
	/// record. Scan.LastScanCount counts what was examined, FoundCount and TotalBytes what was
	/// kept. A cancelled scan keeps nothing and leaves the record as it was.
	/// </summary>
	public void StartScan(CleanerKind scanType, CancellationToken cancellationToken)
	{
		host.Start();
		try
		{
			scanData.Clear();
			TotalBytes = 0L;
			FoundCount = 0L;
			ErrorCount = 0L;
			Scan.LastScanCount = 0L;
			List<ExcludedEntity> exclusions;
			using (var options = new OptionsPage())
			{
				exclusions = options.GetAll().Select(exclusion => exclusion.ToExcludedEntityWithWow64()).ToList();
			}

			foreach (var finding in Find(scanType, cancellationToken))
			{
				if (IsCancelled(cancellationToken)) break;
				Scan.LastScanCount++;
				if (exclusions.Any(exclusion => IsExcluded(finding, exclusion))) continue;
				scanData.Add(finding);
				FoundCount++;
				TotalBytes += finding.Size;
				ScanProgressChanged?.Invoke(this, EventArgs.Empty);
			}

			if (IsCancelled(cancellationToken))
			{
				scanData.Clear();
				FoundCount = 0L;
				TotalBytes = 0L;
				return;
			}

			Scan = Scan with { LastScanDate = DateTime.Now, LastScanType = scanType, LastResultCount = FoundCount, LastDriveSpace = TotalBytes };
			controller.SaveScan(Scan);
			controller.ReplaceFindings(Scan, scanData);
		}
		finally
		{
			host.Finish();
		}
	}

	/// <summary>
	/// Removes the checked findings: files, registry keys and values, then the folders that are
	/// empty by then, the deepest first. The registry and malware cleaners first back up what they
	/// remove while backups are on. What cannot be removed counts as an error and stays found.
	/// </summary>
	public void Repair(CancellationToken cancellationToken)
	{
		host.Start();
		try
		{
			ErrorCount = 0L;
			var findings = controller.GetFindings(Scan).Where(finding => finding.IsChecked).ToList();
			if (source is ResourceNames.RegistryCleaner or ResourceNames.MalwareCleaner && Mibetix.Common.Wpf.Core.Configuration.General.IsBackupEnabled)
			{
				List<BackupDataEntity> kept = [];
				foreach (var finding in findings.Where(finding => finding.SystemObjectType is SystemObjectKind.File or SystemObjectKind.RegistryKey or SystemObjectKind.RegistryValue))
				{
					try
					{
						kept.Add(finding.ToBackupDataEntity());
					}
					catch (Exception)
					{
						ErrorCount++;
					}
				}

				if (kept.Count > 0) controller.Backups.Add(BackupEntity.Create(source, kept.Count), kept);
			}

			long fixedCount = 0L;
			long freedBytes = 0L;
			List<ScanDataEntity> removed = [];
			foreach (var finding in findings.OrderBy(finding => finding.SystemObjectType == SystemObjectKind.Directory).ThenByDescending(finding => finding.FullPath.Length))
			{
				if (IsCancelled(cancellationToken)) break;
				try
				{
					switch (finding.SystemObjectType)
					{
						case SystemObjectKind.File:
							File.Delete(finding.FullPath);
							break;
						case SystemObjectKind.Directory:
							if (Directory.Exists(finding.FullPath))
							{
								if (Directory.EnumerateFileSystemEntries(finding.FullPath).Any()) continue;
								Directory.Delete(finding.FullPath);
							}

							break;
						case SystemObjectKind.RegistryKey:
						case SystemObjectKind.RegistryValue:
							finding.ToRegistryEntity().Delete();
							break;
						default:
							// Nothing in the program removes an application or a custom finding.
							ErrorCount++;
							continue;
					}

					removed.Add(finding);
					fixedCount++;
					freedBytes += finding.Size;
				}
				catch (Exception)
				{
					ErrorCount++;
				}
			}

			controller.RemoveFindings(removed);
			FoundCount = findings.Count - removed.Count;
			Scan = Scan with
			{
				LastResultFixedCount = fixedCount,
				LastFreedDriveSpace = freedBytes,
				TotalResultFixedCount = Scan.TotalResultFixedCount + fixedCount,
				TotalFreedDriveSpace = Scan.TotalFreedDriveSpace + freedBytes
			};
			controller.SaveScan(Scan);
		}
		finally
		{
			host.Finish();
		}
	}

	public void Cancel() => host.Cancel();

	private bool IsCancelled(CancellationToken cancellationToken) => cancellationToken.IsCancellationRequested || host.IsCancelled;

	/// <summary>
	/// The host's start and finish are the scan's.
	/// </summary>
	private void OnHostStatusChanged(object? sender, HostEventArgs e)
	{
		if (e.IsFinished)
		{
			ScanCompleted?.Invoke(this, EventArgs.Empty);
		}
		else if (e.IsRunning && !e.IsCancelled)
		{
			ScanStarted?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// A file exclusion takes that file, a folder one what lies inside, a key one the key with its
	/// subkeys and values, a value one that value; case is ignored.
	/// </summary>
	internal static bool IsExcluded(ScanDataEntity finding, ExcludedEntity exclusion) => exclusion.SystemObjectType switch
	{
		SystemObjectKind.File => finding.SystemObjectType == SystemObjectKind.File && string.Equals(finding.FullPath, exclusion.FullPath, StringComparison.OrdinalIgnoreCase),
		SystemObjectKind.Directory => finding.SystemObjectType is SystemObjectKind.File or SystemObjectKind.Directory && IsWithin(finding.FullPath, exclusion.FullPath, Path.DirectorySeparatorChar),
		SystemObjectKind.RegistryKey => finding.SystemObjectType is SystemObjectKind.RegistryKey or SystemObjectKind.RegistryValue &&
		                                finding.RegistryHive == exclusion.RegistryHive && IsWithin(finding.RegistryKey, exclusion.RegistryKey, '\\'),
		SystemObjectKind.RegistryValue => finding.SystemObjectType == SystemObjectKind.RegistryValue && finding.RegistryHive == exclusion.RegistryHive &&
		                                  string.Equals(finding.RegistryKey, exclusion.RegistryKey, StringComparison.OrdinalIgnoreCase) &&
		                                  string.Equals(finding.RegistryValue, exclusion.RegistryValue, StringComparison.OrdinalIgnoreCase),
		_ => false
	};

	private static bool IsWithin(string path, string folder, char separator) =>
		string.Equals(path, folder, StringComparison.OrdinalIgnoreCase) || path.StartsWith(folder.TrimEnd(separator) + separator, StringComparison.OrdinalIgnoreCase);
}
