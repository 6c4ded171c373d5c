/*
 * Supplies the settings screen's text as static string properties, each initialized by passing a
 * numeric id to StringLookup.Get. The lookups run once, when the class is first used. Each
 * property then keeps the string it received, so a later lookup does not change it unless the
 * property is reassigned. Every property has a public setter, so callers can overwrite any of
 * these texts at runtime.
 */
namespace Mibetix.Common.Wpf.Core.Language
{
    public static class Setting
    {
        /// <summary>
        /// Each caption and its matching Description property use different ids, so the two texts
        /// come from separate lookups.
        /// </summary>
        public static string Automation { get; set; } = StringLookup.Get(-1838869521);

        public static string AutomaticMaintenance { get; set; } = StringLookup.Get(-1838869758);

        public static string AutomaticMaintenanceDescription { get; set; } = StringLookup.Get(-1838869725);

        public static string AutomaticStart { get; set; } = StringLookup.Get(-1838869661);

        public static string AutomaticStartDescription { get; set; } = StringLookup.Get(-1838869637);

        public static string AutomaticUpdate { get; set; } = StringLookup.Get(-1838870336);

        public static string AutomaticUpdateDescription { get; set; } = StringLookup.Get(-1838870303);

        /// <summary>
        /// These initializers run in textual order. If any lookup throws, the first use of the
        /// class raises a TypeInitializationException, and every property here becomes unusable.
        /// </summary>
        public static string ChangesRequireRestart { get; set; } = StringLookup.Get(-1838870496);

        public static string Exclusions { get; set; } = StringLookup.Get(-1838870438);

        public static string Frequency { get; set; } = StringLookup.Get(-1838870420);

        public static string General { get; set; } = StringLookup.Get(-1838870401);

        public static string GlobalExclusion { get; set; } = StringLookup.Get(-1838870131);

        public static string LanguageSelection { get; set; } = StringLookup.Get(-1838870073);

        public static string Maintenance { get; set; } = StringLookup.Get(-1838870029);

        public static string ManageExcludedElements { get; set; } = StringLookup.Get(-1838870265);

        public static string OmitRecentFiles { get; set; } = StringLookup.Get(-1838870211);

        public static string OmitRecentFilesDescription { get; set; } = StringLookup.Get(-1838870155);

        public static string OmitRecentKeys { get; set; } = StringLookup.Get(-1838868812);

        public static string OmitRecentKeysDescription { get; set; } = StringLookup.Get(-1838868758);

        public static string SelectExcludedElements { get; set; } = StringLookup.Get(-1838868949);
    }
}
