using System.ComponentModel;
using System.Windows.Data;
using System.Collections.ObjectModel;

internal sealed partial class CategoryListViewModel : NotifyBase
{
    private bool isLoading;
    private long totalCount;
    private bool hasAvailableElements;
    private ObservableCollection<CategoryEntity> categoryViewEntities;
    private readonly ICollectionView categoryView;
    private RelayCommand2<CategoryEntity> editCommand;
    private RelayCommand2<CategoryEntity> deleteCommand;
    public CategoryListViewModel(AppContext owner) : base(owner)
    {
        IsLoading = true;
        HasAvailableElements = false;
        CategoryViewEntities = new ObservableCollection<CategoryEntity>();
        // The default view wraps the collection, so its change events track additions and removals
        // to the entities.
        categoryView = CollectionViewSource.GetDefaultView(CategoryViewEntities);
        categoryView.CollectionChanged += OnEntitiesChanged;
        // Runs before the commands exist, so UpdateState must not use them.
        UpdateState();
        addCommand = new RelayCommand(AddCategory, null);
        EditCommand = new RelayCommand2<CategoryEntity>(EditCategory, null);
        DeleteCommand = new RelayCommand2<CategoryEntity>(DeleteCategory, null);
        // Loading starts last, after the view and commands are ready.
        LoadCategories();
    }
    public bool IsLoading
    {
        get
        {
            return isLoading;
        }
        set
        {
            // Notifies only on an actual change, avoiding redundant binding updates.
            if (isLoading != value)
            {
                isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }
    }
    public long TotalCount
    {
        get
        {
            return totalCount;
        }
        set
        {
            if (totalCount != value)
            {
                totalCount = value;
                OnPropertyChanged(nameof(TotalCount));
            }
        }
    }
    public bool HasAvailableElements
    {
        get
        {
            return hasAvailableElements;
        }
        set
        {
            if (hasAvailableElements != value)
            {
                hasAvailableElements = value;
                OnPropertyChanged(nameof(HasAvailableElements));
            }
        }
    }
    public ObservableCollection<CategoryEntity> CategoryViewEntities
    {
        get
        {
            return categoryViewEntities;
        }
        set
        {
            // Replacing the collection does not notify and does not rebind the view created in the
            // constructor.
            categoryViewEntities = value;
        }
    }
    public RelayCommand AddCommand
    {
        get
        {
            return addCommand;
        }
    }
    public RelayCommand2<CategoryEntity> EditCommand
    {
        get
        {
            return editCommand;
        }
        private set
        {
            editCommand = value;
        }
    }
    public RelayCommand2<CategoryEntity> DeleteCommand
    {
        get
        {
            return deleteCommand;
        }
        private set
        {
            deleteCommand = value;
        }
    }
    public override void OnWindowClosing(object sender, CancelEventArgs e)
    {
        // The dialog reports true only when elements are available at close.
        DialogWindow.DialogResult = HasAvailableElements;
        // Cancels pending loading work when the window closes.
        CancellationSource.Cancel();
    }
}
