using System.IO;
using System.Text;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Signatures;
using Xunit;

namespace PdfSharp.Tests
{
    public class PdfCoreTests
    {
        static string PageText(PdfDocument document, int page)
        {
            // This assumes /Contents is a single stream, not an array.
            PdfDictionary contents = document.Pages[page].Elements.GetDictionary("/Contents");
            return Encoding.ASCII.GetString(contents.GetUnfilteredStream());
        }

        [Theory]
        [InlineData("three-pages.pdf", "(Page three)")]
        [InlineData("objstm.pdf", "(Page three)")]
        [InlineData("updated.pdf", "(Page three updated)")]
        [InlineData("indirect-length.pdf", "(Page three)")]
        public void PagesGetTheirResourcesFromXrefTablesAndObjectStreams(string name, string lastPage)
        {
            string path = TestFiles.Copy(name);
            PdfDocument document = PdfReader.Open(path, PdfDocumentOpenMode.Modify);

            Assert.Equal(3, document.PageCount);
            for (int p = 0; p < 3; p++)
            {
                PdfDictionary resources = document.Pages[p].Elements.GetDictionary("/Resources");
                Assert.NotNull(resources.Elements.GetDictionary("/Font").Elements.GetDictionary("/F1"));
                Assert.Null(resources.Elements.GetDictionary("/XObject"));
            }
            // Only the updated file's last page reads differently, so its newer text must be the
            // one found.
            Assert.Contains(lastPage, PageText(document, 2));

            // Saving over the file it was read from must give the same content on reopening.
            document.Save(path);
            Assert.Contains(lastPage, PageText(PdfReader.Open(path, PdfDocumentOpenMode.Modify), 2));
        }

        [Fact]
        public void SavingOverTheSameFileKeepsPagesAndContent()
        {
            string path = TestFiles.Copy("objstm.pdf");
            PdfReader.Open(path, PdfDocumentOpenMode.Modify).Save(path);

            PdfDocument reopened = PdfReader.Open(path, PdfDocumentOpenMode.Modify);
            Assert.Equal(3, reopened.PageCount);
            Assert.Contains("(Page two)", PageText(reopened, 1));
            // A plain save adds no form entries.
            Assert.Empty(reopened.AcroForm.Elements.Keys);
        }

        [Fact]
        public void PositionTrackerGivesTheItemsByteSpan()
        {
            string path = TestFiles.Copy("three-pages.pdf");
            PdfDocument document = PdfReader.Open(path, PdfDocumentOpenMode.Modify);
            PdfString marker = new PdfString(new byte[] { 1, 2, 3 }, true);
            document.Pages[1].Elements["/Marker"] = marker;
            // The tracker is created before the save, because the span is only known after the
            // write.
            PositionTracker tracker = new PositionTracker(marker);

            document.Save(path);

            string written = Encoding.ASCII.GetString(File.ReadAllBytes(path), tracker.Start, tracker.End - tracker.Start);
            // End is one past the closing ">", so the span covers both brackets and the hex
            // digits.
            Assert.Equal("<010203>", written);
        }
    }
}
