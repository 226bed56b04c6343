using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Extensions;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Signatures;
using Xunit;

namespace PdfSharp.Tests
{
    public class DrawingTests
    {
        /// <summary>
        /// The words pdftotext finds on a page, with their boxes in points from the top left.
        /// </summary>
        static Dictionary<string, double[]> Words(string path, int page)
        {
            // pdftotext -bbox writes HTML with one element per word. The trailing "-" sends it to
            // standard output, and the page number here is 1-based.
            string html = TestFiles.Run("pdftotext", "-bbox -f " + page + " -l " + page + " \"" + path + "\" -");
            Dictionary<string, double[]> words = new Dictionary<string, double[]>();
            // A word that occurs twice on the page keeps only its last box.
            foreach (Match m in Regex.Matches(html, "xMin=\"([\\d.]+)\" yMin=\"([\\d.]+)\" xMax=\"([\\d.]+)\" yMax=\"([\\d.]+)\">([^<]*)<"))
                words[m.Groups[5].Value] = Enumerable.Range(1, 4).Select(i => double.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture)).ToArray();
            return words;
        }

        static void Draw(string path, int page, string text, XFont font, XRect rect, XStringFormat format)
        {
            // Each call saves over the file, so successive draws accumulate on the same page.
            PdfDocument document = PdfReader.Open(path, PdfDocumentOpenMode.Modify);
            XGraphics gfx = XGraphics.FromPdfPage(document.Pages[page]);
            new XTextFormatter(gfx).DrawString(text, font, new XSolidBrushClass().XSolidBrush(new XColorsClass().Black), rect, format);
            document.Save(path);
        }

        [Fact]
        public void KnownColorsHaveSystemDrawingValues()
        {
            XColor aliceBlue = new XColorsClass().AliceBlue;
            // The order is alpha, red, green, blue, and a known color is fully opaque.
            Assert.Equal(new byte[] { 255, 0xF0, 0xF8, 0xFF }, new[] { aliceBlue.A, aliceBlue.R, aliceBlue.G, aliceBlue.B });
            Assert.Equal(0, new XColorsClass().Transparent.A);
        }

        [Fact]
        public void FontsFindTheirFaceOrFallBack()
        {
            XFont regular = new XFontClass().XFont("DejaVu Sans", 10);
            XFont bold = new XFontClass().XFont("DejaVu Sans", 10, XFontStyle.Bold);
            Assert.True(bold.MeasureWidth("Hello") > regular.MeasureWidth("Hello"));
            Assert.True(FontDescriptorCache.GetOrCreateDescriptorFor(bold).IsBold);
            // A family that is not found must resolve to the same descriptor as DejaVu Sans, even
            // at another size.
            Assert.Same(regular.Descriptor, new XFont("Verdana", 7).Descriptor);
        }

        [Fact]
        public void IsSupportIsFalseForACharacterTheFontLacks()
        {
            XFont font = new XFont("DejaVu Sans", 10);
            Assert.True(font.IsSupport("Hello"));
            // One character the font lacks makes the whole string unsupported.
            Assert.False(font.IsSupport("Hello\u4E2D"));
        }

        [Fact]
        public void StringFormatsPlaceTextInTheRectangle()
        {
            string path = TestFiles.Copy("three-pages.pdf");
            XFont font = new XFont("DejaVu Sans", 12);
            XRect rect = new XRect(100, 200, 300, 100);
            XStringFormatsClass formats = new XStringFormatsClass();
            Draw(path, 0, "TL", font, rect, formats.TopLeft);
            Draw(path, 0, "CC", font, rect, formats.Center);
            Draw(path, 0, "BR", font, rect, formats.BottomRight);

            // Words takes 1-based pages while Draw takes a 0-based index, so page 0 is read back
            // as 1.
            Dictionary<string, double[]> words = Words(path, 1);
            Assert.InRange(words["TL"][0], 99, 101);
            Assert.InRange(words["TL"][1], 199, 203);
            // The rectangle spans x 100..400 and y 200..300. Centred text should therefore sit
            // near 250, 250, and bottom-right text should end near 400, 300.
            Assert.InRange((words["CC"][0] + words["CC"][2]) / 2, 248, 252);
            Assert.InRange((words["CC"][1] + words["CC"][3]) / 2, 247, 253);
            Assert.InRange(words["BR"][2], 399, 401);
            Assert.InRange(words["BR"][3], 296, 301);
            // The page's own text must survive the added drawing.
            Assert.True(words.ContainsKey("one"));
        }

        [Fact]
        public void FormatterBreaksAtNewlinesAndWrapsWords()
        {
            string path = TestFiles.Copy("three-pages.pdf");
            // At 70 points wide, "alpha beta" fits on one line but "gamma" wraps, and the newline
            // puts "delta" on a line of its own.
            Draw(path, 1, "alpha beta gamma\ndelta", new XFont("DejaVu Sans", 10), new XRect(50, 50, 70, 100), XStringFormats.TopLeft);

            Dictionary<string, double[]> words = Words(path, 2);
            Assert.Equal(words["alpha"][1], words["beta"][1], 1);
            Assert.True(words["gamma"][1] > words["beta"][1]);
            Assert.True(words["delta"][1] > words["gamma"][1]);
        }

        [Fact]
        public void StampIsDrawnOnAPageWhoseContentsIsAnArray()
        {
            string path = TestFiles.Copy("three-pages.pdf");
            PdfDocument document = PdfReader.Open(path, PdfDocumentOpenMode.Modify);
            PdfPage page = document.Pages[2];
            // Creating graphics once turns the page's /Contents into an array before the check.
            XGraphics.FromPdfPage(page);
            Assert.IsType<PdfArray>(page.Elements["/Contents"]);
            new DefaultAppearanceHandler("Approved", "Berlin", "Signer with a name much longer than its box is wide").DrawAppearance(XGraphics.FromPdfPage(page), new XRect(300, 400, 150, 40));
            document.Save(path);

            Dictionary<string, double[]> words = Words(path, 3);
            // The lines must stack downward in this order, since y grows down the page.
            Assert.InRange(words["Signer"][1], 400, 402);
            Assert.True(words["Berlin"][1] > words["Signer"][1] && words["Approved"][1] > words["Berlin"][1]);
            Assert.True(words["Date:"][1] > words["Approved"][1]);
            Assert.True(words.ContainsKey("three"));
            // The long name has to stay inside the box, whose right edge is at 450.
            Assert.True(words.Values.Max(w => w[2]) <= 450);
        }
    }
}
