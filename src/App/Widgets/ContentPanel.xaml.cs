/*
 * Code-behind for ContentPanel; the constructor only loads the XAML markup.
 */
namespace App.Widgets;

public sealed partial class ContentPanel
{
    public ContentPanel()
    {
        InitializeComponent();
    }
}
