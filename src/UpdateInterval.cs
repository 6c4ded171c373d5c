/*
 * Update intervals whose integer value is the day count, with months taken as 30 days.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

public enum UpdateInterval {
    Never,
    Daily = 1,
    EveryTwoDays,
    EveryThreeDays,
    Weekly = 7,
    EveryTwoWeeks = 14,
    EveryThreeWeeks = 21,
    Monthly = 30,
    EveryTwoMonths = 60,
    EveryThreeMonths = 90
}
