/*
 * A WPF user control that exposes an icon style, a caption, and a command with its parameter as
 * bindable dependency properties; the constructor loads the paired XAML through
 * InitializeComponent.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;

namespace ScanUi;

public sealed partial class IconButton : UserControl
{
    //Fields
    public static readonly DependencyProperty IconStyleProperty = DependencyProperty.Register(StringLookup.Get(1977075900), typeof(Style), typeof(IconButton), new PropertyMetadata(null));
    public Style IconStyle
    {
        get => (Style)GetValue(IconStyleProperty);
        set => SetValue(IconStyleProperty, value);
    }
    /// <summary>
    /// IconText defaults to an empty string rather than null, so reads give a non-null string
    /// unless null is assigned explicitly.
    /// </summary>
    public static readonly DependencyProperty IconTextProperty = DependencyProperty.Register(StringLookup.Get(1977075852), typeof(string), typeof(IconButton), new PropertyMetadata(string.Empty));
    public string IconText
    {
        get => (string)GetValue(IconTextProperty);
        set => SetValue(IconTextProperty, value);
    }
    /// <summary>
    /// The command and its parameter both default to null, so the control carries no command until
    /// one is bound or assigned.
    /// </summary>
    public static readonly DependencyProperty IconCommandProperty = DependencyProperty.Register(StringLookup.Get(1977075869), typeof(ICommand), typeof(IconButton), new PropertyMetadata(null));
    public ICommand? IconCommand
    {
        get => (ICommand?)GetValue(IconCommandProperty);
        set => SetValue(IconCommandProperty, value);
    }
    public static readonly DependencyProperty IconCommandParameterProperty = DependencyProperty.Register(StringLookup.Get(1977077615), typeof(object), typeof(IconButton), new PropertyMetadata(null));
    public object? IconCommandParameter
    {
        get => GetValue(IconCommandParameterProperty);
        set => SetValue(IconCommandParameterProperty, value);
    }

    //Methods
    public IconButton()
    {
        InitializeComponent();
    }
}
