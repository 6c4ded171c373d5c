using Mibetix.Common.Database.Entity;
using AppServicesBase = ServiceBase;
using BaseNodeBuilder = PageStore;
using BlankWindow = DefaultHandler;
using WindowBase = Clock;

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

	protected override PageStore Palettes => nodeBuilder;

	protected override Clock Mapper => window;
}
