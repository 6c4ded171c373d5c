/*
 * A WPF user control that runs a scan for the application kind named in ApplicationType on a
 * worker thread and sends results back to the UI thread. StartScan marks the panel running, then a
 * background task calls ApplicationDispose and one of seven utility actions, chosen by matching
 * ApplicationType without regard to case. When that work throws, RequestFinish moves to FinishScan
 * on the UI thread. FinishScan clears IsRunning, shows an error dialog on the host window and
 * passes ScanState.Scanned to OnUpdate. OnUpdate also handles DashboardViewModel.Updated and does
 * nothing unless a subclass overrides it.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Input;

namespace ScanUi;

public partial class ApplicationScanPanel : UserControl, INotifyPropertyChanged
{
    /// <summary>
    /// Within this class only IsRunning raises this event; the other properties are dependency
    /// properties and notify through the WPF property system.
    /// </summary>
    public event PropertyChangedEventHandler? PropertyChanged;
    protected void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    private bool mIsRunning;
    public bool IsRunning
    {
        get => mIsRunning;
        set
        {
            // Comparing first means an unchanged value raises nothing; for example, setting false
            // while already false fires no event.
            if (mIsRunning != value)
            {
                mIsRunning = value;
                RaisePropertyChanged(StringLookup.Get(1977075287));
            }
        }
    }

    /// <summary>
    /// Registered with a null default, so EventCommand is null until it is set or bound.
    /// </summary>
    public static readonly DependencyProperty EventCommandProperty = DependencyProperty.Register(StringLookup.Get(1977075626), typeof(System.Windows.Input.ICommand), typeof(ApplicationScanPanel), new PropertyMetadata(null));
    public ICommand EventCommand
    {
        get => (ICommand)GetValue(EventCommandProperty);
        set => SetValue(EventCommandProperty, value);
    }
    /// <summary>
    /// Defaults to an empty string; StartScan with that value falls to the default arm of the
    /// switch and throws inside the task.
    /// </summary>
    public static readonly DependencyProperty ApplicationTypeProperty = DependencyProperty.Register(StringLookup.Get(1977034223), typeof(string), typeof(ApplicationScanPanel), new PropertyMetadata(string.Empty));
    public string ApplicationType
    {
        get => (string)GetValue(ApplicationTypeProperty);
        set => SetValue(ApplicationTypeProperty, value);
    }
    public static readonly DependencyProperty ApplicationIconProperty = DependencyProperty.Register(StringLookup.Get(1977075639), typeof(Style), typeof(ApplicationScanPanel), new PropertyMetadata(null));
    public Style ApplicationIcon
    {
        get => (Style)GetValue(ApplicationIconProperty);
        set => SetValue(ApplicationIconProperty, value);
    }
    public static readonly DependencyProperty ApplicationNameProperty = DependencyProperty.Register(StringLookup.Get(1977075613), typeof(string), typeof(ApplicationScanPanel), new PropertyMetadata(string.Empty));
    public string ApplicationName
    {
        get => (string)GetValue(ApplicationNameProperty);
        set => SetValue(ApplicationNameProperty, value);
    }
    public static readonly DependencyProperty ApplicationTitleProperty = DependencyProperty.Register(StringLookup.Get(1977075307), typeof(string), typeof(ApplicationScanPanel), new PropertyMetadata(string.Empty));
    public string ApplicationTitle
    {
        get => (string)GetValue(ApplicationTitleProperty);
        set => SetValue(ApplicationTitleProperty, value);
    }
    public static readonly DependencyProperty ApplicationDescriptionProperty = DependencyProperty.Register(StringLookup.Get(1977075312), typeof(string), typeof(ApplicationScanPanel), new PropertyMetadata(string.Empty));
    public string ApplicationDescription
    {
        get => (string)GetValue(ApplicationDescriptionProperty);
        set => SetValue(ApplicationDescriptionProperty, value);
    }

    //Methods
    public ApplicationScanPanel()
    {
        // The event is static, so OnUpdate runs with the event's argument on every dashboard
        // update for as long as this panel is subscribed.
        DashboardViewModel.Updated += OnUpdate;

        // The backing field already starts false, so this assignment raises no PropertyChanged.
        IsRunning = false;
    }
    /// <summary>
    /// An empty hook that subclasses can override; it receives both dashboard updates and scan
    /// states boxed as objects by SetScanState.
    /// </summary>
    protected virtual void OnUpdate(object? _)
    {

    }
    protected void SetScanState(ScanState aState)
    {
        // The context pairs the panel with the state so the dispatcher gets a parameterless
        // delegate, and OnUpdate then runs on the UI thread.
        UiDispatcher.Invoke(new ScanStateContext { owner = this, state = aState }.UpdateOwner);
    }
    protected virtual void StartScan()
    {
        // The dependency property is read here on the UI thread, because a DependencyObject's
        // values can't be read from the worker task; the task uses this copy instead.
        string lApplicationType = ApplicationType;

        // Set before the task starts, so bound UI shows the running state at once.
        IsRunning = true;

        _ = Task.Run(() =>
        {
            try
            {
                // Called with the same application kind and a three-second span before any action
                // is chosen.
                Mibetix.Common.Wpf.Native.Utilities.ApplicationDispose(lApplicationType, TimeSpan.FromSeconds(3));

                // An unknown kind reaches the default arm, and its exception is caught below the
                // same way as a failure inside the chosen action.
                Action? lAction = lApplicationType switch
                {
                    string lText when lText.Equals(StringLookup.Get(1976852726), StringComparison.OrdinalIgnoreCase) => Mibetix.Common.Wpf.Backup.Utilities.ApplicationStepResetMultiple,
                    string lText when lText.Equals(StringLookup.Get(1976852725), StringComparison.OrdinalIgnoreCase) => Mibetix.Common.Wpf.Backup.Utilities.ApplicationStepReset,
                    string lText when lText.Equals(StringLookup.Get(1976852711), StringComparison.OrdinalIgnoreCase) => Mibetix.Common.Wpf.Execute.Utilities.ApplicationExecutionChecker,
                    string lText when lText.Equals(StringLookup.Get(1976852735), StringComparison.OrdinalIgnoreCase) => Mibetix.Common.Wpf.Background.Utilities.ApplicationOptimizeNetwork,
                    string lText when lText.Equals(StringLookup.Get(1976852728), StringComparison.OrdinalIgnoreCase) => Mibetix.Common.Wpf.Service.Utilities.ApplicationCleanerService,
                    string lText when lText.Equals(StringLookup.Get(1976852719), StringComparison.OrdinalIgnoreCase) => Mibetix.Common.Wpf.Background.Utilities.ApplicationOptimizeEnvironmentVariables,
                    string lText when lText.Equals(StringLookup.Get(1976852693), StringComparison.OrdinalIgnoreCase) => Mibetix.Common.Wpf.Background.Utilities.ApplicationOptimizeScheduleTask,
                    _ => throw new Exception(StringLookup.Get(1976852736))
                };

                lAction?.Invoke();
            }
            catch (Exception)
            {
                // The worker thread can't touch the control, so RequestFinish moves to the UI
                // dispatcher.
                RequestFinish();
            }
        });
    }
    /// <summary>
    /// Can be called from any thread; it runs FinishScan through UiDispatcher.
    /// </summary>
    protected virtual void RequestFinish()
    {
        UiDispatcher.Invoke(FinishScan);
    }
    private void FinishScan()
    {
        // Cleared first, so the panel leaves the running state even when no host window is found.
        IsRunning = false;

        // The explicit cast requires the host to be a BaseWindow or the cast throws; a panel that
        // isn't in a window yields null.
        BaseWindow? lWindow = (BaseWindow?)Window.GetWindow(this);

        if (lWindow == null)
        {
            return;
        }

        // The window is shown and activated first, so the error dialog appears over it.
        BaseWindow.ShowAndActivate(lWindow);

        ConfirmDialog.Display(lWindow, Mibetix.Common.Wpf.Core.Language.Utilities.ApplicationError);

        // Reached only when a host window exists; it passes Scanned to OnUpdate through the
        // dispatcher.
        SetScanState(ScanState.Scanned);
    }

    private sealed partial class ScanStateContext
    {
        /// <summary>
        /// The null-forgiving default is safe to read only because SetScanState always sets owner
        /// in its object initializer before UpdateOwner can run.
        /// </summary>
        public ApplicationScanPanel owner = null!;
        public ScanState state;

        /// <summary>
        /// Hands the state to the panel's OnUpdate.
        /// </summary>
        public void UpdateOwner() => owner.OnUpdate(state);
    }
}
