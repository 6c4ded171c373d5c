using Mibetix.Common.Database.Entity;
using Mibetix.Common.Wpf.Core;
using System.Windows;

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
                Set(nameof(UninstallEntity));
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
                Set(nameof(Title));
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
                Set(nameof(Style));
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
                Set(nameof(Message));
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
        owner.Left = SystemParameters.PrimaryScreenWidth / 2 - ((FrameworkElement)owner).Width / 2;
        WinLoad();
    }
}
