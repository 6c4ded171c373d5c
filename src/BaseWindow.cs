/// <summary>
/// Owner window of every view model; the views derive from it and the XAML names it as their root.
/// </summary>
public class BaseWindow : System.Windows.Window
{
    /// <summary>
    /// Shows, restores and activates the window, so a dialog opened over it next is seen.
    /// </summary>
    public static void ShowAndActivate(BaseWindow window)
    {
        window.Show();
        if (window.WindowState == System.Windows.WindowState.Minimized)
            window.WindowState = System.Windows.WindowState.Normal;
        window.Activate();
    }
}
