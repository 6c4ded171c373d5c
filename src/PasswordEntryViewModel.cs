/*
 * Edits a password entry. At construction the view model decrypts the four content fields once
 * into plain-text properties; each setter raises change notification. Save encrypts the current
 * values with the same store, builds the result with a record copy, and sets DialogResult. Both
 * steps read PasswordManagerViewModel.Store, so it must be set while the editor is open.
 */
using System.ComponentModel;
using Mibetix.Common.Database.Entity;

/// <summary>
/// The entry editor: the entry's name and its decrypted username, password, address and notes
/// (Content1 to Content4). Save encrypts them back into a copy of the entry and closes the editor.
/// </summary>
internal sealed class PasswordEntryViewModel : ClosableViewModel
{
    private readonly PasswordManagerEntity entry;
    private string name;
    private string username;
    private string password;
    private string address;
    private string notes;

    public PasswordEntryViewModel(BaseWindow owner, PasswordManagerEntity entry, bool isReadOnly) : base(owner)
    {
        // The null-forgiving operator only silences the compiler; a null Store would fail at the
        // first Decrypt.
        var store = PasswordManagerViewModel.Store!;
        this.entry = entry;
        IsReadOnly = isReadOnly;
        Name = entry.Name;
        Username = store.Decrypt(entry.Content1);
        Password = store.Decrypt(entry.Content2);
        Address = store.Decrypt(entry.Content3);
        Notes = store.Decrypt(entry.Content4);
        SaveCommand = new RelayCommand(Save, CanSave);
    }

    public bool IsReadOnly { get; }

    public string Name
    {
        get => name;
        set
        {
            name = value;
            OnPropertyChanged();
        }
    }

    public string Username
    {
        get => username;
        set
        {
            username = value;
            OnPropertyChanged();
        }
    }

    public string Password
    {
        get => password;
        set
        {
            password = value;
            OnPropertyChanged();
        }
    }

    public string Address
    {
        get => address;
        set
        {
            address = value;
            OnPropertyChanged();
        }
    }

    public string Notes
    {
        get => notes;
        set
        {
            notes = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// The entry as saved; null until Save.
    /// </summary>
    public PasswordManagerEntity? Entry { get; private set; }

    public RelayCommand SaveCommand { get; }

    /// <summary>
    /// The command stays disabled in read-only mode and while Name is empty or whitespace only, for
    /// example "  ".
    /// </summary>
    private bool CanSave(object parameter) => !IsReadOnly && !string.IsNullOrWhiteSpace(Name);

    private void Save(object parameter)
    {
        var store = PasswordManagerViewModel.Store!;
        // The with expression keeps every other property of the entry and leaves the entry passed
        // in untouched, so a cancelled editor changes nothing.
        Entry = entry with
        {
            Name = Name,
            Content1 = store.Encrypt(Username),
            Content2 = store.Encrypt(Password),
            Content3 = store.Encrypt(Address),
            Content4 = store.Encrypt(Notes)
        };
        // Setting DialogResult to true closes a window shown with ShowDialog and reports success;
        // the caller then reads Entry.
        Owner.DialogResult = true;
    }
}
