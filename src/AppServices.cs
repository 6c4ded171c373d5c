using Mibetix.Common.Database.Entity;

/// <summary>
/// Keeps the node builder and owner window given to it; the parameterless constructor uses a
/// NodeTreeBuilder and a DefaultHandler.
/// </summary>
public sealed class AppServices : ServiceBase
{
	private readonly PageStore nodeBuilder;

	private readonly Clock window;

	public AppServices(PageStore builder, Clock ownerWindow)
	{
		nodeBuilder = builder;
		window = ownerWindow;
	}

	public AppServices()
		: this(new NodeTreeBuilder(), new DefaultHandler())
	{
	}

	protected override PageStore Palettes => nodeBuilder;

	protected override Clock Mapper => window;
}
