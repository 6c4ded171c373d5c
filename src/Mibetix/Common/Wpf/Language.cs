using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;

namespace Mibetix.Common.Wpf;

/// <summary>
/// Text of a uid from StringLookup: as markup extension {wpf:Language Uid=N}, or as attached
/// property wpf:Language.Uid="N" that writes the text into the element.
/// </summary>
public sealed class Language : MarkupExtension
{
    public static readonly DependencyProperty UidProperty =
        DependencyProperty.RegisterAttached("Uid", typeof(int), typeof(Language), new PropertyMetadata(0, OnUidChanged));

    public int Uid { get; set; }

    public static int GetUid(DependencyObject element) => (int)element.GetValue(UidProperty);

    public static void SetUid(DependencyObject element, int value) => element.SetValue(UidProperty, value);

    public override object ProvideValue(IServiceProvider serviceProvider) => StringLookup.Get(Uid);

    private static void OnUidChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var text = StringLookup.Get((int)e.NewValue);
        switch (d)
        {
            case Window window: window.Title = text; break;
            case HeaderedItemsControl headered: headered.Header = text; break;
            // A UserControl keeps its content.
            case UserControl: break;
            case ContentControl content: content.Content = text; break;
            case Run run: run.Text = text; break;
            case TextBlock textBlock: textBlock.Text = text; break;
        }
    }
}
