/*
 * These tests check that comparing two package versions gives opposite results from each side, and
 * how single versions parse and print.
 */
using Valdano.DradaRio.Cell.TechnologyBase;
using Xunit;

namespace Valdano.Tests.TechnologyBase
{
    public class TcPackageVersionTests
    {
        [Theory]
        [InlineData("1.2.3.4", "1.2.3", 0)]
        [InlineData("1.2.3.5", "1.2.3.4", 1)]
        [InlineData("1.3", "1.2.3.4", 1)]
        [InlineData("1.0.0-alpha", "1.0.0", -1)]
        [InlineData("1.0.0-alpha.2", "1.0.0-alpha.10", -1)]
        [InlineData("1.0.0-1a", "1.0.0-2", 1)]
        public void VersionsCompareTheSameWayFromBothSides(string version, string other, int expected)
        {
            // The string converts implicitly to a version.
            TcPackageVersion parsed = version;

            // Comparing each way must give opposite signs, so an ordering bug in only one
            // direction is caught.
            Assert.Equal(expected, System.Math.Sign(parsed.CompareTo(TcPackageVersion.Parse(other))));
            Assert.Equal(-expected, System.Math.Sign(TcPackageVersion.Parse(other).CompareTo(parsed)));
        }

        [Fact]
        public void VersionsParseIntoTheirForms()
        {
            // A single number is filled out to three parts. ToDisplayString drops the "+7" build
            // metadata but keeps "-rc".
            Assert.Equal("2.0.0", TcPackageVersion.Parse("2").ToString());
            Assert.Equal("1.2.3-rc", TcPackageVersion.Parse("1.2.3-rc+7").ToDisplayString());
            Assert.Equal("12.1.0.123", TcPackageVersion.Parse("12.1.0.123").ToString());
            Assert.True(TcPackageVersion.Parse("1.10.0").IsGreaterThan("1.9.9"));
            Assert.Throws<System.FormatException>(() => TcPackageVersion.Parse("one.two"));
        }
    }
}
