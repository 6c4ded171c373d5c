/*
 * Backs the registry cleaner's scan-type window for manual or scheduled runs. The constructor
 * builds the title, then loads the saved type, falling back to Recommended when the stored int
 * names no CleanerKind. ScanType is a plain property, so the binding changes it freely. Closing
 * always writes it to the task or the manual setting and saves the configuration, with no check
 * that can keep the window open.
 */
using System.ComponentModel;

namespace Mibetix.Common.Wpf.View.Configuration.View.RegistryCleaner;
using RegistryCleanerSettings = Mibetix.Common.Wpf.Core.Configuration.RegistryCleaner;

/// <summary>
/// View model of the registry cleaner's scan-type window: the scan type of manual or of scheduled
/// (task) runs, saved when the window closes.
/// </summary>
internal sealed class RegistryCleanerModel : ClosableViewModel
{
    private readonly bool _isTaskMode;

    public RegistryCleanerModel(BaseWindow windowOwner, bool isTaskMode) : base(windowOwner)
    {
        _isTaskMode = isTaskMode;
        var title = Core.Language.Scanner.ScanType;
        // The tool name is put in front of the title when GetMode gives 0 or in task mode;
        // otherwise the title is only the scan-type text.
        if ((int)CleanerSettings.GetMode() == 0 || isTaskMode)
        {
            title = $"{Core.Language.Application.RegistryCleaner} - {title}";
        }

        Title = windowOwner.Title = title;
        ScanType = (CleanerKind)(isTaskMode ? RegistryCleanerSettings.ScanTypeTask : RegistryCleanerSettings.ScanType);
        if (!Enum.IsDefined(ScanType)) ScanType = CleanerKind.Recommended;
    }

    public string Title { get; }

    public CleanerKind ScanType { get; set; }

    public override void OnWindowClosing(object sender, CancelEventArgs cancelEventArgs)
    {
        if (_isTaskMode)
        {
            RegistryCleanerSettings.ScanTypeTask = (int)ScanType;
        }
        else
        {
            // Only a manual choice marks the type as chosen by the user; task mode stores the type
            // alone.
            RegistryCleanerSettings.IsScanTypeSelectedByUser = true;
            RegistryCleanerSettings.ScanType = (int)ScanType;
        }

        Core.Configuration.Manager.Save(false);
        shutdownSource.Cancel();
    }
}
