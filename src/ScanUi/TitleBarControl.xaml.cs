/*
 * Draws a custom title bar that drags, minimizes, maximizes, restores and closes its window,
 * honoring CanMinimize and CanResize. Maximizing is done by hand: UpdateWorkArea caps the window
 * at the work area of its nearest monitor, converted from device pixels, and saves the position to
 * return to. The isMaximized flag marks maximizes made here. StateChanged is watched so that a
 * minimize or maximize from elsewhere is undone or routed through MaximizeWindow.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Global = Mibetix.Common.Wpf.Core.Configuration.Global;

namespace ScanUi;

public sealed partial class TitleBarControl : UserControl
{
    /// <summary>
    /// Passed to MonitorFromWindow so that a window lying off every monitor still gets the nearest
    /// one.
    /// </summary>
    private const int                           MonitorDefaultToNearest = 2;

    /// <summary>
    /// Position saved by UpdateWorkArea and put back by RestoreWindow.
    /// </summary>
    private double                              restoreTop;
    private double                              restoreLeft;
    /// <summary>
    /// True between MaximizeWindow and RestoreWindow; a maximized state without it came from
    /// outside this control.
    /// </summary>
    private bool isMaximized;

    /// <summary>
    /// The registered names come from StringLookup; icon and title default to the global
    /// application icon and name.
    /// </summary>
    public static readonly DependencyProperty   IconProperty = DependencyProperty.Register(
        StringLookup.Get(1977057414),
        typeof(BitmapSource),
        typeof(TitleBarControl),
        new PropertyMetadata(Global.Icon));

    public static readonly DependencyProperty   TitleProperty = DependencyProperty.Register(
        StringLookup.Get(1977083366),
        typeof(string),
        typeof(TitleBarControl),
        new PropertyMetadata(Global.Name));

    public static readonly DependencyProperty   CanMinimizeProperty = DependencyProperty.Register(
        StringLookup.Get(1977077378),
        typeof(bool),
        typeof(TitleBarControl),
        new PropertyMetadata(true));

    public static readonly DependencyProperty   CanResizeProperty = DependencyProperty.Register(
        StringLookup.Get(1977077100),
        typeof(bool),
        typeof(TitleBarControl),
        new PropertyMetadata(true));

    public TitleBarControl()
    {
        InitializeComponent();
        Loaded += OnLoaded;
    }

    public BitmapSource Icon
    {
        get => (BitmapSource)GetValue(IconProperty);
        set => SetValue(IconProperty,          value);
    }

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty,          value);
    }

    public bool CanMinimize
    {
        get => (bool)GetValue(CanMinimizeProperty);
        set => SetValue(CanMinimizeProperty,          value);
    }

    public bool CanResize
    {
        get => (bool)GetValue(CanResizeProperty);
        set => SetValue(CanResizeProperty,          value);
    }

    private void OnLoaded(
        object          sender,
        RoutedEventArgs e)
    {
        var window = Window.GetWindow(this);
        // The control may not be in a window yet; then nothing is hooked up.
        if (window is null)
        {
            return;
        }
        // Caps the size and saves the position without moving the window.
        UpdateWorkArea(
            window: window,
            userResize: false
            );
        window.StateChanged += OnStateChanged;
    }

    private void OnStateChanged(
        object    sender,
        EventArgs e)
    {
        if (sender is not Window window)
        {
            return;
        }

        // Minimizing by other means, such as the taskbar, is undone when minimizing is disabled,
        // back to the place and state the window had.
        if (window.WindowState == WindowState.Minimized && !CanMinimize)
        {
            window.WindowState = isMaximized ? WindowState.Maximized : WindowState.Normal;
            return;
        }

        // RestoreWindow raises StateChanged again with Normal, which matches no branch here, and
        // MaximizeWindow sets isMaximized before maximizing, so its own event is skipped too.
        if (window.WindowState == WindowState.Maximized && !isMaximized)
        {
            RestoreWindow(window);

            // A window that cannot resize stays restored.
            if (!CanResize)
            {
                return;
            }

            MaximizeWindow(window);
        }
    }

    private void OnTitleBarMouseLeftButtonDown(
        object              sender,
        MouseButtonEventArgs e)
    {
        // A double-click toggles maximize; a single press drags the window.
        if (e.ClickCount == 2)
        {
            OnMaximizeClick(
                sender: sender,
                e: e
                );
            return;
        }

        Window.GetWindow(this)
              ?.DragMove();
    }

    private void OnMinimizeClick(
        object          sender,
        RoutedEventArgs e)
    {
        if (!CanMinimize)
        {
            return;
        }
        Window.GetWindow(this)!.WindowState = WindowState.Minimized;
    }

    private void OnMaximizeClick(
        object          sender,
        RoutedEventArgs e)
    {
        if (!CanResize)
        {
            return;
        }

        var window = Window.GetWindow(this);
        if (window is null)
        {
            return;
        }
        // Any state other than Normal, minimized included, is restored.
        if (window.WindowState == WindowState.Normal)
        {
            MaximizeWindow(window);
            return;
        }
        RestoreWindow(window);
    }

    private void OnCloseClick(
        object          sender,
        RoutedEventArgs e) =>
        Window.GetWindow(this)
              ?.Close();

    public void RestoreWindow(Window window)
    {
        isMaximized = false;

        window.Top         = restoreTop;
        window.Left        = restoreLeft;
        window.WindowState = WindowState.Normal;

        // Maximizing turns resizing off, so it must be turned back on here, for a resizable window.
        if (CanResize)
        {
            window.ResizeMode  = ResizeMode.CanResize;
        }
    }

    private void UpdateWorkArea(
        Window window,
        bool userResize)
    {
        var interop = new System.Windows.Interop.WindowInteropHelper(window); 
        // The value in hwnd is the monitor handle that GetMonitorInfo reads.
        IntPtr hwnd = NativeMethods.MonitorFromWindow(interop.Handle, MonitorDefaultToNearest);
        var monitor = GetMonitorInfo(window, hwnd);

        // Without a presentation source, such as before the window has a handle, nothing changes
        // and no restore position is saved.
        if (System.Windows.Interop.HwndSource.FromHwnd(hwnd: interop.Handle)?.CompositionTarget is not {} target)
        {
            return;
        }

        // The work area is in device pixels; TransformFromDevice turns its size into
        // device-independent units, so 1920 by 1040 pixels at 150% scaling become 1280 by about
        // 693.33.
        System.Windows.Media.Matrix      factors    = target.TransformFromDevice;
        MonitorStructs.MonitorRect      workArea   = monitor.workArea;
        System.Windows.Point point = factors.Transform(
            point: new System.Windows.Point(
                x: workArea.right  - workArea.left,
                y: workArea.bottom - workArea.top
                )
            );

        // Saved before any move, so RestoreWindow returns the window to where it was.
        restoreTop = window.Top;
        restoreLeft = window.Left;

        if (userResize)
        {
            // A maximize moves the window to the work area's top-left corner, converted like the
            // size.
            window.Top  = factors.Transform(new System.Windows.Point(workArea.left, workArea.top)).Y;
            window.Left = factors.Transform(new System.Windows.Point(workArea.left, workArea.top)).X;
        }

        if (!CanResize)
        {
            return;
        }

        // Caps the window's size, maximized included, at the work area.
        window.MaxWidth  = point.X;
        window.MaxHeight = point.Y;
    }

    private static MonitorStructs.WindowPlacementInfo GetMonitorInfo(Window window, IntPtr hMonitor)
    {
        var monitorInfo = new MonitorStructs.WindowPlacementInfo();
        // The size field is set before the native call, which reads it to know the structure it
        // fills.
        monitorInfo.size = Marshal.SizeOf(monitorInfo);
        NativeMethods.GetMonitorInfo(new HandleRef(window, hMonitor), monitorInfo);
        return monitorInfo;
    }

    public void MaximizeWindow(Window window)
    {
        // Set before the state change, so the StateChanged that the change raises is taken as this
        // control's own.
        isMaximized = true;

        UpdateWorkArea(
            window: window,
            userResize: true
            );

        // Edges cannot be dragged while maximized; RestoreWindow turns resizing back on.
        window.ResizeMode  = ResizeMode.NoResize;
        window.WindowState = WindowState.Maximized;
    }
}
