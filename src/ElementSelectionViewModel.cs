/*
 * Lets the user tick candidates of one action kind on two tabs, Custom and Intelligent, and hands
 * the ticked rows back as included entities. The constructor builds the exclusion regexes, the two
 * observable row collections with their default collection views, and the commands, then starts
 * LoadElements. LoadElements scans on a worker thread and adds the rows that pass IsCandidate on
 * the UI thread. Each collection change re-runs that tab's count handler, and the resulting
 * checked count enables or disables the tab's Accept command. Accepting replaces the static
 * includedEntities list and sets the owner's DialogResult to true; cancelling sets it to false.
 */
using System.Collections.Specialized;
using Mibetix.Common.Database.Entity;
using AppState = LicenseContext;

internal sealed partial class ElementSelectionViewModel :
     CancelableViewModelBase
{
    /// <summary>
    /// Constructor.
    /// </summary>
    public ElementSelectionViewModel(
        BaseWindow parameters, SystemManagerAction kind) : base(parameters)
    {
        // Stored first because LoadElements and Accept both switch on it to choose the candidate
        // source and the entity factory.
        this.kind = kind;
        #region [Exclude strings]
        // The regex lists must exist before LoadElements runs, since IsCandidate reads all three
        // when the rows arrive.
        this.excludedItemIdExpressions =
        [
            RegexFactory.Create(StringLookup.Get(1634462066))
        ];
        this.excludedItemDisplayNameExpressions =
        [
            RegexFactory.Create(StringLookup.Get(1634461845)),
            RegexFactory.Create(StringLookup.Get(1634461828)),
            RegexFactory.Create(StringLookup.Get(1634461876)),
            RegexFactory.Create(StringLookup.Get(1634461882)),
            RegexFactory.Create(StringLookup.Get(1634461865)),
            RegexFactory.Create(StringLookup.Get(1634461916)),
            RegexFactory.Create(StringLookup.Get(1634461888)),
            RegexFactory.Create(StringLookup.Get(1634461941)),
            RegexFactory.Create(StringLookup.Get(1634461925)),
            RegexFactory.Create(StringLookup.Get(1634461716))
        ];
        this.additionalExcludedExpressions =
        [
            RegexFactory.Create(StringLookup.Get(1634461696)),
            RegexFactory.Create(StringLookup.Get(1634461731)),
            RegexFactory.Create(StringLookup.Get(1634461775)),
            RegexFactory.Create(StringLookup.Get(1634461802))
        ];
        #endregion
        // True when the license is restricted or not licensed at all; the Intelligent accept then
        // yields an empty list.
        this.HasLimitedFunctionality = LicenseChecker2.IsRestricted(AppState.LicenseEntity)
            || !LicenseChecker2.IsLicensed(AppState.LicenseEntity);
        // Stays true until the worker's UI callback has added every row.
        this.IsLoading = true;
        this.HasAvailableCustomElements = false;
        // Converting false gives 0, so the count starts at zero.
        this.CustomCheckedCount = System.Convert.ToInt64(
            value: false);
        this.CustomViewEntities =
        [
        ];
        // The view wraps this exact collection; replacing CustomViewEntities through its setter
        // leaves the view and its handler on the old instance.
        this.CustomListCollectionView = System.Windows.Data.CollectionViewSource.GetDefaultView(
            source: this.CustomViewEntities);
        // Subscribed before any row is added, so each Add made by LoadElements recounts the tab.
        this.CustomListCollectionView.CollectionChanged += this.OnChangedCustomCollectionView;
        this.IntelligentViewEntities =
        [
        ];
        this.IntelligentListCollectionView = System.Windows.Data.CollectionViewSource.GetDefaultView(
            source: this.IntelligentViewEntities);
        this.IntelligentListCollectionView.CollectionChanged += this.OnChangedIntelligentCollectionView;
        // A null tab name selects the Custom tab.
        this.SelectTab(null);
        // Run once by hand so both counts start at 0 and both availability flags start false
        // before any rows exist.
        this.OnChangedCustomCollectionView();
        this.OnChangedIntelligentCollectionView();
        this.tabSelectedCommand = new RelayCommand<string>(
            execute: (o) => this.SelectTab(o),
            canExecute: null);
        this.CheckOrUncheckCustomCommand = new RelayCommand(
            execute: (o) => this.OnCheckOrUncheckCustom(o),
            canExecute: null);
        this.CheckOrUncheckIntelligentCommand = new RelayCommand(
            execute: (o) => this.OnCheckOrUncheckIntelligent(o),
            canExecute: null);
        // Accept is only executable while at least one Custom row is ticked.
        this.AcceptCustomCommand = new RelayCommand(
           execute: (o) => this.OnAcceptingCustom(o),
           canExecute: (o) => (this.CustomCheckedCount > 0L));
        this.AcceptIntelligentCommand = new RelayCommand(
            execute: (o) => this.OnAcceptingIntelligent(o),
            canExecute: (o) => (this.IntelligentCheckedCount > 0L));
        this.CancelCustomCommand = new RelayCommand(
            execute: (o) => this.OnCancelingCustom(o),
            canExecute: null);
        this.CancelIntelligentCommand = new RelayCommand(
            execute: (o) => this.OnCancelingIntelligent(o),
            canExecute: null);
        // Started last, after every field, view handler and command exists, because its UI
        // callback adds rows that fire the handlers.
        this.LoadElements();
    }
    /// <summary>
    /// Static, so every instance shares it; each Accept replaces it with a new list, and cancelling
    /// leaves the previous contents in place for whoever reads it after the dialog closes.
    /// </summary>
    public static System.Collections.Generic.List<Mibetix.Common.Database.Entity.SystemManagerIncludedEntity>
        includedEntities = [];
    /// <summary>
    /// Matched against a row's Id only.
    /// </summary>
    private readonly System.Collections.Generic.List<System.Text.RegularExpressions.Regex> excludedItemIdExpressions;
    /// <summary>
    /// Matched against a row's Element only.
    /// </summary>
    private readonly System.Collections.Generic.List<System.Text.RegularExpressions.Regex> excludedItemDisplayNameExpressions;
    /// <summary>
    /// Matched against both a row's Id and its Element.
    /// </summary>
    private readonly System.Collections.Generic.List<System.Text.RegularExpressions.Regex> additionalExcludedExpressions;
    #region [Components]
    private bool isLoading;
    /// <summary>
    /// Gets or sets the value of the is loading.
    /// </summary>
    public bool IsLoading
    {
        get
        {
            return this.isLoading;
        }
        set
        {
            if (this.isLoading != value)
            {
                this.isLoading = value;
                this.OnPropertyChanged(
                    propertyName: "IsLoading");
            }
        }
    }

    /// <summary>
    /// Recomputed from the rows by the change handlers rather than incremented, so it always equals
    /// the number of ticked Custom rows after a recount.
    /// </summary>
    private long customCheckedCount;
    /// <summary>
    /// Gets or sets the value of the Custom Checked Count.
    /// </summary>
    public long CustomCheckedCount
    {
        get
        {
            return this.customCheckedCount;
        }
        set
        {
            if (this.customCheckedCount != value)
            {
                this.customCheckedCount = value;
                this.OnPropertyChanged(
                    propertyName: "CustomCheckedCount");
            }
        }
    }
    /// <summary>
    /// False while the Custom list is empty, including during loading.
    /// </summary>
    private bool hasAvailableCustomElements;
    /// <summary>
    /// Gets or sets the value of the Has Available Custom Elements.
    /// </summary>
    public bool HasAvailableCustomElements
    {
        get
        {
            return this.hasAvailableCustomElements;
        }
        set
        {
            if (this.hasAvailableCustomElements != value)
            {
                this.hasAvailableCustomElements = value;
                this.OnPropertyChanged(
                    propertyName: "HasAvailableCustomElements");
            }
        }
    }
    private System.Collections.ObjectModel.ObservableCollection<ElementSelection> customViewEntities;
    /// <summary>
    /// The setter raises no change notification.
    /// </summary>
    public System.Collections.ObjectModel.ObservableCollection<ElementSelection> CustomViewEntities
    {
        get
        {
            return this.customViewEntities;
        }
        set
        {
            this.customViewEntities = value;
        }
    }
    /// <summary>
    /// Default view of CustomViewEntities; its CollectionChanged drives the Custom recount.
    /// </summary>
    private readonly System.ComponentModel.ICollectionView CustomListCollectionView;
    private long intelligentCheckedCount;
    /// <summary>
    /// Gets or sets the value of the intelligent Checked Count.
    /// </summary>
    public long IntelligentCheckedCount
    {
        get
        {
            return this.intelligentCheckedCount;
        }
        set
        {
            if (this.intelligentCheckedCount != value)
            {
                this.intelligentCheckedCount = value;
                this.OnPropertyChanged(
                    propertyName: "IntelligentCheckedCount");
            }
        }
    }
    private bool hasAvailableIntelligentElements;
    /// <summary>
    /// Gets or sets the value of the Has Available intelligent Elements.
    /// </summary>
    public bool HasAvailableIntelligentElements
    {
        get
        {
            return this.hasAvailableIntelligentElements;
        }
        set
        {
            if (this.hasAvailableIntelligentElements != value)
            {
                this.hasAvailableIntelligentElements = value;
                this.OnPropertyChanged(
                    propertyName: "HasAvailableIntelligentElements");
            }
        }
    }
    private System.Collections.ObjectModel.ObservableCollection<ElementSelection> intelligentViewEntities;
    public System.Collections.ObjectModel.ObservableCollection<ElementSelection> IntelligentViewEntities
    {
        get
        {
            return this.intelligentViewEntities;
        }
        set
        {
            this.intelligentViewEntities = value;
        }
    }
    /// <summary>
    /// Default view of IntelligentViewEntities; its CollectionChanged drives the Intelligent
    /// recount.
    /// </summary>
    private readonly System.ComponentModel.ICollectionView IntelligentListCollectionView;
    /// <summary>
    /// Set once in the constructor from the license check.
    /// </summary>
    private bool hasLimitedFunctionality;
    /// <summary>
    /// Gets or sets the value of the Has Limited Functionality property.
    /// </summary>
    public bool HasLimitedFunctionality
    {
        get
        {
            return this.hasLimitedFunctionality;
        }
        set
        {
            if (this.hasLimitedFunctionality != value)
            {
                this.hasLimitedFunctionality = value;
                this.OnPropertyChanged(
                    propertyName: "HasLimitedFunctionality");
            }
        }
    }
    /// <summary>
    /// SelectTab always sets this to the opposite of IsIntelligentSelected, so exactly one tab is
    /// marked selected.
    /// </summary>
    private bool isCustomSelected;
    /// <summary>
    /// Gets or sets the value of the is Custom Selected property.
    /// </summary>
    public bool IsCustomSelected
    {
        get
        {
            return this.isCustomSelected;
        }
        set
        {
            if (this.isCustomSelected != value)
            {
                this.isCustomSelected = value;
                this.OnPropertyChanged(
                    propertyName: "IsCustomSelected");
            }
        }
    }
    private bool isIntelligentSelected;
    /// <summary>
    /// Gets or sets the value of the is intelligent Selected property.
    /// </summary>
    public bool IsIntelligentSelected
    {
        get
        {
            return this.isIntelligentSelected;
        }
        set
        {
            if (this.isIntelligentSelected != value)
            {
                this.isIntelligentSelected = value;
                this.OnPropertyChanged(
                    propertyName: "IsIntelligentSelected");
            }
        }
    }
    private readonly RelayCommand<string> tabSelectedCommand;
    /// <summary>
    /// Passes its string parameter to SelectTab.
    /// </summary>
    public RelayCommand<string> TabSelectedCommand
    {
        get
        {
            return this.tabSelectedCommand;
        }
    }
    /// <summary>
    /// Receives a row when one box is toggled, or null to tick or untick every row.
    /// </summary>
    public RelayCommand CheckOrUncheckCustomCommand
    {
        get;
        private set;
    }
    public RelayCommand CheckOrUncheckIntelligentCommand
    {
        get;
        private set;
    }
    public RelayCommand AcceptCustomCommand
    {
        get;
    }
    public RelayCommand AcceptIntelligentCommand
    {
        get;
    }
    public RelayCommand CancelCustomCommand
    {
        get;
    }
    public RelayCommand CancelIntelligentCommand
    {
        get;
    }
    #endregion
}

/// <summary>
/// The selection of one kind of entry (Install, Optimize or Configure): its candidates on the
/// Custom tab, the recommended ones on the Intelligent tab; accepting gives the ticked rows as
/// entries of that kind.
/// </summary>
internal sealed partial class ElementSelectionViewModel
{
    /// <summary>
    /// Install maps to the install factory, Optimize to the startup factory, and any other value to
    /// the configure factory.
    /// </summary>
    private readonly SystemManagerAction kind;

    /// <summary>
    /// The properties above name their argument; the base names it otherwise.
    /// </summary>
    private new void OnPropertyChanged(string propertyName) => base.OnPropertyChanged(propertyName);

    /// <summary>
    /// Shows the tab named "Intelligent", else the Custom tab.
    /// </summary>
    private void SelectTab(string tab)
    {
        // The comparison is exact and case-sensitive; "Intelligent" selects that tab, while null,
        // "Custom" or "intelligent" all select Custom.
        this.IsIntelligentSelected = tab == "Intelligent";
        this.IsCustomSelected = !this.IsIntelligentSelected;
    }

    private void OnChangedCustomCollectionView()
    {
        // With 5 rows of which 2 are ticked, the count becomes 2 and HasAvailableCustomElements
        // becomes true.
        this.CustomCheckedCount = this.CustomViewEntities.Count(entity => entity.IsChecked);
        this.HasAvailableCustomElements = this.CustomViewEntities.Count > 0;
    }

    private void OnChangedIntelligentCollectionView()
    {
        this.IntelligentCheckedCount = this.IntelligentViewEntities.Count(entity => entity.IsChecked);
        this.HasAvailableIntelligentElements = this.IntelligentViewEntities.Count > 0;
    }

    /// <summary>
    /// Event-handler overloads that discard their arguments and forward to the parameterless
    /// recounts.
    /// </summary>
    private void OnChangedCustomCollectionView(object sender, NotifyCollectionChangedEventArgs e) => this.OnChangedCustomCollectionView();

    private void OnChangedIntelligentCollectionView(object sender, NotifyCollectionChangedEventArgs e) => this.OnChangedIntelligentCollectionView();

    /// <summary>
    /// Ticking a row's box does not change the collection itself, so the view fires no event; this
    /// command calls the recount explicitly.
    /// </summary>
    private void OnCheckOrUncheckCustom(object row) => CheckOrUncheck(this.CustomViewEntities, row, this.OnChangedCustomCollectionView);

    private void OnCheckOrUncheckIntelligent(object row) => CheckOrUncheck(this.IntelligentViewEntities, row, this.OnChangedIntelligentCollectionView);

    /// <summary>
    /// A row: its box has changed, so the rows are counted again. No row: ticks every row, or
    /// unticks every row when all are ticked.
    /// </summary>
    private static void CheckOrUncheck(System.Collections.ObjectModel.ObservableCollection<ElementSelection> rows, object row, Action update)
    {
        if (row is null)
        {
            // With 3 rows and 2 ticked, not all are ticked, so all become ticked; with all 3
            // ticked, all become unticked. On an empty list All is true, so isChecked is false and
            // nothing changes.
            bool isChecked = !rows.All(entity => entity.IsChecked);
            foreach (var entity in rows) entity.IsChecked = isChecked;
        }

        // Runs for a single row and for the whole-list toggle, so the count reflects the new ticks
        // either way.
        update();
    }

    private void OnAcceptingCustom(object parameter) => this.Accept(this.CustomViewEntities, true);

    /// <summary>
    /// With limited functionality the Intelligent tab adds nothing.
    /// </summary>
    private void OnAcceptingIntelligent(object parameter) => this.Accept(this.HasLimitedFunctionality ? [] : this.IntelligentViewEntities, false);

    /// <summary>
    /// The ticked rows become entries of the kind, manual when picked on the Custom tab.
    /// </summary>
    private void Accept(IEnumerable<ElementSelection> rows, bool isManual)
    {
        // Each factory takes the Element, Detail, Id and manual flag, in that order.
        Func<string, string, string, bool, SystemManagerIncludedEntity> create = this.kind switch
        {
            SystemManagerAction.Install => SystemManagerIncludedEntity.CreateInstall,
            SystemManagerAction.Optimize => SystemManagerIncludedEntity.CreateStartup,
            _ => SystemManagerIncludedEntity.CreateConfigure
        };
        // ToList evaluates the ticked rows immediately, so later tick changes do not alter the
        // accepted list; an unticked or empty source gives an empty list.
        includedEntities = rows.Where(row => row.IsChecked).Select(row => create(row.Element, row.Detail, row.Id, isManual)).ToList();
        // Set after includedEntities is filled, so code that reads the list once the dialog result
        // is true sees the new entries.
        this.Owner.DialogResult = true;
    }

    /// <summary>
    /// Leaves includedEntities untouched.
    /// </summary>
    private void OnCancelingCustom(object parameter) => this.Owner.DialogResult = false;

    private void OnCancelingIntelligent(object parameter) => this.Owner.DialogResult = false;

    /// <summary>
    /// Reads the kind's candidates off the UI thread (the managed packages against the installed
    /// programs, the startup entries, or the tweaks), then lists those that no expression leaves
    /// out.
    /// </summary>
    private void LoadElements() => Task.Run(() =>
    {
        // The scanner is disposed when the task's lambda ends.
        using var scanner = new SystemScanner();
        // Any kind other than Install or Optimize reads the configure candidates.
        var (custom, intelligent) = this.kind switch
        {
            SystemManagerAction.Install => scanner.GetInstallCandidates(SystemScanner.GetInstalledPrograms()),
            SystemManagerAction.Optimize => scanner.GetOptimizeCandidates(SystemScanner.GetStartupEntries()),
            _ => scanner.GetConfigureCandidates()
        };
        // Rows are added on the UI thread because the collections are bound to views; if the scan
        // throws, this callback never runs and IsLoading stays true.
        this.Invoke(() =>
        {
            // Each added row raises CollectionChanged, so the counts update row by row.
            foreach (var row in custom.Where(this.IsCandidate)) this.CustomViewEntities.Add(row);
            foreach (var row in intelligent.Where(this.IsCandidate)) this.IntelligentViewEntities.Add(row);
            this.IsLoading = false;
        });
    }, this.shutdownSource.Token);

    /// <summary>
    /// A row stays unless its Id matches an Id expression, its Element a name expression, or
    /// either of them one of the additional expressions.
    /// </summary>
    private bool IsCandidate(ElementSelection row) =>
        !this.excludedItemIdExpressions.Any(expression => expression.IsMatch(row.Id))
        && !this.excludedItemDisplayNameExpressions.Any(expression => expression.IsMatch(row.Element))
        && !this.additionalExcludedExpressions.Any(expression => expression.IsMatch(row.Id) || expression.IsMatch(row.Element));
}
