using System.Windows.Controls;

public sealed partial class OptionsPage : ScanBase
{
    public OptionsPage()
    {
        base.cvi = StringLookup.ala(-1834246588);
        base.cvj = StringLookup.ala(-1834246555);
        // Base fields are set before cvp runs.
        this.cvp();
        this.bhs();
        this.eak();
    }
}
