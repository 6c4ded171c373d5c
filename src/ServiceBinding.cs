public sealed class ServiceBinding : ServiceBase
{
    private readonly PageStore pageStore;
    private readonly Clock clock;

    public ServiceBinding(PageStore pageStore, Clock clock)
    {
        this.pageStore = pageStore;
        this.clock = clock;
    }

    /// <summary>
    /// The parameterless constructor supplies default instances for both dependencies.
    /// </summary>
    public ServiceBinding()
        : this(new TreeBuilder(), new DefaultHandler())
    {
    }

    protected override PageStore Palettes => pageStore;

    protected override Clock Mapper => clock;
}
