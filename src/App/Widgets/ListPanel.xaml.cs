/*
 * Code-behind for ListPanel; the constructor only loads the XAML markup.
 */
namespace App.Widgets;

public sealed partial class ListPanel
{
    public ListPanel()
    {
        InitializeComponent();
    }
}
