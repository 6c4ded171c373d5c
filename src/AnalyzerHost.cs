public sealed class AnalyzerHost : ServiceBase
{
    private readonly PageStore palettes;

    private readonly Clock mapper;

    public AnalyzerHost(PageStore palettes, Clock mapper)
    {
        this.palettes = palettes;
        this.mapper = mapper;
    }

    /// <summary>
    /// Builds the palette with the octree and draws each pixel with the nearest entry.
    /// </summary>
    public AnalyzerHost()
        : this(new TreeBuilder(), new DefaultHandler())
    {
    }

    protected override PageStore Palettes => palettes;

    protected override Clock Mapper => mapper;
}
