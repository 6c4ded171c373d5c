using Mibetix.Common.Wpf.Core.Language;
using System.Windows;
using Mibetix.Common.Database.Manager;
using Mibetix.Common.Functions;

/// <summary>
/// One navigation entry; each setter raises a notification only when the value actually changes.
/// </summary>
public sealed class NavigationItem : NotifyingModel
{
	private int id;

	private string name;

	private bool isSelected;

	private bool isEnabled;

	private bool hasLimitedFunctionality;

	private Thickness margin;

	private object icon;

	public int Id
	{
		get
		{
			return id;
		}
		set
		{
			if (id != value)
			{
				id = value;
				OnPropertyChanged(StringDecoder.Decode(1634405914));
			}
		}
	}

	public string Name
	{
		get
		{
			// Never returns null, even before a name has been set.
			return name ?? string.Empty;
		}
		set
		{
			if (name != value)
			{
				name = value;
				OnPropertyChanged(StringDecoder.Decode(1634405951));
			}
		}
	}

	public bool IsSelected
	{
		get
		{
			return isSelected;
		}
		set
		{
			if (isSelected != value)
			{
				isSelected = value;
				OnPropertyChanged(StringDecoder.Decode(1634467092));
			}
		}
	}

	public bool IsEnabled
	{
		get
		{
			return isEnabled;
		}
		set
		{
			if (isEnabled != value)
			{
				isEnabled = value;
				OnPropertyChanged(StringDecoder.Decode(1634467079));
			}
		}
	}

	public bool HasLimitedFunctionality
	{
		get
		{
			return hasLimitedFunctionality;
		}
		set
		{
			if (hasLimitedFunctionality != value)
			{
				hasLimitedFunctionality = value;
				OnPropertyChanged(StringDecoder.Decode(1634452796));
			}
		}
	}

	public Thickness Margin
	{
		get
		{
			return margin;
		}
		set
		{
			if (margin != value)
			{
				margin = value;
				OnPropertyChanged(StringDecoder.Decode(1634467127));
			}
		}
	}

	public object Icon
	{
		get
		{
			return icon;
		}
		set
		{
			// Uses reference comparison, so an equal but distinct object still counts as a change
			// and raises the notification.
			if (icon != value)
			{
				icon = value;
				OnPropertyChanged(StringDecoder.Decode(1634447482));
			}
		}
	}

	/// <summary>
	/// New entries start enabled and unselected, with a 4-unit top margin to space them out from
	/// the entry above.
	/// </summary>
	public NavigationItem()
	{
		IsEnabled = true;
		IsSelected = false;
		Margin = new Thickness(0.0, 4.0, 0.0, 0.0);
	}
}
