/*
 * Backs a window that lists the categories of PasswordManagerViewModel.Store and lets the user
 * add, rename and delete them. The categories sit in an observable collection. Its default
 * collection view reports each change to UpdateState, which keeps TotalCount and
 * HasAvailableElements in step with the list. Each command first calls the store and then changes
 * the collection, so the counts follow without further calls. On closing, the owner's dialog
 * result tells the caller whether any category is left.
 */
using System.ComponentModel;
using System.Windows.Data;
using System.Collections.ObjectModel;
using Mibetix.Common.Database.Entity;
using Texts = Mibetix.Common.Wpf.Core.Language;

internal sealed partial class CategoryListViewModel : CancellableWindowBase
{
    private bool isLoading;
    private long totalCount;
    private bool hasAvailableElements;
    /// <summary>
    /// The setter below raises no change notification and does not move categoryView, which keeps
    /// watching the collection made in the constructor.
    /// </summary>
    private ObservableCollection<PasswordManagerCategoryEntity> categoryViewEntities;
    private readonly ICollectionView categoryView;
    private RelayCommand<PasswordManagerCategoryEntity> editCommand;
    private RelayCommand<PasswordManagerCategoryEntity> deleteCommand;
    public CategoryListViewModel(BaseWindow owner) : base(owner)
    {
        IsLoading = true;
        HasAvailableElements = false;
        CategoryViewEntities = new ObservableCollection<PasswordManagerCategoryEntity>();
        // The collection must exist before this line, because the default view and its
        // CollectionChanged hook are tied to that one instance.
        categoryView = CollectionViewSource.GetDefaultView(CategoryViewEntities);
        categoryView.CollectionChanged += OnEntitiesChanged;
        // Called directly because an empty collection raises no event; it sets TotalCount to 0 and
        // HasAvailableElements to false.
        UpdateState();
        addCommand = new RelayCommand(AddCategory, null);
        EditCommand = new RelayCommand<PasswordManagerCategoryEntity>(EditCategory, null);
        DeleteCommand = new RelayCommand<PasswordManagerCategoryEntity>(DeleteCategory, null);
        // Loading comes last, after the hook is in place, so each added category updates the
        // counts.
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
    public ObservableCollection<PasswordManagerCategoryEntity> CategoryViewEntities
    {
        get
        {
            return categoryViewEntities;
        }
        set
        {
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
    public RelayCommand<PasswordManagerCategoryEntity> EditCommand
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
    public RelayCommand<PasswordManagerCategoryEntity> DeleteCommand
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
        // Tells the caller whether any category remains: two left give true, none gives false.
        Owner.DialogResult = HasAvailableElements;
        CancellationSource.Cancel();
    }

    private readonly RelayCommand addCommand;

    /// <summary>
    /// The categories of the open database.
    /// </summary>
    private void LoadCategories()
    {
        foreach (var category in PasswordManagerViewModel.Store!.GetCategories())
            CategoryViewEntities.Add(category);
        // Reached only after the loop finishes; if the store throws, IsLoading stays true.
        IsLoading = false;
    }

    private void UpdateState()
    {
        TotalCount = CategoryViewEntities.Count;
        // For example, 3 categories give TotalCount 3 and true, and removing all three gives 0 and
        // false.
        HasAvailableElements = TotalCount > 0;
    }

    private void OnEntitiesChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) => UpdateState();

    /// <summary>
    /// A new category with the default name, which the user renames in its row.
    /// </summary>
    private void AddCategory(object parameter) =>
        CategoryViewEntities.Add(PasswordManagerViewModel.Store!.AddCategory(Texts.PasswordManager.CategoryName));

    /// <summary>
    /// Saves the name typed in the category's row.
    /// </summary>
    private void EditCategory(PasswordManagerCategoryEntity category)
    {
        // The entity's Name already holds the typed text, so the store receives the category
        // together with its own current name; a null row is ignored.
        if (category is not null) PasswordManagerViewModel.Store!.RenameCategory(category, category.Name);
    }

    /// <summary>
    /// Deletes the category and its entries, once the user agrees.
    /// </summary>
    private void DeleteCategory(PasswordManagerCategoryEntity category)
    {
        if (category is null || !ScanUi.ConfirmDialog.ShowAndConfirm(Owner, Texts.PasswordManager.DeleteCategoryInformation)) return;
        // The store changes before the list, so a throwing delete leaves the row in place;
        // declining the dialog changes neither.
        PasswordManagerViewModel.Store!.DeleteCategory(category);
        CategoryViewEntities.Remove(category);
    }
}
