public sealed class AnalyzerHost : ServiceBase
{
    private readonly PageStore scanEngine;

    private readonly Clock reportSink;

    public AnalyzerHost(PageStore scanEngine, Clock reportSink)
    {
        this.scanEngine = scanEngine;
        this.reportSink = reportSink;
    }

    /// <summary>
    /// Uses the standard scan engine and sends reports to the console.
    /// </summary>
    public AnalyzerHost()
        : this(new TreeBuilder(), new DefaultHandler())
    {
    }

    protected override PageStore Palettes => scanEngine;

    protected override Clock Mapper => reportSink;
}
