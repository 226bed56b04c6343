using PdfSharp.Charting.Utils;
using PdfSharp.Internal;
using Xunit;

namespace PdfSharp.Tests
{
    public class VersionAndChartingTests
    {
        [Fact]
        public void VersionInformationCarriesGitValues()
        {
            Assert.Equal("6.5.0", PdfSharpGitVersionInformation.MajorMinorPatch);
            Assert.Equal(GitVersionInformation.BranchName, PdfSharpGitVersionInformation.BranchName);
            Assert.Equal("release/6.5.0", PdfSharpGitVersionInformation.BranchName);
        }

        [Fact]
        public void LongTextIsBrokenIntoLinesOf80()
        {
            string eighty = new string('a', 80);
            // Text of exactly 80 characters comes back as the same instance, not a copy.
            Assert.Same(eighty, StringUtils.AddBreakLinesToStringIfTooLong(eighty));

            string result = StringUtils.AddBreakLinesToStringIfTooLong(new string('b', 170));
            string[] lines = result.Split(new[] { System.Environment.NewLine }, System.StringSplitOptions.None);
            // 170 characters split into 80, 80 and 10, joined by Environment.NewLine.
            Assert.Equal(new[] { 80, 80, 10 }, System.Array.ConvertAll(lines, l => l.Length));
        }
    }
}
