/*
 * Runs the settings window. The constructor builds the four navigation tabs and a grouped
 * synchronization view, starts LoadSettings on the thread pool, and chains LoadTask after it.
 * LoadSettings fills the option lists and reads the stored settings and licence limits through
 * Invoke. LoadTask reads the four scheduled tasks and, as its last step, clears IsLoading. Until
 * then the licence-gated toggles accept any value and closing saves nothing. On close, SaveChanges
 * writes the settings back and turns the selected entries into task triggers, so the Value strings
 * built in LoadSettings must stay in a form that Select and Trigger can match and parse.
 */
using App.Widgets;
using Mibetix.Common.Wpf.View.Configuration.View.Integrate.Entity;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Data;
using Mibetix.Common.Wpf.View.Configuration.View.Excluded;
using Mibetix.Common.Wpf.View.Configuration.View.Integrate;
using Mibetix.Common.Wpf.View.Configuration.View.Maintenance;
using Settings = Mibetix.Common.Wpf.Core.Configuration;
using Texts = Mibetix.Common.Wpf.Core.Language;

internal sealed partial class TaskSettingsViewModel : ClosableViewModel
{
    /// <summary>
    /// Backing state for the settings window: language, boot task, notifications, and the update,
    /// maintenance and synchronization schedules. Values are loaded in the background after
    /// construction and saved on close.
    /// </summary>
    private ObservableCollection<LanguageEntry> _languages;

    /// <summary>
    /// Option lists for the combo boxes. Each entry's Value is what Select matches against and what
    /// Trigger or the settings store reads back, so display texts may change but values must keep
    /// their form.
    /// </summary>
    private ObservableCollection<LanguageEntry> _taskUpdateFrequencyTypes;
    private ObservableCollection<LanguageEntry> _taskMaintenanceFrequencyTypes;
    private ObservableCollection<LanguageEntry> _taskSynchronizationFrequencyTypes;
    private ObservableCollection<LanguageEntry> _taskDaysOfWeek;
    private ObservableCollection<LanguageEntry> _taskStartTimes;
    private ObservableCollection<LanguageEntry> _taskMaintenanceActions;

    /// <summary>
    /// Starts true in the constructor. While it is true, the gated task setters accept values
    /// without an upgrade prompt, and closing does not save.
    /// </summary>
    private bool _isLoading;

    /// <summary>
    /// The tab being shown. It is set from the selected NavigationItem's Id, which SelectTab
    /// assigns as the ToolCategory's integer value.
    /// </summary>
    private ToolCategory _tabType;
    /// <summary>
    /// The four tab items are created once in the constructor, and these same instances are added
    /// to ButtonTabEntities, so SelectTab can compare them by reference.
    /// </summary>
    private NavigationItem _buttonTabGeneralEntity;
    private NavigationItem _buttonTabIntegrationEntity;
    private NavigationItem _buttonTabSynchronizationEntity;
    private NavigationItem _buttonTabAutomationEntity;
    private ObservableCollection<NavigationItem> _buttonTabEntities;

    /// <summary>
    /// LoadSettings does not compute these two flags. It only copies them onto the General and
    /// Integration tab items at its end.
    /// </summary>
    private bool _hasGeneralLimitedFunctionality;
    private bool _hasIntegrationLimitedFunctionality;

    /// <summary>
    /// The boot toggle has no licence gate. SaveChanges saves it as a logon-triggered task.
    /// </summary>
    private bool _isGeneralBootTaskEnabled;
    private LanguageEntry _generalLanguageSelected;
    private bool _showDesktopNotifications;

    private bool _hasAutomationLimitedFunctionality;
    /// <summary>
    /// These limited-functionality flags decide whether a change to the matching task toggle is
    /// taken or replaced by an upgrade prompt.
    /// </summary>
    private bool _hasUpdateLimitedFunctionality;
    /// <summary>
    /// The three task toggles in this block are filled by LoadTask from the scheduled tasks, not
    /// from the settings store.
    /// </summary>
    private bool _IsUpdateTaskEnabled;
    private LanguageEntry _updateTaskFrequencySelected;
    private LanguageEntry _updateTaskDayOfWeekSelected;
    private LanguageEntry _updateTaskStartTimeSelected;
    private bool _hasMaintenanceLimitedFunctionality;
    private bool _hasMaintenanceScanTypeTaskNotification;
    private bool _IsMaintenanceTaskEnabled;
    private LanguageEntry _maintenanceTaskFrequencySelected;
    private LanguageEntry _maintenanceTaskDayOfWeekSelected;
    private LanguageEntry _maintenanceTaskStartTimeSelected;
    /// <summary>
    /// The name of the CleanerKind member stored as the maintenance scan type. It is read again
    /// after the maintenance dialog closes.
    /// </summary>
    private String _maintenanceScanTypeTaskName;
    private LanguageEntry _maintenanceTaskActionAfterScanSelected;
    private bool _hasSynchronizationLimitedFunctionality;
    private bool _IsSynchronizationTaskEnabled;
    private LanguageEntry _synchronizationTaskFrequencySelected;
    private LanguageEntry _synchronizationTaskDayOfWeekSelected;
    private LanguageEntry _synchronizationTaskStartTimeSelected;
    /// <summary>
    /// Read from and written to Settings.PasswordManager, unlike the synchronization task toggle,
    /// which comes from the scheduled task. Both toggles share the Premium gate.
    /// </summary>
    private bool _synchronizationEnabled;

    /// <summary>
    /// Grouping is attached to this instance through _synchronizationViewCollectionView. A
    /// collection assigned later through the setter is not grouped.
    /// </summary>
    private ObservableCollection<IntegrateViewEntity> _synchronizationViewEntities;

    private readonly ICollectionView _synchronizationViewCollectionView;

    /// <summary>
    /// Bound to the tab buttons. It passes the clicked NavigationItem to SelectTab.
    /// </summary>
    private readonly RelayCommand<NavigationItem> _tabSelectedCommand;

    public TaskSettingsViewModel(BaseWindow owner) : base(owner)
    {
        _languages = [];

        _taskUpdateFrequencyTypes = [];
        _taskMaintenanceFrequencyTypes = [];
        _taskSynchronizationFrequencyTypes = [];
        _taskDaysOfWeek = [];
        _taskStartTimes = [];
        _taskMaintenanceActions = [];

        // This is set before the load task starts. Stored values written by LoadSettings then pass
        // the premium gates, and an early close does not save the constructor's empty defaults.
        _isLoading = true;
        // The list must be empty and the four items must exist before SelectTab runs, because
        // SelectTab fills the list only when it is empty and reads these fields.
        _buttonTabEntities =[];
        _buttonTabGeneralEntity = new NavigationItem();
        _buttonTabIntegrationEntity = new NavigationItem();
        _buttonTabSynchronizationEntity = new NavigationItem();
        _buttonTabAutomationEntity = new NavigationItem();

        // Called with no argument, so the General tab is selected and TabType is set before any
        // loading starts.
        SelectTab();

        _synchronizationViewEntities = [];
        // GetDefaultView returns the view WPF uses when binding straight to this collection. The
        // grouping below therefore shows in any list bound to SynchronizationViewEntities.
        _synchronizationViewCollectionView = CollectionViewSource.GetDefaultView(_synchronizationViewEntities);
        // Groups by the Section property, as the integration list does.
        _synchronizationViewCollectionView.GroupDescriptions.Add(new PropertyGroupDescription(nameof(IntegrateViewEntity.Section)));

        // The constructor does not wait for this. The commands below are assigned while
        // LoadSettings may already be running.
        var task = Task.Run(LoadSettings);

        // With no continuation options, LoadTask runs whether LoadSettings completed, faulted or
        // was cancelled, and receives that task to inspect. No scheduler is passed, so this call
        // does not move LoadTask onto the UI thread.
        task.ContinueWith(LoadTask);

        // Created after the load task has started. LoadSettings does not use any of these
        // commands.
        _tabSelectedCommand = new RelayCommand<NavigationItem>(SelectTab);

        // Each command opens a modal dialog owned by this window. Only ShowMaintenance reads state
        // again afterwards.
        ShowIntegrateCommand = new RelayCommand(ShowIntegrate, null);
        ShowExcludedCommand = new RelayCommand(ShowExcluded, null);
        ShowMaintenanceCommand = new RelayCommand(ShowMaintenance, null);
    }

    /// <summary>
    /// The collection setters raise no change notice. LoadSettings fills the existing collections
    /// rather than replacing them, so bindings keep seeing the same instances.
    /// </summary>
    public ObservableCollection<LanguageEntry> Languages
    {
        get => _languages;
        set => _languages = value;
    }

    public ObservableCollection<LanguageEntry> TaskUpdateFrequencyTypes
    {
        get => _taskUpdateFrequencyTypes;
        set => _taskUpdateFrequencyTypes = value;
    }

    public ObservableCollection<LanguageEntry> TaskMaintenanceFrequencyTypes
    {
        get => _taskMaintenanceFrequencyTypes;
        set => _taskMaintenanceFrequencyTypes = value;
    }

    public ObservableCollection<LanguageEntry> TaskSynchronizationFrequencyTypes
    {
        get => _taskSynchronizationFrequencyTypes;
        set => _taskSynchronizationFrequencyTypes = value;
    }

    public ObservableCollection<LanguageEntry> TaskDaysOfWeek
    {
        get => _taskDaysOfWeek;
        set => _taskDaysOfWeek = value;
    }

    public ObservableCollection<LanguageEntry> TaskStartTimes
    {
        get => _taskStartTimes;
        set => _taskStartTimes = value;
    }

    public ObservableCollection<LanguageEntry> TaskMaintenanceActions
    {
        get => _taskMaintenanceActions;
        set => _taskMaintenanceActions = value;
    }

    /// <summary>
    /// Raises PropertyChanged so bound controls can react when LoadTask clears it. Within this
    /// class, only the constructor sets it to true.
    /// </summary>
    public bool IsLoading
    {
        get => _isLoading;
        set
        {
            if (_isLoading != value)
            {
                _isLoading = value;
                OnPropertyChanged();
            }
        }
    }

    public ToolCategory TabType
    {
        get => _tabType;
        set
        {
            if (_tabType != value)
            {
                _tabType = value;
                OnPropertyChanged();
            }
        }
    }

    public NavigationItem ButtonTabGeneralEntity
    {
        get => _buttonTabGeneralEntity;
        set
        {
            // Compared by reference, so assigning a different NavigationItem instance always
            // raises PropertyChanged, even if it holds the same values.
            if (!ReferenceEquals(_buttonTabGeneralEntity, value))
            {
                _buttonTabGeneralEntity = value;
                OnPropertyChanged();
            }
        }
    }

    public NavigationItem ButtonTabIntegrationEntity
    {
        get => _buttonTabIntegrationEntity;
        set
        {
            if (!ReferenceEquals(_buttonTabIntegrationEntity, value))
            {
                _buttonTabIntegrationEntity = value;
                OnPropertyChanged();
            }
        }
    }

    public NavigationItem ButtonTabSynchronizationEntity
    {
        get => _buttonTabSynchronizationEntity;
        set
        {
            if (!ReferenceEquals(_buttonTabSynchronizationEntity, value))
            {
                _buttonTabSynchronizationEntity = value;
                OnPropertyChanged();
            }
        }
    }

    public NavigationItem ButtonTabAutomationEntity
    {
        get => _buttonTabAutomationEntity;
        set
        {
            if (!ReferenceEquals(_buttonTabAutomationEntity, value))
            {
                _buttonTabAutomationEntity = value;
                OnPropertyChanged();
            }
        }
    }

    public ObservableCollection<NavigationItem> ButtonTabEntities
    {
        get => _buttonTabEntities;
        set => _buttonTabEntities = value;
    }

    public bool HasGeneralLimitedFunctionality
    {
        get => _hasGeneralLimitedFunctionality;
        set
        {
            if (_hasGeneralLimitedFunctionality != value)
            {
                _hasGeneralLimitedFunctionality = value;
                OnPropertyChanged();
            }
        }
    }

    public bool HasIntegrationLimitedFunctionality
    {
        get => _hasIntegrationLimitedFunctionality;
        set
        {
            if (_hasIntegrationLimitedFunctionality != value)
            {
                _hasIntegrationLimitedFunctionality = value;
                OnPropertyChanged();
            }
        }
    }

    public bool IsGeneralBootTaskEnabled
    {
        get => _isGeneralBootTaskEnabled;
        set
        {
            if (_isGeneralBootTaskEnabled != value)
            {
                _isGeneralBootTaskEnabled = value;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// Its Value, a culture name taken from CultureNames, is written to Settings.General.Language
    /// on save.
    /// </summary>
    public LanguageEntry GeneralLanguageSelected
    {
        get => _generalLanguageSelected;
        set
        {
            if (_generalLanguageSelected != value)
            {
                _generalLanguageSelected = value;
                OnPropertyChanged();
            }
        }
    }
    
    /// <summary>
    /// Read from Settings.General in LoadSettings and written back there in SaveChanges.
    /// </summary>
    public bool ShowDesktopNotifications
    {
        get => _showDesktopNotifications;
        set
        {
            if (_showDesktopNotifications != value)
            {
                _showDesktopNotifications = value;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// LoadSettings sets this to update-limited or maintenance-limited. No setter in this class
    /// checks it as a gate; it only marks the Automation tab.
    /// </summary>
    public bool HasAutomationLimitedFunctionality
    {
        get => _hasAutomationLimitedFunctionality;
        set
        {
            if (_hasAutomationLimitedFunctionality != value)
            {
                _hasAutomationLimitedFunctionality = value;
                OnPropertyChanged();
            }
        }
    }

    public bool HasUpdateLimitedFunctionality
    {
        get => _hasUpdateLimitedFunctionality;
        set
        {
            if (_hasUpdateLimitedFunctionality != value)
            {
                _hasUpdateLimitedFunctionality = value;
                OnPropertyChanged();
            }
        }
    }

    public bool IsUpdateTaskEnabled
    {
        get => _IsUpdateTaskEnabled;
        set
        {
            if (_IsUpdateTaskEnabled != value)
            {
                // The change is refused only when the feature is limited, the window is visible
                // and loading has finished. In that case the field keeps its old value, no
                // PropertyChanged is raised, and the Basic upgrade prompt opens. While the window
                // is hidden or loading, the value is stored, so saved settings can be restored.
                if (HasUpdateLimitedFunctionality && Owner.IsVisible && !IsLoading)
                {
                    LoadPremiumFeature(LicenseState.Basic);
                }
                else
                {
                    _IsUpdateTaskEnabled = value;
                    OnPropertyChanged();
                }
            }
        }
    }

    /// <summary>
    /// The Value is a TaskTriggerType name (Daily, Weekly or MonthlyDOW), which Trigger parses back
    /// on save.
    /// </summary>
    public LanguageEntry UpdateTaskFrequencySelected
    {
        get => _updateTaskFrequencySelected;
        set
        {
            if (_updateTaskFrequencySelected != value)
            {
                _updateTaskFrequencySelected = value;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// Holds one day entry. Trigger parses its Value as a DaysOfTheWeek name.
    /// </summary>
    public LanguageEntry UpdateTaskDayOfWeekSelected
    {
        get => _updateTaskDayOfWeekSelected;
        set
        {
            if (_updateTaskDayOfWeekSelected != value)
            {
                _updateTaskDayOfWeekSelected = value;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// An hour-only entry such as 07:00. Any minutes from the task are dropped when LoadTask picks
    /// the entry.
    /// </summary>
    public LanguageEntry UpdateTaskStartTimeSelected
    {
        get => _updateTaskStartTimeSelected;
        set
        {
            if (_updateTaskStartTimeSelected != value)
            {
                _updateTaskStartTimeSelected = value;
                OnPropertyChanged();
            }
        }
    }

    public bool HasMaintenanceLimitedFunctionality
    {
        get => _hasMaintenanceLimitedFunctionality;
        set
        {
            if (_hasMaintenanceLimitedFunctionality != value)
            {
                _hasMaintenanceLimitedFunctionality = value;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// True when the stored settings say the user has not chosen the scan type, as set by
    /// LoadMaintenanceScanType.
    /// </summary>
    public bool HasMaintenanceScanTypeTaskNotification
    {
        get => _hasMaintenanceScanTypeTaskNotification;
        set
        {
            if (_hasMaintenanceScanTypeTaskNotification != value)
            {
                _hasMaintenanceScanTypeTaskNotification = value;
                OnPropertyChanged();
            }
        }
    }

    public bool IsMaintenanceTaskEnabled
    {
        get => _IsMaintenanceTaskEnabled;
        set
        {
            if (_IsMaintenanceTaskEnabled != value)
            {
                // Same gate as the update toggle, prompting for Professional.
                if (HasMaintenanceLimitedFunctionality && Owner.IsVisible && !IsLoading)
                {
                    LoadPremiumFeature(LicenseState.Professional);
                }
                else
                {
                    _IsMaintenanceTaskEnabled = value;
                    OnPropertyChanged();
                }
            }
        }
    }

    public LanguageEntry MaintenanceTaskFrequencySelected
    {
        get => _maintenanceTaskFrequencySelected;
        set
        {
            if (_maintenanceTaskFrequencySelected != value)
            {
                _maintenanceTaskFrequencySelected = value;
                OnPropertyChanged();
            }
        }
    }

    public LanguageEntry MaintenanceTaskDayOfWeekSelected
    {
        get => _maintenanceTaskDayOfWeekSelected;
        set
        {
            if (_maintenanceTaskDayOfWeekSelected != value)
            {
                _maintenanceTaskDayOfWeekSelected = value;
                OnPropertyChanged();
            }
        }
    }

    public LanguageEntry MaintenanceTaskStartTimeSelected
    {
        get => _maintenanceTaskStartTimeSelected;
        set
        {
            if (_maintenanceTaskStartTimeSelected != value)
            {
                _maintenanceTaskStartTimeSelected = value;
                OnPropertyChanged();
            }
        }
    }

    public String MaintenanceScanTypeTaskName
    {
        get => _maintenanceScanTypeTaskName;
        set
        {
            if (_maintenanceScanTypeTaskName != value)
            {
                _maintenanceScanTypeTaskName = value;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// The Value is a Texts.Settings property name such as ActionShutdown. It is stored as
    /// Settings.Maintenance.ActionAfterScanTask.
    /// </summary>
    public LanguageEntry MaintenanceTaskActionAfterScanSelected
    {
        get => _maintenanceTaskActionAfterScanSelected;
        set
        {
            if (_maintenanceTaskActionAfterScanSelected != value)
            {
                _maintenanceTaskActionAfterScanSelected = value;
                OnPropertyChanged();
            }
        }
    }

    public bool HasSynchronizationLimitedFunctionality
    {
        get => _hasSynchronizationLimitedFunctionality;
        set
        {
            if (_hasSynchronizationLimitedFunctionality != value)
            {
                _hasSynchronizationLimitedFunctionality = value;
                OnPropertyChanged();
            }
        }
    }

    public bool IsSynchronizationTaskEnabled
    {
        get => _IsSynchronizationTaskEnabled;
        set
        {
            if (_IsSynchronizationTaskEnabled != value)
            {
                // Same gate, prompting for Premium. IsSynchronizationEnabled uses the same flag
                // and tier.
                if (HasSynchronizationLimitedFunctionality && Owner.IsVisible && !IsLoading)
                {
                    LoadPremiumFeature(LicenseState.Premium);
                }
                else
                {
                    _IsSynchronizationTaskEnabled = value;
                    OnPropertyChanged();
                }
            }
        }
    }

    public LanguageEntry SynchronizationTaskFrequencySelected
    {
        get => _synchronizationTaskFrequencySelected;
        set
        {
            if (_synchronizationTaskFrequencySelected != value)
            {
                _synchronizationTaskFrequencySelected = value;
                OnPropertyChanged();
            }
        }
    }

    public LanguageEntry SynchronizationTaskDayOfWeekSelected
    {
        get => _synchronizationTaskDayOfWeekSelected;
        set
        {
            if (_synchronizationTaskDayOfWeekSelected != value)
            {
                _synchronizationTaskDayOfWeekSelected = value;
                OnPropertyChanged();
            }
        }
    }

    public LanguageEntry SynchronizationTaskStartTimeSelected
    {
        get => _synchronizationTaskStartTimeSelected;
        set
        {
            if (_synchronizationTaskStartTimeSelected != value)
            {
                _synchronizationTaskStartTimeSelected = value;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// Uses the same Premium gate as the synchronization task toggle. LoadSettings assigns it while
    /// IsLoading is still true, so the stored value is always accepted.
    /// </summary>
    public bool IsSynchronizationEnabled
    {
        get => _synchronizationEnabled;
        set
        {
            if (_synchronizationEnabled != value)
            {
                if (HasSynchronizationLimitedFunctionality && Owner.IsVisible && !IsLoading)
                {
                    LoadPremiumFeature(LicenseState.Premium);
                }
                else
                {
                    _synchronizationEnabled = value;
                    OnPropertyChanged();
                }
            }
        }
    }

    public ObservableCollection<IntegrateViewEntity> SynchronizationViewEntities
    {
        get => _synchronizationViewEntities;
        set => _synchronizationViewEntities = value;
    }

    public RelayCommand<NavigationItem> TabSelectedCommand => _tabSelectedCommand;

    public RelayCommand ShowIntegrateCommand { get; }
    public RelayCommand ShowExcludedCommand { get; }
    public RelayCommand ShowMaintenanceCommand { get; }

    // Eventos

    public override void OnWindowClosing(object sender, CancelEventArgs e)
    {
        // Runs on every close, including one before loading has finished. Closing is never
        // cancelled here.
        shutdownSource.Cancel();

        // Skipped while loading, when the fields may still hold constructor defaults rather than
        // stored values.
        if (!IsLoading)
        {
            // Writes the settings and the scheduled tasks while the window is closing. Nothing
            // here cancels the close.
            SaveChanges();
        }
    }

    /// <summary>
    /// The culture of each interface language, in the form the settings keep.
    /// </summary>
    private static readonly Dictionary<LanguageType, string> CultureNames = new()
    {
        [LanguageType.Bengali] = "bn-BD", [LanguageType.Chinese] = "zh-CN", [LanguageType.Dutch] = "nl-NL", [LanguageType.English] = "en-US",
        [LanguageType.French] = "fr-FR", [LanguageType.German] = "de-DE", [LanguageType.Hungarian] = "hu-HU", [LanguageType.Hindi] = "hi-IN",
        [LanguageType.Italian] = "it-IT", [LanguageType.Japanese] = "ja-JP", [LanguageType.Korean] = "ko-KR", [LanguageType.Polish] = "pl-PL",
        [LanguageType.Portuguese] = "pt-PT", [LanguageType.Russian] = "ru-RU", [LanguageType.Spanish] = "es-ES", [LanguageType.Turkish] = "tr-TR"
    };

    /// <summary>
    /// The first call adds the four tabs; every call selects one, General when none is given.
    /// </summary>
    private void SelectTab(NavigationItem selected = null)
    {
        // Keeps the tabs from being added twice, since TabSelectedCommand also calls this method.
        if (ButtonTabEntities.Count == 0)
        {
            foreach (var (tab, category, name) in new[]
                     {
                         (ButtonTabGeneralEntity, ToolCategory.General, Texts.Settings.General),
                         (ButtonTabIntegrationEntity, ToolCategory.Integration, Texts.Settings.Integration),
                         (ButtonTabSynchronizationEntity, ToolCategory.Synchronization, Texts.Settings.Synchronization),
                         (ButtonTabAutomationEntity, ToolCategory.Automation, Texts.Settings.Automation)
                     })
            {
                // Id holds the category's integer value, so the cast at the end of the method
                // turns it back into TabType.
                tab.Id = (int)category;
                tab.Name = name;
                ButtonTabEntities.Add(tab);
            }
        }

        selected ??= ButtonTabGeneralEntity;
        foreach (var tab in ButtonTabEntities)
        {
            // The reference comparison marks exactly one tab when selected is one of the four
            // items. For any other instance all four stay unselected, while TabType still follows
            // that instance's Id.
            tab.IsSelected = ReferenceEquals(tab, selected);
        }

        TabType = (ToolCategory)selected.Id;
    }

    /// <summary>
    /// Fills the lists, the saved settings and the licence gates, on the window's thread.
    /// </summary>
    private void LoadSettings() => Invoke(() =>
    {
        // Adds one entry per LanguageType value, in enum order. The display text is the
        // Texts.Translation property named after the member, and the value is that member's
        // culture from CultureNames.
        foreach (var language in Enum.GetValues<LanguageType>())
        {
            Languages.Add(new LanguageEntry(typeof(Texts.Translation).GetProperty(language.ToString())!.GetValue(null) as string, CultureNames[language]));
        }

        // The three frequency lists get the same three entries. Monthly is stored as MonthlyDOW,
        // so a task read back with that trigger type selects Monthly.
        foreach (var frequencies in new[] { TaskUpdateFrequencyTypes, TaskMaintenanceFrequencyTypes, TaskSynchronizationFrequencyTypes })
        {
            frequencies.Add(new LanguageEntry(Texts.Time.Daily, nameof(Microsoft.Win32.TaskScheduler.TaskTriggerType.Daily)));
            frequencies.Add(new LanguageEntry(Texts.Time.Weekly, nameof(Microsoft.Win32.TaskScheduler.TaskTriggerType.Weekly)));
            frequencies.Add(new LanguageEntry(Texts.Time.Monthly, nameof(Microsoft.Win32.TaskScheduler.TaskTriggerType.MonthlyDOW)));
        }

        // DayOfWeek runs from Sunday (0) to Saturday (6). Shifting 1 by that index gives a
        // single-bit DaysOfTheWeek value, whose name becomes the Value; for example, Wednesday is
        // 3, and 1 << 3 = 8. The display name follows the current culture.
        foreach (var day in Enum.GetValues<DayOfWeek>())
        {
            TaskDaysOfWeek.Add(new LanguageEntry(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(day), ((Microsoft.Win32.TaskScheduler.DaysOfTheWeek)(1 << (int)day)).ToString()));
        }

        // Adds 24 entries, 00:00 to 23:00, with the same text as display and value. For hour 7,
        // both are 07:00.
        for (int hour = 0; hour < 24; hour++)
        {
            TaskStartTimes.Add(new LanguageEntry($"{hour:00}:00", $"{hour:00}:00"));
        }

        // Each Value is the property name, and each display text is that property's value read by
        // reflection.
        foreach (var action in new[] { nameof(Texts.Settings.ActionNone), nameof(Texts.Settings.ActionShutdown), nameof(Texts.Settings.ActionRestart), nameof(Texts.Settings.ActionHibernate), nameof(Texts.Settings.ActionSleep) })
        {
            TaskMaintenanceActions.Add(new LanguageEntry(typeof(Texts.Settings).GetProperty(action)!.GetValue(null) as string, action));
        }

        // Uses the stored language when an entry matches it. Otherwise it picks the entry whose
        // culture CultureNames gives for CleanerSettings.GetLanguage(). First throws if neither
        // matches.
        GeneralLanguageSelected = Languages.FirstOrDefault(entry => entry.Value == Settings.General.Language) ?? Languages.First(entry => entry.Value == CultureNames[CleanerSettings.GetLanguage()]);
        ShowDesktopNotifications = Settings.General.ShowDesktopNotifications;
        LoadMaintenanceScanType();
        MaintenanceTaskActionAfterScanSelected = Select(TaskMaintenanceActions, Settings.Maintenance.ActionAfterScanTask);
        IsSynchronizationEnabled = Settings.PasswordManager.IsSynchronizationEnabled;

        // The licence flags are set after the stored values above. Each IsBelow tier is the same
        // tier that its toggle's prompt names.
        var license = LicenseContext.LicenseEntity;
        HasUpdateLimitedFunctionality = license.IsBelow(LicenseState.Basic);
        HasMaintenanceLimitedFunctionality = license.IsBelow(LicenseState.Professional);
        HasSynchronizationLimitedFunctionality = license.IsBelow(LicenseState.Premium);
        // Automation counts as limited when either the update flag or the maintenance flag is set.
        // For example, a licence below Professional but not below Basic gives update false,
        // maintenance true and automation true.
        HasAutomationLimitedFunctionality = HasUpdateLimitedFunctionality || HasMaintenanceLimitedFunctionality;
        // The tab flags are copied only here. Later changes to the view-model flags do not reach
        // the tab items.
        ButtonTabGeneralEntity.HasLimitedFunctionality = HasGeneralLimitedFunctionality;
        ButtonTabIntegrationEntity.HasLimitedFunctionality = HasIntegrationLimitedFunctionality;
        ButtonTabSynchronizationEntity.HasLimitedFunctionality = HasSynchronizationLimitedFunctionality;
        ButtonTabAutomationEntity.HasLimitedFunctionality = HasAutomationLimitedFunctionality;
    });

    private void LoadMaintenanceScanType()
    {
        // The scan type is stored as a number and shown as the CleanerKind member's name. A number
        // with no matching member prints as its digits.
        MaintenanceScanTypeTaskName = ((CleanerKind)Settings.Maintenance.ScanTypeTask).ToString();
        HasMaintenanceScanTypeTaskNotification = !Settings.Maintenance.IsScanTypeSelectedByUser;
    }

    /// <summary>
    /// Returns the entry whose Value equals value, otherwise the list's first entry, or null if the
    /// list is empty. For example, a trigger type string that is not in the frequency list selects
    /// Daily.
    /// </summary>
    private static LanguageEntry Select(ObservableCollection<LanguageEntry> entries, string value) =>
        entries.FirstOrDefault(entry => entry.Value == value) ?? entries.FirstOrDefault();

    /// <summary>
    /// Reads the program's four tasks. When the settings or a task cannot be read, loading stays on
    /// and closing saves nothing.
    /// </summary>
    private void LoadTask(Task loaded)
    {
        // A cancelled LoadSettings task does not pass this check, so it goes on to read the tasks.
        if (loaded.IsFaulted) return;
        ScheduledTrigger boot, update, maintenance, synchronization;
        try
        {
            // This runs on the continuation's thread, not the window's; only the assignments below
            // go through Invoke. The service is disposed when the method returns.
            using var service = new Microsoft.Win32.TaskScheduler.TaskService();
            // Each task is looked up by the name of a ResourceNames member, the same names that
            // SaveChanges saves under.
            boot = ScheduledTrigger.Read(service, nameof(ResourceNames.SystemManager));
            update = ScheduledTrigger.Read(service, nameof(ResourceNames.SoftwareUpdater));
            maintenance = ScheduledTrigger.Read(service, nameof(ResourceNames.DriveCleaner));
            synchronization = ScheduledTrigger.Read(service, nameof(ResourceNames.PasswordManager));
        }
        catch (Exception)
        {
            return;
        }

        Invoke(() =>
        {
            IsGeneralBootTaskEnabled = boot.IsEnabled;
            // Assigned while IsLoading is still true, so the gated setters store the task's real
            // state even under a limited licence.
            IsUpdateTaskEnabled = update.IsEnabled;
            UpdateTaskFrequencySelected = Select(TaskUpdateFrequencyTypes, update.Type.ToString());
            // A value that is not a single day's name matches no entry, so it falls back to the
            // first day, Sunday.
            UpdateTaskDayOfWeekSelected = Select(TaskDaysOfWeek, update.DaysOfWeek.ToString());
            // Only the hour is kept: a task starting at 07:45 selects 07:00.
            UpdateTaskStartTimeSelected = Select(TaskStartTimes, $"{update.StartTime.Hour:00}:00");
            IsMaintenanceTaskEnabled = maintenance.IsEnabled;
            MaintenanceTaskFrequencySelected = Select(TaskMaintenanceFrequencyTypes, maintenance.Type.ToString());
            MaintenanceTaskDayOfWeekSelected = Select(TaskDaysOfWeek, maintenance.DaysOfWeek.ToString());
            MaintenanceTaskStartTimeSelected = Select(TaskStartTimes, $"{maintenance.StartTime.Hour:00}:00");
            IsSynchronizationTaskEnabled = synchronization.IsEnabled;
            SynchronizationTaskFrequencySelected = Select(TaskSynchronizationFrequencyTypes, synchronization.Type.ToString());
            SynchronizationTaskDayOfWeekSelected = Select(TaskDaysOfWeek, synchronization.DaysOfWeek.ToString());
            SynchronizationTaskStartTimeSelected = Select(TaskStartTimes, $"{synchronization.StartTime.Hour:00}:00");
            // Cleared last, inside the same Invoke, so the licence gates and saving on close take
            // effect only after every value is in place.
            IsLoading = false;
        });
    }

    /// <summary>
    /// Turns the chosen entries back into a trigger. For example, Weekly, Wednesday and 07:00 give
    /// TaskTriggerType.Weekly, the flag parsed from Wednesday's name, and today's date at 07:00.
    /// Only the time of day comes from the list.
    /// </summary>
    private static ScheduledTrigger Trigger(ResourceNames tool, bool isEnabled, LanguageEntry frequency, LanguageEntry dayOfWeek, LanguageEntry startTime) =>
        ScheduledTrigger.Create(tool.ToString(), isEnabled, Enum.Parse<Microsoft.Win32.TaskScheduler.TaskTriggerType>(frequency.Value),
            Enum.Parse<Microsoft.Win32.TaskScheduler.DaysOfTheWeek>(dayOfWeek.Value), DateTime.Today.Add(TimeSpan.Parse(startTime.Value)));

    /// <summary>
    /// Saves the settings and applies them, then registers each task that is on and deletes each
    /// one that is off; one task that fails does not stop the others.
    /// </summary>
    private void SaveChanges()
    {
        // SaveChanges runs only after LoadTask has cleared IsLoading. By then each selection has
        // been assigned from a non-empty list.
        Settings.General.Language = GeneralLanguageSelected.Value;
        Settings.General.ShowDesktopNotifications = ShowDesktopNotifications;
        Settings.Maintenance.ActionAfterScanTask = MaintenanceTaskActionAfterScanSelected.Value;
        Settings.PasswordManager.IsSynchronizationEnabled = IsSynchronizationEnabled;
        Settings.Manager.Save();
        Settings.Manager.Apply();

        using var service = new Microsoft.Win32.TaskScheduler.TaskService();
        // The boot task gets a Logon trigger with a fixed day and today's date, since the window
        // has no schedule fields for it.
        foreach (var task in new[]
                 {
                     ScheduledTrigger.Create(nameof(ResourceNames.SystemManager), IsGeneralBootTaskEnabled, Microsoft.Win32.TaskScheduler.TaskTriggerType.Logon, Microsoft.Win32.TaskScheduler.DaysOfTheWeek.Sunday, DateTime.Today),
                     Trigger(ResourceNames.SoftwareUpdater, IsUpdateTaskEnabled, UpdateTaskFrequencySelected, UpdateTaskDayOfWeekSelected, UpdateTaskStartTimeSelected),
                     Trigger(ResourceNames.DriveCleaner, IsMaintenanceTaskEnabled, MaintenanceTaskFrequencySelected, MaintenanceTaskDayOfWeekSelected, MaintenanceTaskStartTimeSelected),
                     Trigger(ResourceNames.PasswordManager, IsSynchronizationTaskEnabled, SynchronizationTaskFrequencySelected, SynchronizationTaskDayOfWeekSelected, SynchronizationTaskStartTimeSelected)
                 })
        {
            try
            {
                task.Save(service);
            }
            catch (Exception)
            {
                // The next task is still saved.
            }
        }
    }

    /// <summary>
    /// Tells the user which licence the feature needs; the setting keeps its value.
    /// </summary>
    private void LoadPremiumFeature(LicenseState tier) =>
        ScanUi.ConfirmDialog.Display(Owner, tier switch
        {
            LicenseState.Basic => Texts.Confirmation.LimitedBasicFunctionality,
            LicenseState.Professional => Texts.Confirmation.LimitedProfessionalFunctionality,
            _ => Texts.Confirmation.LimitedPremiumFunctionality
        });

    /// <summary>
    /// The dialog is modal, so this call blocks until it closes.
    /// </summary>
    private void ShowIntegrate(object parameter) => new IntegrateWindow { Owner = Owner }.ShowDialog();

    private void ShowExcluded(object parameter) => new ExcludedWindow { Owner = Owner }.ShowDialog();

    private void ShowMaintenance(object parameter)
    {
        new MaintenanceWindow(true) { Owner = Owner }.ShowDialog();
        // Runs after the modal maintenance dialog closes, so a scan type chosen there appears
        // here, and the notification flag is refreshed along with it.
        LoadMaintenanceScanType();
    }
}
