/*
 * Holds a process-wide, settable flag for whether MFT shredding is enabled; it starts false.
 */
namespace Mibetix.Common.Wpf.Core.Configuration
{
    public static class DataShredderInternal
    {
        public static bool IsShredMftEnabled { get; set; }
    }
}
