using AnalyzerBase = ServiceBase;
using ConsoleReportSink = DefaultHandler;
using ReportSink = Clock;
using ScanEngine = PageStore;
using StandardScanEngine = TreeBuilder;

public sealed class AnalyzerHost : AnalyzerBase
{
    private readonly ScanEngine scanEngine;

    private readonly ReportSink reportSink;

    public AnalyzerHost(ScanEngine scanEngine, ReportSink reportSink)
    {
        this.scanEngine = scanEngine;
        this.reportSink = reportSink;
    }

    /// <summary>
    /// Uses the standard scan engine and sends reports to the console.
    /// </summary>
    public AnalyzerHost()
        : this(new StandardScanEngine(), new ConsoleReportSink())
    {
    }

    protected override PageStore Palettes => scanEngine;

    protected override Clock Mapper => reportSink;
}
