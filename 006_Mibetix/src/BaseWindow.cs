/// <summary>
/// Owner window of every view model; the views derive from it and the XAML names it as their root.
/// </summary>
public class BaseWindow : System.Windows.Window
{
}
