/*
 * Drives the password manager window: it opens or creates an encrypted database file as a
 * SecuredFileSource, then shows its categories as tabs and its entries in a list filtered to the
 * selected tab and sorted by name. Opening runs off the UI thread, after which LoadTabs and then
 * LoadEntries refill two static collections whose default collection views carry the selection,
 * filter and sort. Entry commands open a modal editor and, when it returns an entry, write to
 * Store first and then mirror the change in PasswordManagerEntities. Store is static and null
 * until a database opens, so the commands that read it with Store! expect one to be open. Closing
 * the window during a load can cancel it through shutdownSource.
 */
using Mibetix.Common.Wpf.Core.Language;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows.Data;
using System.IO;
using System.Security;
using System.Windows.Controls;
using Microsoft.Win32;
using Mibetix.Common.Database.Entity;
using App.Widgets;

internal sealed partial class PasswordManagerViewModel : ClosableViewModel
{
    #region Property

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

    /// <summary>
    /// Number of entries in the selected category, counted through the filtered view rather than
    /// the whole collection.
    /// </summary>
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

    private object? _OrderBySelected;
    public object? OrderBySelected
    {
        get => _OrderBySelected;
        set
        {
            // Both sides are object, so this compares references; a freshly boxed enum value
            // counts as a change even when it is equal.
            if (_OrderBySelected != value)
            {
                _OrderBySelected = value;
                // The sort is rebuilt before the notification, so listeners already see the new
                // order.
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
                // HasAvailableElements is announced here without being recomputed;
                // PasswordManagerEntitiesOnUpdateIsVisible updates it when the filtered view
                // changes.
                OnPropertyChanged(nameof(HasAvailableElements));
            }
        }
    }

    /// <summary>
    /// Each read builds a new delegate over FilterPasswordType; the constructor reads it once to
    /// install the filter.
    /// </summary>
    public Predicate<object?> PasswordTypePredicate => new Predicate<object?>(FilterPasswordType);

    /// <summary>
    /// Static, so all instances share the tabs; each constructor replaces the collection with a new
    /// empty one.
    /// </summary>
    private static ObservableCollection<MenuTabItem> _ButtonTabEntities = [];
    public static ObservableCollection<MenuTabItem> ButtonTabEntities
    {
        get => _ButtonTabEntities;
        set => _ButtonTabEntities = value;
    }

    /// <summary>
    /// Static backing for PasswordManagerEntities; the constructor also swaps it for a new empty
    /// collection.
    /// </summary>
    private static ObservableCollection<PasswordManagerEntity> _PasswordManagerEntities = [];

    private readonly RelayCommand<MenuTabItem?> _TabSelectedCommand;
    public RelayCommand<MenuTabItem?> TabSelectedCommand => _TabSelectedCommand;

    public RelayCommand CreateCommand => _CreateCommand;

    public RelayCommand OpenCommand => _OpenCommand;

    public RelayCommand SelectCommand => _SelectCommand;

    public RelayCommand GenerateCommand => _GenerateCommand;

    public RelayCommand AddCommand => _AddCommand;

    public RelayCommand CategoryCommand => _CategoryCommand;

    /// <summary>
    /// The copy and hyperlink commands take encrypted bytes and decrypt them through Store only
    /// when they run.
    /// </summary>
    private readonly RelayCommand<byte[]?> _CopyCommand;
    public RelayCommand<byte[]?> CopyCommand => _CopyCommand;

    private readonly RelayCommand<byte[]?> _OpenHyperlinkCommand;
    public RelayCommand<byte[]?> OpenHyperlinkCommand => _OpenHyperlinkCommand;

    private readonly RelayCommand<PasswordManagerEntity?> _ShowCommand;
    public RelayCommand<PasswordManagerEntity?> ShowCommand => _ShowCommand;

    private readonly RelayCommand<PasswordManagerEntity?> _EditCommand;
    public RelayCommand<PasswordManagerEntity?> EditCommand => _EditCommand;

    private readonly RelayCommand<PasswordManagerEntity?> _DeleteCommand;
    public RelayCommand<PasswordManagerEntity?> DeleteCommand => _DeleteCommand;

    public RelayCommand ShowAboutCommand => _ShowAboutCommand;

    public RelayCommand ShowConfigurationCommand => _ShowConfigurationCommand;

    public RelayCommand ShowUpdateCommand => _ShowUpdateCommand;

    #endregion

    #region Instance

    /// <summary>
    /// Default views of the two static collections; GetDefaultView hands the same view to every
    /// binding of a collection, so the filter and sort set here apply wherever it is shown.
    /// </summary>
    private readonly ICollectionView _ButtonTabEntitiesICollectionView;

    private readonly ICollectionView _PasswordManagerEntitiesICollectionView;

    public PasswordManagerViewModel(BaseWindow owner) : base(owner)
    {
        // Reopening the last database is offered only when the configured path is not blank and
        // exists on disk.
        IsLastDatabaseEnabled = TextSeparators.PathExists(Mibetix.Common.Wpf.Core.Configuration.PasswordManager.LastDatabasePath);
        IsOpen = false;
        // Stays true until LoadEntries has filled the list; OnWindowClosing reads it together with
        // IsOpen.
        IsLoading = true;
        IsCommandLoading = false;
        HasAvailableElements = false;
        HasConfigurationNotification = false;
        HasAboutNotification = false;
        IsMibetixUtilities = UtilitiesProbe.IsMibetixUtilities();
        // The field already starts at 0, so this assignment raises no notification.
        PasswordCategoryId = 0;

        // The collections are replaced before their views are taken, so the views watch the new
        // instances.
        ButtonTabEntities = [];
        _ButtonTabEntitiesICollectionView = CollectionViewSource.GetDefaultView(ButtonTabEntities);
        // Selects the first tab the first time any tab arrives; the handler then removes itself.
        _ButtonTabEntitiesICollectionView.CollectionChanged += ButtonTabEntitiesOnFirstChanged;

        PasswordManagerEntities = [];
        _PasswordManagerEntitiesICollectionView = CollectionViewSource.GetDefaultView(PasswordManagerEntities);
        _PasswordManagerEntitiesICollectionView.CollectionChanged += PasswordManagerEntitiesOnUpdateIsVisible;
        // The view must be held and filtered before OrderBySelected is assigned, because that
        // setter sorts through this view.
        _PasswordManagerEntitiesICollectionView.Filter = PasswordTypePredicate;

        // _OrderBySelected starts null, so this always reaches the setter and installs an
        // ascending sort on Name.
        OrderBySelected = SortOrder.ElementAscending;

        _TabSelectedCommand = new RelayCommand<MenuTabItem?>(TabSelectedCommandExecute, null);
        _CreateCommand = new RelayCommand(ExecuteCreateCommand, null);
        _OpenCommand = new RelayCommand(ExecuteOpenCommand, null);
        _SelectCommand = new RelayCommand(ExecuteSelectCommand, null);
        _GenerateCommand = new RelayCommand(ExecuteGenerateCommand, null);
        _CategoryCommand = new RelayCommand(ExecuteCategoryCommand, null);
        _CopyCommand = new RelayCommand<byte[]?>(ExecuteCopyCommand, null);
        _OpenHyperlinkCommand = new RelayCommand<byte[]?>(ExecuteOpenHyperlinkCommand, null);
        _AddCommand = new RelayCommand(ExecuteAddCommand, null);
        _ShowCommand = new RelayCommand<PasswordManagerEntity?>(ExecuteShowCommand, null);
        _EditCommand = new RelayCommand<PasswordManagerEntity?>(ExecuteEditCommand, null);
        _DeleteCommand = new RelayCommand<PasswordManagerEntity?>(ExecuteDeleteCommand, null);
        _ShowAboutCommand = new RelayCommand(ExecuteShowAboutCommand, null);
        _ShowConfigurationCommand = new RelayCommand(ExecuteShowConfigurationCommand, null);
        _ShowUpdateCommand = new RelayCommand(ExecuteShowUpdateCommand, null);
    }

    /// <summary>
    /// A close while a database is open and its entries are still loading asks first. Confirming
    /// cancels shutdownSource and blocks the UI thread for two seconds so the background load can
    /// stop. Declining cancels the close, and any other close proceeds without asking.
    /// </summary>
    public override void OnWindowClosing(object? sender, CancelEventArgs e)
    {
        if (IsOpen && IsLoading)
        {
            if (ScanUi.ConfirmDialog.ShowAndConfirm(Owner, Confirmation.CloseApplication))
            {
                shutdownSource.Cancel();

                Thread.Sleep(2000);
            }
            else
            {
                e.Cancel = true;
            }
        }
    }

    #endregion

    #region Commands

    /// <summary>
    /// Assigned once in the constructor; the public properties above expose them for binding.
    /// </summary>
    private readonly RelayCommand _CreateCommand;
    private readonly RelayCommand _OpenCommand;
    private readonly RelayCommand _SelectCommand;
    private readonly RelayCommand _GenerateCommand;
    private readonly RelayCommand _AddCommand;
    private readonly RelayCommand _CategoryCommand;
    private readonly RelayCommand _ShowAboutCommand;
    private readonly RelayCommand _ShowConfigurationCommand;
    private readonly RelayCommand _ShowUpdateCommand;

    /// <summary>
    /// The entries of the open database, every category; the view shows the selected one's.
    /// </summary>
    public static ObservableCollection<PasswordManagerEntity> PasswordManagerEntities
    {
        get => _PasswordManagerEntities;
        set => _PasswordManagerEntities = value;
    }

    /// <summary>
    /// The open database, which the category dialog reads too; null until one is opened.
    /// </summary>
    public static SecuredFileSource? Store { get; private set; }

    /// <summary>
    /// Anything that is not an entry is hidden; with no category selected the id is 0, so only
    /// entries whose CategoryId is 0 would show.
    /// </summary>
    private bool FilterPasswordType(object? item) => item is PasswordManagerEntity entity && entity.CategoryId == PasswordCategoryId;

    /// <summary>
    /// Orders the entries by name, descending for ElementDescending and ascending otherwise.
    /// </summary>
    private void SetOrderByDescriptions(object? value)
    {
        // Cleared first so exactly one sort description, on Name, is active.
        _PasswordManagerEntitiesICollectionView.SortDescriptions.Clear();
        _PasswordManagerEntitiesICollectionView.SortDescriptions.Add(new SortDescription(nameof(PasswordManagerEntity.Name),
            value is SortOrder.ElementDescending ? ListSortDirection.Descending : ListSortDirection.Ascending));
    }

    private void PasswordManagerEntitiesOnUpdateIsVisible(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        // Counts what the filtered view yields: with 10 entries, 3 of them in the selected
        // category, TotalCount becomes 3 and HasAvailableElements true.
        TotalCount = _PasswordManagerEntitiesICollectionView.Cast<object>().Count();
        HasAvailableElements = TotalCount > 0;
    }

    /// <summary>
    /// The first tab to come is selected; later loads keep their selection.
    /// </summary>
    private void ButtonTabEntitiesOnFirstChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        // Clearing the tabs also raises this event with none left, which returns here. On the
        // first LoadTabs it fires on the first Add and sets PasswordCategoryId to that tab's Id
        // before LoadTabs looks up the selection.
        if (ButtonTabEntities.FirstOrDefault() is not { } first) return;
        // Removed before selecting, so the selection does not re-enter this handler.
        _ButtonTabEntitiesICollectionView.CollectionChanged -= ButtonTabEntitiesOnFirstChanged;
        TabSelectedCommandExecute(first);
    }

    private void TabSelectedCommandExecute(MenuTabItem? tab)
    {
        // A null tab changes nothing; LoadTabs passes null when no category exists.
        if (tab is null) return;
        // Compares by reference, so only the given tab ends up selected and every other one is
        // cleared.
        foreach (var item in ButtonTabEntities) item.IsSelected = item == tab;
        PasswordCategoryId = tab.Id;
        // Refresh reapplies the filter with the new id, and the view's change event then recounts
        // the visible entries.
        _PasswordManagerEntitiesICollectionView.Refresh();
    }

    /// <summary>
    /// The password boxes of the panel the command is given: the master password, then its
    /// confirmation.
    /// </summary>
    private static PasswordBox[] PasswordBoxes(object parameter) => ((Panel)parameter).Children.OfType<PasswordBox>().ToArray();

    /// <summary>
    /// The dialog's description|pattern form with the same pattern on both sides, the extension
    /// prefixed by an asterisk.
    /// </summary>
    private static string DatabaseFilter => $"*{Local.PasswordDatabaseExtension}|*{Local.PasswordDatabaseExtension}";

    /// <summary>
    /// Reopens the configured last database with the first password box's password and never
    /// replaces the file.
    /// </summary>
    private void ExecuteOpenCommand(object parameter) =>
        OpenDatabase(Mibetix.Common.Wpf.Core.Configuration.PasswordManager.LastDatabasePath, PasswordBoxes(parameter)[0].SecurePassword, false);

    private void ExecuteSelectCommand(object parameter)
    {
        var dialog = new OpenFileDialog { Filter = DatabaseFilter, DefaultExt = Local.PasswordDatabaseExtension };
        // A cancelled or closed dialog returns false or null, and nothing is opened.
        if (dialog.ShowDialog(Owner) == true)
            OpenDatabase(dialog.FileName, PasswordBoxes(parameter)[0].SecurePassword, false);
    }

    /// <summary>
    /// A new database in the file chosen, which it replaces; the master password must be typed
    /// twice alike.
    /// </summary>
    private void ExecuteCreateCommand(object parameter)
    {
        var boxes = PasswordBoxes(parameter);
        // Needs at least two password boxes in the panel; the plain texts must match exactly,
        // otherwise a message is shown and nothing is created.
        if (boxes[0].Password != boxes[1].Password)
        {
            ScanUi.ConfirmDialog.Display(Owner, PasswordManager.PasswordMismatch);
            return;
        }

        // The chosen file is passed with replace set, so an existing file there is deleted before
        // the new database is made.
        var dialog = new SaveFileDialog { Filter = DatabaseFilter, DefaultExt = Local.PasswordDatabaseExtension, FileName = Local.PasswordDatabaseFileName };
        if (dialog.ShowDialog(Owner) == true)
            OpenDatabase(dialog.FileName, boxes[0].SecurePassword, true);
    }

    /// <summary>
    /// Opens the database off the UI thread. One the password does not open stays closed; else it
    /// becomes the last database and its categories and entries are shown.
    /// </summary>
    private async void OpenDatabase(string path, SecureString password, bool replace)
    {
        // Set before the background work and cleared as soon as it returns, whether or not the
        // file proved readable.
        IsCommandLoading = true;
        var store = await Task.Run(() =>
        {
            // Deletion happens only when creating; File.Delete does nothing if the file is absent.
            if (replace) File.Delete(path);
            // The SecureString is disposed once the store is built, so each call needs its own
            // password instance.
            using (password) return new SecuredFileSource(path, password);
        });
        IsCommandLoading = false;
        // An unreadable result is disposed, and the current Store, if any, stays open and
        // unchanged.
        if (!store.IsReadable)
        {
            store.Dispose();
            return;
        }

        // The old store is disposed only after the new one has proved readable.
        Store?.Dispose();
        Store = store;
        // Saved to configuration at once, so the next start offers this path as the last database.
        Mibetix.Common.Wpf.Core.Configuration.PasswordManager.LastDatabasePath = path;
        Mibetix.Common.Wpf.Core.Configuration.Manager.Save();
        IsLastDatabaseEnabled = true;
        IsOpen = true;
        // Tabs load first so PasswordCategoryId is settled before the entries arrive and are
        // filtered.
        LoadTabs();
        await LoadEntries();
    }

    /// <summary>
    /// One tab per category; the selected one stays selected while it exists, else the first is.
    /// </summary>
    private void LoadTabs()
    {
        ButtonTabEntities.Clear();
        // Store must be open; each category becomes a new, unselected tab.
        foreach (var category in Store!.GetCategories())
            ButtonTabEntities.Add(new MenuTabItem { Id = category.Id, Name = category.Name });
        // For example, if category 5 was selected and still exists, it stays selected; if it was
        // removed, the first tab's category is chosen instead.
        var selected = ButtonTabEntities.FirstOrDefault(tab => tab.Id == PasswordCategoryId) ?? ButtonTabEntities.FirstOrDefault();
        // With no categories the id falls back to 0, and the null tab is ignored, so the list
        // filter is not refreshed here.
        if (selected is null) PasswordCategoryId = 0;
        TabSelectedCommandExecute(selected);
    }

    private async Task LoadEntries()
    {
        // Left true when the load is cancelled, so the list stays in its loading state.
        IsLoading = true;
        // Captured so that a later change of Store cannot swap the source during the load.
        var store = Store!;
        var token = shutdownSource.Token;
        List<PasswordManagerEntity> entries;
        try
        {
            // The token only stops the task from starting once cancelled; a load already running
            // finishes, and the check below drops its result.
            entries = await Task.Run(store.GetEntries, token);
        }
        catch (OperationCanceledException)
        {
            return;
        }

        // Results arriving after cancellation are discarded without touching the list.
        if (token.IsCancellationRequested) return;
        // Clear and each Add raise view change events, so TotalCount follows along as entries
        // arrive.
        PasswordManagerEntities.Clear();
        foreach (var entry in entries) PasswordManagerEntities.Add(entry);
        IsLoading = false;
    }

    /// <summary>
    /// The category dialog; the tabs and entries are loaded again after it. True when categories
    /// exist.
    /// </summary>
    private async Task<bool> ShowCategories()
    {
        // True only when the dialog returned true, which ExecuteAddCommand relies on; the reload
        // below runs whichever way the dialog closed.
        bool result = new CategoryListWindow { Owner = Owner }.ShowDialog() == true;
        LoadTabs();
        await LoadEntries();
        return result;
    }

    /// <summary>
    /// Discards the dialog result; only the reload matters here.
    /// </summary>
    private async void ExecuteCategoryCommand(object parameter) => await ShowCategories();

    /// <summary>
    /// Modal and independent of Store; nothing is read back from the generator window.
    /// </summary>
    private void ExecuteGenerateCommand(object parameter) => new PasswordGeneratorWindow { Owner = Owner }.ShowDialog();

    /// <summary>
    /// A new entry in the selected category; without one, the categories are edited first.
    /// </summary>
    private async void ExecuteAddCommand(object parameter)
    {
        // With no category selected, continue only when the dialog returns true and a category is
        // selected afterwards: id 0, dialog true and LoadTabs picking tab 3 continues with
        // category 3.
        if (PasswordCategoryId == 0 && (!await ShowCategories() || PasswordCategoryId == 0)) return;
        // The template is blank: empty name and four empty byte arrays, in the selected category.
        var entry = ShowEntry(PasswordManagerEntity.Create(PasswordCategoryId, string.Empty, [], [], [], []), false);
        if (entry is null) return;
        // Written to the store first and then added to the list, where the filter and sort place
        // it.
        Store!.AddEntry(entry);
        PasswordManagerEntities.Add(entry);
    }

    private void ExecuteShowCommand(PasswordManagerEntity? entry)
    {
        if (entry is not null) ShowEntry(entry, true);
    }

    private void ExecuteEditCommand(PasswordManagerEntity? entry)
    {
        // Nothing happens for a null entry or when the editor is cancelled.
        if (entry is null || ShowEntry(entry, false) is not { } edited) return;
        Store!.UpdateEntry(edited);
        // The edited entry takes the old one's slot, found by IndexOf, so the list is updated in
        // place rather than re-added.
        PasswordManagerEntities[PasswordManagerEntities.IndexOf(entry)] = edited;
    }

    private void ExecuteDeleteCommand(PasswordManagerEntity? entry)
    {
        // Deletion needs a confirmation, and the store is changed before the list.
        if (entry is null || !ScanUi.ConfirmDialog.ShowAndConfirm(Owner, Confirmation.DeleteElement)) return;
        Store!.DeleteEntry(entry);
        PasswordManagerEntities.Remove(entry);
    }

    /// <summary>
    /// The entry editor; the entry it saved, or null.
    /// </summary>
    private PasswordManagerEntity? ShowEntry(PasswordManagerEntity entry, bool isReadOnly)
    {
        // Read-only for Show and editable for Add and Edit; modal over Owner.
        var window = new PasswordEntryWindow(entry, isReadOnly) { Owner = Owner };
        // Entry is read only when the dialog returned true.
        return window.ShowDialog() == true ? window.Entry : null;
    }

    /// <summary>
    /// Null content decrypts as an empty array; the clipboard receives the decrypted text.
    /// </summary>
    private void ExecuteCopyCommand(byte[]? content) => System.Windows.Clipboard.SetText(Store!.Decrypt(content ?? []));

    /// <summary>
    /// The decrypted text goes to ProcessLauncher.Open, and null content counts as empty.
    /// </summary>
    private void ExecuteOpenHyperlinkCommand(byte[]? content) => ProcessLauncher.Open(Store!.Decrypt(content ?? []));

    /// <summary>
    /// The about and settings windows are modal, and nothing here is reloaded after them.
    /// </summary>
    private void ExecuteShowAboutCommand(object parameter) => new App.Widgets.DialogWindow { Owner = Owner }.ShowDialog();

    private void ExecuteShowConfigurationCommand(object parameter) => new TaskSettingsWindow { Owner = Owner }.ShowDialog();

    /// <summary>
    /// The update window, built hidden: it checks, and shows itself only when an update is offered.
    /// </summary>
    private void ExecuteShowUpdateCommand(object parameter) => new App.Widgets.UpdateWindow { Owner = Owner };

    #endregion
}
