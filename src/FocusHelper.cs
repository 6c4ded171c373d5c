/*
 * An attached boolean property that gives an element keyboard focus when the property turns true,
 * so bindings or styles can move focus. The callback runs only on a real value change. Setting
 * true twice in a row focuses once, and setting false does nothing.
 */
using System.Windows;

public static partial class FocusHelper
{
    public static readonly DependencyProperty IsFocusedProperty =
        DependencyProperty.RegisterAttached(StringLookup.Get(-1834262486), typeof(bool), typeof(FocusHelper),
            new PropertyMetadata(false, IsFocusedPropertyChanged));

    public static void SetIsFocused(UIElement element, bool value)
    {
        element.SetValue(IsFocusedProperty, value);
    }

    public static bool GetIsFocused(UIElement element)
    {
        return (bool)element.GetValue(IsFocusedProperty);
    }

    /// <summary>
    /// When the value turns true, the element takes the keyboard focus.
    /// </summary>
    private static void IsFocusedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // Non-UIElement targets are ignored.
        if (d is UIElement element && (bool)e.NewValue)
            element.Focus();
    }
}
