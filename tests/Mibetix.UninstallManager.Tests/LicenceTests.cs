using Xunit;

/// <summary>
/// The licence the program holds and the rule that reads it.
/// </summary>
public class LicenceTests
{
    [Fact]
    public void A_refused_activation_leaves_the_licence_as_it_was()
    {
        var before = LicenseContext.LicenseEntity;

        var answer = LicenseContext.Activate("user@product.example", "SERIAL-1", LicenseState.Premium);

        Assert.Equal(LicenseState.None, answer.Type);
        Assert.Same(before, LicenseContext.LicenseEntity);
        Assert.Equal(LicenseState.Checking, LicenseContext.LicenseEntity.Type);
    }

    [Theory]
    [InlineData(LicenseState.Checking, "", false, false, true)]
    [InlineData(LicenseState.None, "", false, false, true)]
    [InlineData(LicenseState.Banned, "2000-01-01", false, false, true)]
    [InlineData(LicenseState.Free, "", true, false, true)]
    [InlineData(LicenseState.Basic, "2999-01-01", true, false, false)]
    [InlineData(LicenseState.Premium, "2000-01-01", true, true, true)]
    [InlineData(LicenseState.Premium, "not a date", true, true, true)]
    public void A_licence_is_valid_for_an_edition_and_restricted_and_below_every_tier_once_it_expires(LicenseState state, string expiration, bool isValid, bool isRestricted, bool isBelowBasic)
    {
        var license = new LicenseInfo { Type = state, ExpirationDate = expiration };

        Assert.Equal((isValid, isRestricted, isBelowBasic), (LicenseChecker2.IsValid(license), LicenseChecker2.IsRestricted(license), license.IsBelow(LicenseState.Basic)));
    }
}
