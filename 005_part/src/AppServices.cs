using Mibetix.Common.Database.Entity;
using Mibetix.Common.Functions;

/// <summary>
/// Keeps the node builder and owner window given to it; the parameterless constructor uses a
/// NodeTreeBuilder and a BlankWindow.
/// </summary>
public sealed class AppServices : AppServicesBase
{
	private readonly BaseNodeBuilder nodeBuilder;

	private readonly WindowBase window;

	public AppServices(BaseNodeBuilder builder, WindowBase ownerWindow)
	{
		nodeBuilder = builder;
		window = ownerWindow;
	}

	public AppServices()
		: this(new NodeTreeBuilder(), new BlankWindow())
	{
	}
}
