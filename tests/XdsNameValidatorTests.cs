/*
 * Runs xUnit cases expecting IsKnownXdsName to return true for padded or plain accepted names,
 * false otherwise and for null.
 */
using Xunit;
using XDSCheck;

public class XdsNameValidatorTests
{
    [Theory]
    [InlineData("XDS-GY201625", true)]
    [InlineData("  XDS-GY201625 ", true)]
    [InlineData("XDS-GY201626", false)]
    [InlineData("XDS-12345678", true)]
    [InlineData(null, false)]
    public void IsKnownXdsNameBlocksOnlyListedVendorNames(string name, bool known)
    {
        // Each row builds a fresh validator, so no state carries between cases.
        Assert.Equal(known, new XdsNameValidator().IsKnownXdsName(name));
    }
}
