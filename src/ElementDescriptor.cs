/*
 * A checkable row naming an element, its system object kind and an included entity. The defaults
 * are an empty string, Application and a new SystemManagerIncludedEntity, so no property starts
 * null. None of the setters raise change notices.
 */
using Mibetix.Common.Database.Entity;

public sealed class ElementDescriptor : CheckableViewEntity
{
	private string element = string.Empty;

	private SystemObjectKind systemObjectType = SystemObjectKind.Application;

	private SystemManagerIncludedEntity systemManagerIncludedEntity = new SystemManagerIncludedEntity();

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

	public SystemManagerIncludedEntity SystemManagerIncludedEntity
	{
		get
		{
			return systemManagerIncludedEntity;
		}
		set
		{
			systemManagerIncludedEntity = value;
		}
	}
}
