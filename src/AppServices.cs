using Mibetix.Common.Database.Entity;

/// <summary>
/// Keeps the palette builder and pixel matcher given to it; the parameterless constructor uses a
/// NodeTreeBuilder and a DefaultHandler.
/// </summary>
public sealed class AppServices : ServiceBase
{
	private readonly PageStore palettes;

	private readonly Clock mapper;

	public AppServices(PageStore paletteBuilder, Clock pixelMatcher)
	{
		palettes = paletteBuilder;
		mapper = pixelMatcher;
	}

	public AppServices()
		: this(new NodeTreeBuilder(), new DefaultHandler())
	{
	}

	protected override PageStore Palettes => palettes;

	protected override Clock Mapper => mapper;
}
