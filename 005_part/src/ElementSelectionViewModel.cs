using System.Collections.Specialized;
using Mibetix.Common.Database.Entity;
using AppState = LicenseContext;
using ElementModel = InstalledAppItem;
using StringDecoder = StringLookup;
using ViewModelContext = BaseWindow;

internal sealed partial class ElementSelectionViewModel :
     CancelableViewModelBase
{
    /// <summary>
    /// Constructor.
    /// </summary>
    public ElementSelectionViewModel(
        ViewModelContext parameters) : base(parameters)
    {
        #region [Exclude strings]
        // These pattern lists must be built before LoadElements, which is the last call in this
        // constructor.
        this.excludedItemIdExpressions =
        [
            RegexFactory.Create(StringDecoder.Decode(1634462066))
        ];
        this.excludedItemDisplayNameExpressions =
        [
            RegexFactory.Create(StringDecoder.Decode(1634461845)),
            RegexFactory.Create(StringDecoder.Decode(1634461828)),
            RegexFactory.Create(StringDecoder.Decode(1634461876)),
            RegexFactory.Create(StringDecoder.Decode(1634461882)),
            RegexFactory.Create(StringDecoder.Decode(1634461865)),
            RegexFactory.Create(StringDecoder.Decode(1634461916)),
            RegexFactory.Create(StringDecoder.Decode(1634461888)),
            RegexFactory.Create(StringDecoder.Decode(1634461941)),
            RegexFactory.Create(StringDecoder.Decode(1634461925)),
            RegexFactory.Create(StringDecoder.Decode(1634461716))
        ];
        this.additionalExcludedExpressions =
        [
            RegexFactory.Create(StringDecoder.Decode(1634461696)),
            RegexFactory.Create(StringDecoder.Decode(1634461731)),
            RegexFactory.Create(StringDecoder.Decode(1634461775)),
            RegexFactory.Create(StringDecoder.Decode(1634461802))
        ];
        #endregion
        // Either condition is enough to limit features: a restricted license, or no valid license
        // at all.
        this.HasLimitedFunctionality = LicenseChecker2.IsRestricted(AppState.LicenseEntity)
            || !LicenseChecker2.IsLicensed(AppState.LicenseEntity);
        // Loading is flagged before any list exists, so the view shows the loading state from the
        // start.
        this.IsLoading = true;
        this.HasAvailableCustomElements = false;
        // Converting false gives 0, so the custom count starts at zero and AcceptCustomCommand
        // starts disabled. The intelligent count keeps its default of 0.
        this.CustomCheckedCount = System.Convert.ToInt64(
            value: false);
        // Each collection must exist before GetDefaultView is called, because the view wraps this
        // exact instance. Assigning a new collection through the setter later leaves the view on
        // the old one and raises no notification.
        this.CustomViewEntities =
        [
        ];
        this.CustomListCollectionView = System.Windows.Data.CollectionViewSource.GetDefaultView(
            source: this.CustomViewEntities);
        // The handler is attached before the manual calls below, so it also runs for every later
        // change to the custom list.
        this.CustomListCollectionView.CollectionChanged += this.OnChangedCustomCollectionView;
        this.IntelligentViewEntities =
        [
        ];
        this.IntelligentListCollectionView = System.Windows.Data.CollectionViewSource.GetDefaultView(
            source: this.IntelligentViewEntities);
        this.IntelligentListCollectionView.CollectionChanged += this.OnChangedIntelligentCollectionView;
        // Runs each handler once by hand, with null as the tab argument, so the counts and flags
        // are computed for the still-empty lists before any items arrive.
        this.OnChangedCollectionView(null);
        this.OnChangedCustomCollectionView();
        this.OnChangedIntelligentCollectionView();
        // A null canExecute keeps these commands always enabled; only the Accept commands depend
        // on state.
        this.tabSelectedCommand = new RelayCommand<string>(
            execute: (o) => this.OnChangedCollectionView(o),
            canExecute: null);
        this.CheckOrUncheckCustomCommand = new RelayCommand(
            execute: (o) => this.OnCheckOrUncheckCustom(o),
            canExecute: null);
        this.CheckOrUncheckIntelligentCommand = new RelayCommand(
            execute: (o) => this.OnCheckOrUncheckIntelligent(o),
            canExecute: null);
        // Accepting is allowed only while at least one element in the matching list is checked.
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
        // Called last, so the patterns, views, handlers and commands are all in place before
        // elements load.
        this.LoadElements();
    }
    /// <summary>
    /// Static, so this list is shared by every instance of the view model, not reset per instance.
    /// </summary>
    public static System.Collections.Generic.List<Mibetix.Common.Database.Entity.SystemManagerIncludedEntity>
        includedEntities = [];
    private readonly System.Collections.Generic.List<System.Text.RegularExpressions.Regex> excludedItemIdExpressions;
    private readonly System.Collections.Generic.List<System.Text.RegularExpressions.Regex> excludedItemDisplayNameExpressions;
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
            // Like the other properties here, PropertyChanged is raised only when the value
            // actually changes.
            if (this.isLoading != value)
            {
                this.isLoading = value;
                this.OnPropertyChanged(
                    propertyName: "IsLoading");
            }
        }
    }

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
    /// <summary>
    /// The setter raises no change notification and does not rebind CustomListCollectionView.
    /// </summary>
    private System.Collections.ObjectModel.ObservableCollection<ElementModel> customViewEntities;
    public System.Collections.ObjectModel.ObservableCollection<ElementModel> CustomViewEntities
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
    /// Fixed at construction and tied to the collection that existed then.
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
    private System.Collections.ObjectModel.ObservableCollection<ElementModel> intelligentViewEntities;
    public System.Collections.ObjectModel.ObservableCollection<ElementModel> IntelligentViewEntities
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
    private readonly System.ComponentModel.ICollectionView IntelligentListCollectionView;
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
    public RelayCommand<string> TabSelectedCommand
    {
        get
        {
            return this.tabSelectedCommand;
        }
    }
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
/// The twin of ComponentSelectionViewModel: the same Custom and Intelligent tabs over the installed
/// programs, leaving out those an exclusion pattern matches.
/// </summary>
internal sealed partial class ElementSelectionViewModel
{
    private new void OnPropertyChanged(string propertyName) => base.OnPropertyChanged(propertyName);

    /// <summary>
    /// Shows the tab named "Intelligent", else the Custom tab.
    /// </summary>
    private void OnChangedCollectionView(string tab) => (IsIntelligentSelected, IsCustomSelected) = (tab == "Intelligent", tab != "Intelligent");

    private void OnChangedCustomCollectionView(object sender = null, NotifyCollectionChangedEventArgs e = null) =>
        (CustomCheckedCount, HasAvailableCustomElements) = (CustomViewEntities.Count(entity => entity.IsChecked), CustomViewEntities.Count > 0);

    private void OnChangedIntelligentCollectionView(object sender = null, NotifyCollectionChangedEventArgs e = null) =>
        (IntelligentCheckedCount, HasAvailableIntelligentElements) = (IntelligentViewEntities.Count(entity => entity.IsChecked), IntelligentViewEntities.Count > 0);

    private void OnCheckOrUncheckCustom(object row) => ComponentSelectionViewModel.CheckOrUncheckRows(CustomViewEntities, row, () => OnChangedCustomCollectionView());

    private void OnCheckOrUncheckIntelligent(object row) => ComponentSelectionViewModel.CheckOrUncheckRows(IntelligentViewEntities, row, () => OnChangedIntelligentCollectionView());

    private void OnAcceptingCustom(object parameter) => Accept(CustomViewEntities, true);

    /// <summary>
    /// With limited functionality the Intelligent tab adds nothing.
    /// </summary>
    private void OnAcceptingIntelligent(object parameter) => Accept(HasLimitedFunctionality ? [] : IntelligentViewEntities, false);

    /// <summary>
    /// The ticked rows become the Uninstall entries, manual when picked on the Custom tab.
    /// </summary>
    private void Accept(IEnumerable<ElementModel> rows, bool isManual)
    {
        includedEntities = rows.Where(row => row.IsChecked)
            .Select(row => SystemManagerIncludedEntity.CreateUninstall(row.Name, row.Detail, SystemScanner.Identity(row.UninstallEntity), isManual)).ToList();
        services.DialogResult = true;
    }

    private void OnCancelingCustom(object parameter) => services.DialogResult = false;

    private void OnCancelingIntelligent(object parameter) => services.DialogResult = false;

    /// <summary>
    /// An identity pattern matches the program's identity; the name patterns match its name.
    /// </summary>
    private bool IsExcluded(DialogArgs program) =>
        excludedItemIdExpressions.Any(expression => expression.IsMatch(SystemScanner.Identity(program)))
        || excludedItemDisplayNameExpressions.Concat(additionalExcludedExpressions).Any(expression => expression.IsMatch(program.Name));

    /// <summary>
    /// Reads the installed programs off the UI thread, then lists those not excluded, by name, with
    /// the bloatware also on the Intelligent tab; the included ones start ticked.
    /// </summary>
    private void LoadElements() => Task.Run(() =>
    {
        using var scanner = new SystemScanner();
        var programs = SystemScanner.GetInstalledPrograms().Where(program => !IsExcluded(program)).ToList();
        var bloatware = scanner.GetBloatware(programs);
        var included = scanner.GetIncluded().Where(entity => entity.SystemManagerType == SystemManagerAction.Uninstall).Select(entity => entity.Data).ToHashSet();
        Invoke(() =>
        {
            foreach (var program in programs.OrderBy(program => program.Name, StringComparer.CurrentCultureIgnoreCase))
            {
                bool isBloatware = program.UninstallType == UninstallSource.Package && bloatware.Contains(new PackageIdentifier { PackageId = program.PackageFamilyName });
                CustomViewEntities.Add(ComponentSelectionViewModel.Row(program, isBloatware, included));
                if (isBloatware) IntelligentViewEntities.Add(ComponentSelectionViewModel.Row(program, isBloatware, included));
            }

            IsLoading = false;
        });
    }, cancellationSource.Token);
}
