/*
 * A checkable row with an id, element text, detail and object kind, all starting non-null. Only
 * IsChecked raises a property change, and only when its value differs. The other setters just
 * store the value.
 */
using Mibetix.Common.Database.Entity;

public sealed class ElementSelection : CheckableViewEntity
{
	private bool isChecked;

	private string id = string.Empty;

	private string element = string.Empty;

	private string detail = string.Empty;

	private SystemObjectKind systemObjectType = SystemObjectKind.Application;

	public bool IsChecked
	{
		get
		{
			return isChecked;
		}
		set
		{
			if (isChecked != value)
			{
				isChecked = value;
				OnPropertyChanged(StringLookup.Get(1634405992));
			}
		}
	}

	public string Id
	{
		get
		{
			return id;
		}
		set
		{
			id = value;
		}
	}

	public string Element
	{
		get
		{
			return element;
		}
		set
		{
			element = value;
		}
	}

	public string Detail
	{
		get
		{
			return detail;
		}
		set
		{
			detail = value;
		}
	}

	public SystemObjectKind SystemObjectType
	{
		get
		{
			return systemObjectType;
		}
		set
		{
			systemObjectType = value;
		}
	}
}
