/*
 * A bindable menu tab: each setter stores a new value and raises a change notification, named
 * through StringLookup.Get, only when the value differs from the stored one, so repeating an
 * assignment stays silent. The constructor starts a tab enabled, unselected and with a four-unit
 * top margin. The password manager view model builds one tab per category, sets Id and Name, and
 * flips IsSelected so that only the chosen tab is selected.
 */
using System.Windows;

public sealed class MenuTabItem : CheckableViewEntity
{
    private int _Id;
    private string? _Name;
    private bool _IsSelected;
    private bool _IsEnabled;
    private bool _HasLimitedFunctionality;
    private Thickness _Margin;
    private object? _Icon;

    public MenuTabItem()
    {
        IsEnabled = true;
        IsSelected = false;
        Margin = new Thickness(0d, 4d, 0d, 0d);
    }

    public int Id
    {
        get => _Id;
        set
        {
            if (_Id != value)
            {
                _Id = value;
                OnPropertyChanged(StringLookup.Get(-1949227931));
            }
        }
    }

    public string Name
    {
        // A null name reads as an empty string, but the setter compares against the stored null,
        // so assigning empty text to a fresh tab still raises a notification.
        get => _Name ?? string.Empty;
        set
        {
            if (_Name != value)
            {
                _Name = value;
                OnPropertyChanged(StringLookup.Get(-1949227944));
            }
        }
    }

    public bool IsSelected
    {
        get => _IsSelected;
        set
        {
            if (_IsSelected != value)
            {
                _IsSelected = value;
                OnPropertyChanged(StringLookup.Get(-1949182187));
            }
        }
    }

    public bool IsEnabled
    {
        get => _IsEnabled;
        set
        {
            if (_IsEnabled != value)
            {
                _IsEnabled = value;
                OnPropertyChanged(StringLookup.Get(-1949182202));
            }
        }
    }

    public bool HasLimitedFunctionality
    {
        get => _HasLimitedFunctionality;
        set
        {
            if (_HasLimitedFunctionality != value)
            {
                _HasLimitedFunctionality = value;
                OnPropertyChanged(StringLookup.Get(-1949176059));
            }
        }
    }

    public Thickness Margin
    {
        get => _Margin;
        set
        {
            // Thickness compares by value, so an equal margin built anew raises nothing.
            if (_Margin != value)
            {
                _Margin = value;
                OnPropertyChanged(StringLookup.Get(-1949182218));
            }
        }
    }

    public object? Icon
    {
        get => _Icon;
        set
        {
            // Both sides are object, so this compares references: an equal but distinct icon
            // instance still counts as a change.
            if (_Icon != value)
            {
                _Icon = value;
                OnPropertyChanged(StringLookup.Get(-1949197819));
            }
        }
    }
}
