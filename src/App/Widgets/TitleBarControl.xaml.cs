/*
 * Provides a custom title bar whose buttons and drag area drive the hosting window and, when
 * resizing is allowed, bounds a maximized window by its monitor's work area. After load it caps
 * the window size and listens to StateChanged; MaximizeWindow and RestoreWindow share the restore
 * position and the isMaximized flag, so a maximize made outside the control is undone and, when
 * allowed, redone through MaximizeWindow.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace App.Widgets;

public sealed partial class TitleBarControl
{
    /// <summary>
    ///     Identifies the Icon dependency property.
    /// </summary>
    public static readonly DependencyProperty IconProperty =
        DependencyProperty.Register(StringLookup.Get(-1834276312), typeof(BitmapSource), typeof(TitleBarControl),
            new PropertyMetadata(Mibetix.Common.Wpf.Core.Configuration.Global.Icon));

    /// <summary>
    ///     Identifies the Title dependency property.
    /// </summary>
    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register(StringLookup.Get(-1834266769), typeof(string), typeof(TitleBarControl),
            new PropertyMetadata(Mibetix.Common.Wpf.Core.Configuration.Global.Name));

    /// <summary>
    ///     Identifies the CanMinimize dependency property.
    /// </summary>
    public static readonly DependencyProperty CanMinimizeProperty =
        DependencyProperty.Register(StringLookup.Get(-1834260763), typeof(bool), typeof(TitleBarControl),
            new PropertyMetadata(true));

    /// <summary>
    ///     Identifies the CanResize dependency property.
    /// </summary>
    public static readonly DependencyProperty CanResizeProperty =
        DependencyProperty.Register(StringLookup.Get(-1834260853), typeof(bool), typeof(TitleBarControl),
            new PropertyMetadata(true));

    /// <summary>
    /// Window position recorded by the last ApplyWorkingArea, at load or just before a maximize;
    /// RestoreWindow returns there.
    /// </summary>
    private double restoreTop;
    private double restoreLeft;
    /// <summary>
    /// True only between MaximizeWindow and RestoreWindow; separates this control's maximize from a
    /// system one.
    /// </summary>
    private bool isMaximized;

    public TitleBarControl()
    {
        InitializeComponent();
        // The hosting window can only be found once the control is loaded.
        Loaded += OnLoaded;
    }

    public BitmapSource Icon
    {
        get => (BitmapSource)GetValue(IconProperty);
        set => SetValue(IconProperty, value);
    }

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public bool CanMinimize
    {
        get => (bool)GetValue(CanMinimizeProperty);
        set => SetValue(CanMinimizeProperty, value);
    }

    public bool CanResize
    {
        get => (bool)GetValue(CanResizeProperty);
        set => SetValue(CanResizeProperty, value);
    }

    private void OnLoaded(
        object _,
        RoutedEventArgs _0)
    {
        var thisWindow = Window.GetWindow(this);
        if (thisWindow is null) return;

        ApplyWorkingArea(thisWindow, false);

        thisWindow.StateChanged += OnWindowStateChanged;
    }


    private void OnWindowStateChanged(
        object? sender,
        EventArgs _)
    {
        if (sender is not Window thisWindow) return;

        // A minimize that CanMinimize forbids, coming from the system rather than our button, is
        // undone at once, back to the place and state the window had.
        if (thisWindow.WindowState is WindowState.Minimized && !CanMinimize)
        {
            thisWindow.WindowState = isMaximized ? WindowState.Maximized : WindowState.Normal;
        }
        else if (thisWindow.WindowState is WindowState.Maximized && !isMaximized)
        {
            // Undo a maximize that skipped MaximizeWindow, then redo it through MaximizeWindow
            // when resizing is allowed. The StateChanged these raise falls through, since the
            // state is Normal or isMaximized is already true.
            RestoreWindow(thisWindow);

            if (!CanResize) return;

            MaximizeWindow(thisWindow);
        }
    }

    private void OnTitleBarMouseLeftButtonDown(
        object sender,
        MouseButtonEventArgs e)
    {
        // A double click toggles maximize like the button; a single press drags the window.
        if (e.ClickCount == 2)
            OnMaximizeClick(sender, e);
        else Window.GetWindow(this)?.DragMove();
    }

    private void OnMinimizeClick(
        object _,
        RoutedEventArgs _0)
    {
        if (!CanMinimize) return;

        Window.GetWindow(this)!.WindowState = WindowState.Minimized;
    }

    private void OnMaximizeClick(
        object sender,
        RoutedEventArgs _)
    {
        if (!CanResize) return;

        var thisWindow = Window.GetWindow(this);
        if (thisWindow is null) return;

        if (thisWindow.WindowState is WindowState.Normal)
            MaximizeWindow(thisWindow);
        else
            RestoreWindow(thisWindow);
    }

    private void OnCloseClick(
        object _,
        RoutedEventArgs _0)
    {
        Window.GetWindow(this)?.Close();
    }

    /*
    
    maximized window in fullscreen on non primary monitors fix with the use of these:
    
    - https://stackoverflow.com/questions/3630328/wpf-maximized-window-shows-up-as-if-it-was-a-different-window
    - https://stackoverflow.com/a/37083943
    - https://stackoverflow.com/a/11911346
    */
    public void RestoreWindow(Window thisWindow)
    {
        isMaximized = false;

        thisWindow.Top = restoreTop;
        thisWindow.Left = restoreLeft;
        thisWindow.WindowState = WindowState.Normal;
        // Undoes the NoResize set by MaximizeWindow; without CanResize the mode is left as is.
        if (CanResize) thisWindow.ResizeMode = ResizeMode.CanResize;
    }

    private void ApplyWorkingArea(
        Window thisWindow,
        bool maximized)
    {
        /*
        strange workaround
        
        - https://stackoverflow.com/questions/5783471/how-to-get-the-screenwork-area-from-a-wpf-window-informations
        */
        var windowInteropHelper = new WindowInteropHelper(thisWindow);

        // Win32 values are device pixels; the width and height and, on a maximize, Top and Left
        // are scaled to WPF units below.
        var workingAreawin32 = GetMonitorInfo(thisWindow, NativeMethods.MonitorFromWindow(windowInteropHelper.Handle,
            2));

        var hwndSource = HwndSource.FromHwnd(windowInteropHelper.Handle);
        // Without a composition target there is no device transform, so nothing is recorded or
        // capped.
        if (hwndSource?.CompositionTarget is null) return;

        var dpiAdjustment = hwndSource.CompositionTarget.TransformFromDevice;

        // At 150% scaling, a 2560 by 1400 pixel work area becomes 1706.67 by 933.33 units.
        var workingAreawpf = dpiAdjustment.Transform(new Point(
            workingAreawin32.workArea.right - workingAreawin32.workArea.left,
            workingAreawin32.workArea.bottom - workingAreawin32.workArea.top
        ));

        // Recorded before the move below, so restore returns to the spot the window had before
        // maximizing.
        restoreTop = thisWindow.Top;
        restoreLeft = thisWindow.Left;

        if (maximized)
        {
            // Moves the window to its monitor's work-area corner; a work area starting at x 1920
            // at 100% scaling gives Left 1920.
            thisWindow.Top = dpiAdjustment.Transform(new Point(workingAreawin32.workArea.left, workingAreawin32.workArea.top)).Y;
            thisWindow.Left = dpiAdjustment.Transform(new Point(workingAreawin32.workArea.left, workingAreawin32.workArea.top)).X;
        }

        if (!CanResize) return;

        // A maximized window is bounded by these caps, so it fills the work area without exceeding
        // it; they also limit the normal size.
        thisWindow.MaxWidth = workingAreawpf.X;
        thisWindow.MaxHeight = workingAreawpf.Y;
    }

    private static MonitorStructs.MonitorInfo GetMonitorInfo(
        Window window,
        nint handle)
    {
        var workingAreawin32 = new MonitorStructs.MonitorInfo();
        // GetMonitorInfo expects the size field to hold the structure size.
        workingAreawin32.size = Marshal.SizeOf(workingAreawin32);

        // HandleRef keeps the window alive during the native call.
        NativeMethods.GetMonitorInfo(new HandleRef(window, handle), workingAreawin32);

        return workingAreawin32;
    }

    public void MaximizeWindow(Window thisWindow)
    {
        // Set before the state change so the StateChanged it raises is not undone as an outside
        // maximize.
        isMaximized = true;

        // Runs while the window is still at its normal position, which becomes the restore point.
        ApplyWorkingArea(thisWindow, true);

        // NoResize while maximized keeps the edges from being dragged; RestoreWindow switches back
        // to CanResize, which a window without CanResize never gets.
        thisWindow.ResizeMode = ResizeMode.NoResize;
        thisWindow.WindowState = WindowState.Maximized;
    }
}
