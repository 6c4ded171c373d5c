using System.Windows;

public static partial class FocusHelper
{
    /// <summary>
    /// The attached property defaults to false, and OnIsFocusedChanged runs whenever its value
    /// changes.
    /// </summary>
    public static readonly DependencyProperty IsFocusedProperty = DependencyProperty.RegisterAttached(
        ResourceLookup.GetString(-107605541),
        typeof(bool),
        typeof(FocusHelper),
        new PropertyMetadata(false, OnIsFocusedChanged));

    public static void SetIsFocused(UIElement element, bool value)
    {
        element.SetValue(IsFocusedProperty, value);
    }

    public static bool GetIsFocused(UIElement element)
    {
        return (bool) element.GetValue(IsFocusedProperty);
    }
}
