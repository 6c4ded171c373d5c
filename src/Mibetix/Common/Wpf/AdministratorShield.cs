/*
 * Defines an attached bool property, false unless set, that any element can carry as a marker.
 * GetIsEnabled and SetIsEnabled only read and store it, and nothing here reacts to the value.
 */
using System.Windows;

namespace Mibetix.Common.Wpf;

/// <summary>Marks a control whose action needs administrator rights.</summary>
public static class AdministratorShield
{
    public static readonly DependencyProperty IsEnabledProperty =
        DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(AdministratorShield), new PropertyMetadata(false));

    public static bool GetIsEnabled(DependencyObject element) => (bool)element.GetValue(IsEnabledProperty);

    public static void SetIsEnabled(DependencyObject element, bool value) => element.SetValue(IsEnabledProperty, value);
}
