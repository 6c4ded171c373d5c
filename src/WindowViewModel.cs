using Mibetix.Common.Database.Entity;
using Mibetix.Common.Wpf.Core;
using System.Windows;
using Language = Mibetix.Common.Wpf.Core.Language;

internal sealed partial class WindowViewModel : ClosableViewModel
{
    private DialogArgs uninstallEntity;
    public DialogArgs UninstallEntity
    {
        get
        {
            return uninstallEntity;
        }
        set
        {
            // Notification is raised only on an actual change, so assigning the same value again
            // does not refresh bindings.
            if (uninstallEntity != value)
            {
                uninstallEntity = value;
                OnPropertyChanged(nameof(UninstallEntity));
            }
        }
    }
    private string title;

    public string Title
    {
        get { return title; }
        set
        {
            if (title != value)
            {
                title = value;
                OnPropertyChanged(nameof(Title));
            }
        }
    }
    private Style style;
    public Style Style
    {
        get { return style; }
        set
        {
            if (style != value)
            {
                style = value;
                OnPropertyChanged(nameof(Style));
            }
        }
    }

    private string message;
    public string Message
    {
        get { return message; }
        set
        {
            if (message != value)
            {
                message = value;
                OnPropertyChanged(nameof(Message));
            }
        }
    }


    public WindowViewModel(BaseWindow owner, DialogArgs entity) : base(owner)
    {
        UninstallEntity = entity;
        Title = Language.Setup.Uninstall;
        owner.Title = Title;
        // The window is pinned 20 units below the top of the screen.
        owner.Top = 20;
        // The window is centred horizontally on the primary screen, e.g. width 1920 and window
        // width 600 give Left = 960 - 300 = 660.
        owner.Left = SystemParameters.PrimaryScreenWidth / 2 - owner.Width / 2;
        UninstallWhenShown();
    }
}

/// <summary>
/// The uninstall of one program, run once its window shows.
/// </summary>
internal sealed partial class WindowViewModel
{
    /// <summary>
    /// Once the window shows: asks, makes a restore point named after the program if the settings
    /// say so, uninstalls it off the UI thread, showing each step, and closes with the result.
    /// </summary>
    private void UninstallWhenShown() => Owner.ContentRendered += async (_, _) =>
    {
        if (!ScanUi.ConfirmDialog.ShowAndConfirm(Owner, Language.UninstallManager.UninstallConfirm))
        {
            Owner.DialogResult = false;
            return;
        }

        var program = UninstallEntity;
        isUninstalling = true;
        bool result = await Task.Run(() =>
        {
            if (Mibetix.Common.Wpf.Core.Configuration.UninstallManager.IsRestorePointCreationEnabled) CreateRestorePoint(program.Name);
            return SystemScanner.Uninstall(program, text => Invoke(() => Message = text));
        });
        isUninstalling = false;
        Owner.DialogResult = result;
    };

    private bool isUninstalling;

    /// <summary>
    /// The window stays open while the uninstall runs; it closes with the result.
    /// </summary>
    public override void OnWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        e.Cancel = isUninstalling;
        if (!e.Cancel) base.OnWindowClosing(sender, e);
    }

    /// <summary>
    /// A restore point that Windows refuses (system restore off, no administrator) does not stop
    /// the uninstall.
    /// </summary>
    private static void CreateRestorePoint(string name)
    {
        try
        {
            SystemRestoreChecker.CreateRestorePoint(name);
        }
        catch (Exception exception) when (exception is System.Management.ManagementException or UnauthorizedAccessException)
        {
        }
    }
}
