using Mibetix.Common.Wpf.Core.Language;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows.Data;

internal sealed partial class PasswordManagerViewModel : NotifyBase
{
    #region Property

    /// <summary>
    /// Shared static text that bindings can use when no value is present.
    /// </summary>
    public static string EmptyText = string.Empty;

    private bool _IsOpen;
    public bool IsOpen
    {
        get => _IsOpen;
        set
        {
            if (_IsOpen != value)
            {
                _IsOpen = value;
                OnPropertyChanged(nameof(IsOpen));
            }
        }
    }

    private bool _IsLastDatabaseEnabled;
    public bool IsLastDatabaseEnabled
    {
        get => _IsLastDatabaseEnabled;
        set
        {
            if (_IsLastDatabaseEnabled != value)
            {
                _IsLastDatabaseEnabled = value;
                OnPropertyChanged(nameof(IsLastDatabaseEnabled));
            }
        }
    }

    private bool _IsLoading;
    public bool IsLoading
    {
        get => _IsLoading;
        set
        {
            if (_IsLoading != value)
            {
                _IsLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }
    }

    private bool _IsCommandLoading;
    public bool IsCommandLoading
    {
        get => _IsCommandLoading;
        set
        {
            if (_IsCommandLoading != value)
            {
                _IsCommandLoading = value;
                OnPropertyChanged(nameof(IsCommandLoading));
            }
        }
    }

    private long _TotalCount;
    public long TotalCount
    {
        get => _TotalCount;
        set
        {
            if (_TotalCount != value)
            {
                _TotalCount = value;
                OnPropertyChanged(nameof(TotalCount));
            }
        }
    }

    private bool _IsMibetixUtilities;
    public bool IsMibetixUtilities
    {
        get => _IsMibetixUtilities;
        set
        {
            if (_IsMibetixUtilities != value)
            {
                _IsMibetixUtilities = value;
                OnPropertyChanged(nameof(IsMibetixUtilities));
            }
        }
    }

    private bool _HasAvailableElements;
    public bool HasAvailableElements
    {
        get => _HasAvailableElements;
        set
        {
            if (_HasAvailableElements != value)
            {
                _HasAvailableElements = value;
                OnPropertyChanged(nameof(HasAvailableElements));
            }
        }
    }

    private bool _HasConfigurationNotification;
    public bool HasConfigurationNotification
    {
        get => _HasConfigurationNotification;
        set
        {
            if (_HasConfigurationNotification != value)
            {
                _HasConfigurationNotification = value;
                OnPropertyChanged(nameof(HasConfigurationNotification));
            }
        }
    }

    private bool _HasAboutNotification;
    public bool HasAboutNotification
    {
        get => _HasAboutNotification;
        set
        {
            if (_HasAboutNotification != value)
            {
                _HasAboutNotification = value;
                OnPropertyChanged(nameof(HasAboutNotification));
            }
        }
    }

    /// <summary>
    /// Holds the selected sort choice as an object so any sort value can be bound. Every change to
    /// it also updates the sort descriptions.
    /// </summary>
    private object? _OrderBySelected;
    public object? OrderBySelected
    {
        get => _OrderBySelected;
        set
        {
            if (_OrderBySelected != value)
            {
                _OrderBySelected = value;
                // The sort descriptions are updated before the change notification. This way the
                // view is already re-sorted when listeners react to the new value.
                SetOrderByDescriptions(value);
                OnPropertyChanged(nameof(OrderBySelected));
            }
        }
    }

    private int _PasswordCategoryId;
    public int PasswordCategoryId
    {
        get => _PasswordCategoryId;
        set
        {
            if (_PasswordCategoryId != value)
            {
                _PasswordCategoryId = value;
                OnPropertyChanged(nameof(PasswordCategoryId));
                // A category change also signals HasAvailableElements, because what counts as
                // available depends on which category is filtered.
                OnPropertyChanged(nameof(HasAvailableElements));
            }
        }
    }

    /// <summary>
    /// Each read returns a new delegate that wraps FilterPasswordType, so instances compare
    /// unequal. The view's filter is set once in the constructor.
    /// </summary>
    public Predicate<object?> PasswordTypePredicate => new Predicate<object?>(FilterPasswordType);

    /// <summary>
    /// The tab list is static, so every instance shares it. The constructor replaces it with an
    /// empty collection, which means a new view model drops the tabs of any earlier one.
    /// </summary>
    private static ObservableCollection<MenuTabItem> _ButtonTabEntities = [];
    public static ObservableCollection<MenuTabItem> ButtonTabEntities
    {
        get => _ButtonTabEntities;
        set => _ButtonTabEntities = value;
    }

    private static ObservableCollection<EntityItem> _PasswordManagerEntities = [];

    private readonly RelayCommand2<MenuTabItem?> _TabSelectedCommand;
    public RelayCommand2<MenuTabItem?> TabSelectedCommand => _TabSelectedCommand;

    public RelayCommand CreateCommand => _CreateCommand;

    public RelayCommand OpenCommand => _OpenCommand;

    public RelayCommand SelectCommand => _SelectCommand;

    public RelayCommand GenerateCommand => _GenerateCommand;

    public RelayCommand AddCommand => _AddCommand;

    public RelayCommand CategoryCommand => _CategoryCommand;

    private readonly RelayCommand2<byte[]?> _CopyCommand;
    public RelayCommand2<byte[]?> CopyCommand => _CopyCommand;

    private readonly RelayCommand2<byte[]?> _OpenHyperlinkCommand;
    public RelayCommand2<byte[]?> OpenHyperlinkCommand => _OpenHyperlinkCommand;

    private readonly RelayCommand2<EntityItem?> _ShowCommand;
    public RelayCommand2<EntityItem?> ShowCommand => _ShowCommand;

    private readonly RelayCommand2<EntityItem?> _EditCommand;
    public RelayCommand2<EntityItem?> EditCommand => _EditCommand;

    private readonly RelayCommand2<EntityItem?> _DeleteCommand;
    public RelayCommand2<EntityItem?> DeleteCommand => _DeleteCommand;

    public RelayCommand ShowAboutCommand => _ShowAboutCommand;

    public RelayCommand ShowConfigurationCommand => _ShowConfigurationCommand;

    public RelayCommand ShowUpdateCommand => _ShowUpdateCommand;

    #endregion

    #region Instance

    private readonly ICollectionView _ButtonTabEntitiesICollectionView;

    private readonly ICollectionView _PasswordManagerEntitiesICollectionView;

    public PasswordManagerViewModel(AppContext handler) : base(handler)
    {
        // The last database option is enabled only when the stored path exists at startup. It is
        // not checked again here.
        IsLastDatabaseEnabled = TextSeparators.PathExists(Mibetix.Common.Wpf.Core.Configuration.PasswordManager.LastDatabasePath);
        IsOpen = false;
        // IsLoading starts as true. Together with IsOpen it decides whether closing needs
        // confirmation.
        IsLoading = true;
        IsCommandLoading = false;
        HasAvailableElements = false;
        HasConfigurationNotification = false;
        HasAboutNotification = false;
        IsMibetixUtilities = SystemInfo.IsWindows();
        PasswordCategoryId = 0;

        // The collection must be assigned before its default view is fetched. The view is tied to
        // this collection instance, so a later reassignment would leave the view and its handler
        // on the old one.
        ButtonTabEntities = [];
        _ButtonTabEntitiesICollectionView = CollectionViewSource.GetDefaultView(ButtonTabEntities);
        // Runs on the first change to the tab view, which happens once the tabs are filled.
        _ButtonTabEntitiesICollectionView.CollectionChanged += ButtonTabEntitiesOnFirstChanged;

        PasswordManagerEntities = [];
        _PasswordManagerEntitiesICollectionView = CollectionViewSource.GetDefaultView(PasswordManagerEntities);
        // Keeps element visibility in step with add, remove and reset on the filtered view.
        _PasswordManagerEntitiesICollectionView.CollectionChanged += PasswordManagerEntitiesOnUpdateIsVisible;
        // The filter is attached after the view exists, so every entry added later is checked
        // against the current category.
        _PasswordManagerEntitiesICollectionView.Filter = PasswordTypePredicate;

        // Set last among the properties, because its setter updates the sort descriptions of the
        // view created just above.
        OrderBySelected = SortDirection.ElementAscending;

        _TabSelectedCommand = new RelayCommand2<MenuTabItem?>(TabSelectedCommandExecute, null);
        _CreateCommand = new RelayCommand(ExecuteCreateCommand, null);
        _OpenCommand = new RelayCommand(ExecuteOpenCommand, null);
        _SelectCommand = new RelayCommand(ExecuteSelectCommand, null);
        _GenerateCommand = new RelayCommand(ExecuteGenerateCommand, null);
        _CategoryCommand = new RelayCommand(ExecuteCategoryCommand, null);
        _CopyCommand = new RelayCommand2<byte[]?>(ExecuteCopyCommand, null);
        _OpenHyperlinkCommand = new RelayCommand2<byte[]?>(ExecuteOpenHyperlinkCommand, null);
        _AddCommand = new RelayCommand(ExecuteAddCommand, null);
        _ShowCommand = new RelayCommand2<EntityItem?>(ExecuteShowCommand, null);
        _EditCommand = new RelayCommand2<EntityItem?>(ExecuteEditCommand, null);
        _DeleteCommand = new RelayCommand2<EntityItem?>(ExecuteDeleteCommand, null);
        _ShowAboutCommand = new RelayCommand(ExecuteShowAboutCommand, null);
        _ShowConfigurationCommand = new RelayCommand(ExecuteShowConfigurationCommand, null);
        _ShowUpdateCommand = new RelayCommand(ExecuteShowUpdateCommand, null);
    }

    /// <summary>
    /// Asks before closing only while a database is open and loading is still under way. In every
    /// other state the window closes with no prompt.
    /// </summary>
    public override void OnWindowClosing(object? sender, CancelEventArgs e)
    {
        if (IsOpen && IsLoading)
        {
            if (TextMatcher.ShowQuestion(Handler, Confirmation.CloseApplication))
            {
                // Signals cancellation to running work before the window goes away.
                ExecutePasswordManagerCancellationTokenSource();

                // Blocks the UI thread for two seconds so cancelled work has time to stop. It does
                // not wait for that work to actually finish.
                Thread.Sleep(2000);
            }
            else
            {
                // Declining the question keeps the window open.
                e.Cancel = true;
            }
        }
    }

    #endregion
}
