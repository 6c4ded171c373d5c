using System.Windows;

/// <summary>
/// Bindable navigation menu entry. Each setter raises PropertyChanged only when the value actually
/// changes.
/// </summary>
public sealed class NavigationItem : CheckableViewEntity
{
    private int _actionId;
    private string _actionName;
    private bool _isSelected;
    private bool _isEnabled;
    private bool _hasLimitedFunctionality;
    private Thickness _margin;
    private object _icon;

    public NavigationItem()
    {
        IsEnabled = true;
        IsSelected = false;
        // The default top margin of 4 spaces out stacked items. Left, right and bottom are 0.
        Margin = new Thickness(0, 4, 0, 0);
    }

    public int Id
    {
        get => _actionId;
        set
        {
            if (_actionId != value)
            {
                _actionId = value;
                OnPropertyChanged(nameof(Id));
            }
        }
    }

    public string Name
    {
        // Returns empty instead of null, so bindings never see a null name.
        get => _actionName ?? string.Empty;
        set
        {
            if (_actionName != value)
            {
                _actionName = value;
                OnPropertyChanged(nameof(Name));
            }
        }
    }

    public bool IsSelected
    {
        get => _isSelected;
        set
        {
            if (_isSelected != value)
            {
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }
    }

    public bool IsEnabled
    {
        get => _isEnabled;
        set
        {
            if (_isEnabled != value)
            {
                _isEnabled = value;
                OnPropertyChanged(nameof(IsEnabled));
            }
        }
    }

    public bool HasLimitedFunctionality
    {
        get => _hasLimitedFunctionality;
        set
        {
            if (_hasLimitedFunctionality != value)
            {
                _hasLimitedFunctionality = value;
                OnPropertyChanged(nameof(HasLimitedFunctionality));
            }
        }
    }

    public Thickness Margin
    {
        get => _margin;
        set
        {
            if (_margin != value)
            {
                _margin = value;
                OnPropertyChanged(nameof(Margin));
            }
        }
    }

    public object Icon
    {
        get => _icon;
        set
        {
            // Compares by reference, so an equal but distinct icon object still raises a change.
            if (_icon != value)
            {
                _icon = value;
                OnPropertyChanged(nameof(Icon));
            }
        }
    }
}
