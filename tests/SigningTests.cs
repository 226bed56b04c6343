using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography.Pkcs;
using System.Text;
using System.Text.RegularExpressions;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Project;
using Xunit;

namespace PdfSharp.Tests
{
    public class SigningTests
    {
        /// <summary>
        /// Checks that the file's last signature covers the whole file but its /Contents and that
        /// the CMS signature in it is valid over those bytes.
        /// </summary>
        internal static void AssertSigned(string path)
        {
            byte[] file = File.ReadAllBytes(path);
            // Latin-1 maps each byte to one char, so string indexes equal byte offsets.
            string text = Encoding.GetEncoding(28591).GetString(file);
            // Trailing spaces allow for the padding added at signing, and the last match is the
            // one written most recently.
            MatchCollection ranges = Regex.Matches(text, @"/ByteRange \[0 (\d+) (\d+) (\d+) *\]");
            Match range = ranges[ranges.Count - 1];
            int start = int.Parse(range.Groups[1].Value), end = int.Parse(range.Groups[2].Value);
            // The second range must run to the very end of the file.
            Assert.Equal(file.Length, end + int.Parse(range.Groups[3].Value));
            Assert.Equal("<", text.Substring(start, 1));
            Assert.Equal(">", text.Substring(end - 1, 1));

            // The brackets are excluded, and each byte takes two hex digits.
            byte[] signature = new byte[(end - start - 2) / 2];
            for (int i = 0; i < signature.Length; i++)
                signature[i] = byte.Parse(text.Substring(start + 1 + 2 * i, 2), NumberStyles.HexNumber);
            // The hex holds the DER signature followed by zero padding. The header's two length
            // bytes give its size: 30 82 05 1A means 4 + 0x051A = 1310 bytes.
            int length = 4 + (signature[2] << 8 | signature[3]);
            Array.Resize(ref signature, length);
            byte[] signed = new byte[file.Length - (end - start)];
            Array.Copy(file, 0, signed, 0, start);
            Array.Copy(file, end, signed, start, file.Length - end);
            SignedCms cms = new SignedCms(new ContentInfo(signed), true);
            cms.Decode(signature);
            cms.CheckSignature(true);
            // Preview3 returns 0 for an unsigned file and 1 once it is signed.
            Assert.Equal(1, Context.Preview3(path));
        }

        [Theory]
        [InlineData("First Page", "1")]
        [InlineData("Last Page", "1")]
        [InlineData("All The Pages", "1")]
        [InlineData("Select A Page Number", "2")]
        public void Preview2StampsAndSigns(string mode, string page)
        {
            string path = TestFiles.Copy("three-pages.pdf");

            // Input and output are the same path, so the file is signed in place. Preview2 returns
            // 0 on success and 1 when it refuses.
            Assert.Equal(0, Context.Preview2(mode, path, path, page, TestFiles.Certificate, "Approved", "Berlin", 20, 20, 200, 60));

            AssertSigned(path);
            string text = TestFiles.Run("pdftotext", "-layout \"" + path + "\" -");
            Assert.Contains("Signed by: Test_Signer", text);
        }

        /// <summary>
        /// The 1-based numbers of the pages that got a stamp, which turns their /Contents into an array.
        /// </summary>
        static int[] StampedPages(string path)
        {
            PdfDocument document = PdfReader.Open(path, PdfDocumentOpenMode.Modify);
            return Enumerable.Range(1, document.PageCount).Where(p => document.Pages[p - 1].Elements["/Contents"] is PdfArray).ToArray();
        }

        [Theory]
        [InlineData("three-pages.pdf", "First Page", "", "", new[] { 1 })]
        [InlineData("three-pages.pdf", "All The Pages", "", "", new[] { 1, 2, 3 })]
        [InlineData("three-pages.pdf", "Last Page", "", "", new[] { 3 })]
        [InlineData("enc-aes-256.pdf", "Select A Page Number", "2", "user", new[] { 2 })]
        public void PreviewStampsThePagesAndSigns(string name, string mode, string page, string password, int[] stamped)
        {
            string path = TestFiles.Copy(name);

            // The encrypted case passes its user password, and the result must still verify like
            // the others.
            Context.Preview(mode, path, path, page, TestFiles.Certificate, "Approved", "Berlin", 20, 20, 200, 60, password);

            AssertSigned(path);
            Assert.Equal(stamped, StampedPages(path));
        }

        [Fact]
        public void Preview4SignsWithoutStamping()
        {
            string path = TestFiles.Copy("three-pages.pdf");
            Assert.Equal(0, Context.Preview3(path));

            Context.Preview4("All The Pages", path, path, "", TestFiles.Certificate, "Approved", "Berlin", 20, 20, 200, 60);

            AssertSigned(path);
            // Preview4 signs but stamps nothing, so no page's /Contents became an array.
            Assert.Empty(StampedPages(path));
        }

        [Theory]
        [InlineData("three-pages.pdf", "First Page", "", true)]
        [InlineData("three-pages.pdf", "Last Page", "", true)]
        [InlineData("three-pages.pdf", "All The Pages", "", true)]
        [InlineData("three-pages.pdf", "Select A Page Number", "2", true)]
        [InlineData("xobject-page.pdf", "Last Page", "", false)]
        [InlineData("xobject-page.pdf", "Select A Page Number", "2", false)]
        [InlineData("three-pages.pdf", "Every Page", "", false)]
        public void Preview2RefusesSignedFilesPagesWithoutFontsAndUnknownModes(string name, string mode, string page, bool signFirst)
        {
            string path = TestFiles.Copy(name);
            // Signing first makes the second call meet a file that is already signed.
            if (signFirst)
                Assert.Equal(0, Context.Preview2(mode, path, path, page, TestFiles.Certificate, "Approved", "Berlin", 20, 20, 200, 60));
            byte[] before = File.ReadAllBytes(path);

            Assert.Equal(1, Context.Preview2(mode, path, path, page, TestFiles.Certificate, "Approved", "Berlin", 20, 20, 200, 60));

            // A refusal must leave the file unchanged byte for byte.
            Assert.Equal(before, File.ReadAllBytes(path));
        }

        [Fact]
        public void Preview3ThrowsForAMissingFile()
        {
            Assert.Throws<FileNotFoundException>(() => Context.Preview3(Path.Combine(Path.GetTempPath(), "missing.pdf")));
        }
    }
}
