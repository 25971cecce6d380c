using ALTEVEL.classes;
using Xunit;

namespace AEGoalThermometer.Tests
{
    public class GenUtilTests
    {
        // The editor part saves every number it reads through SafeToNum.
        [Theory]
        [InlineData("1500", 1500)]
        [InlineData("  -25 ", -25)]
        [InlineData("", 0)]
        [InlineData(null, 0)]
        [InlineData("12.5", 0)]
        [InlineData("abc", 0)]
        public void SafeToNum_ReadsWholeNumbersAndGivesZeroOtherwise(string text, int expected)
        {
            Assert.Equal(expected, GenUtil.SafeToNum(text));
        }

        // Page_Load shows the licence alert and LoadMainContainer hides the header only when IsNull holds.
        [Fact]
        public void IsNull_HoldsForWhiteSpaceOnly()
        {
            Assert.True(GenUtil.IsNull(" \t"));
            Assert.False(GenUtil.IsNull(" x "));
        }

        // LoadJs and LoadCss link the asset library below the site; the editor's Extra Css Url is used as given.
        [Fact]
        public void PathHelper_JoinsSiteRelativeUrlsAndKeepsGivenOnes()
        {
            Assert.Equal("<script type=\"text/javascript\" src=\"/Lists/AEGoalThermometerAssets/v15/app.js\"></script>",
                GenUtil.PathHelper.AddJsScript("Lists/AEGoalThermometerAssets/v15/app.js", false));
            Assert.Equal("<link rel=\"stylesheet\" type=\"text/css\" href=\"https://cdn.example/a.css?x=1&amp;y=&quot;2\" />",
                GenUtil.PathHelper.AddCssLink("https://cdn.example/a.css?x=1&y=\"2", true));
        }
    }
}
