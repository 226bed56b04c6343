using System;
using System.Text;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Security;
using Xunit;

namespace PdfSharp.Tests
{
    public class SecurityTests
    {
        [Theory]
        [InlineData("enc-rc4-40.pdf", PdfDocumentSecurityLevel.Encrypted40Bit)]
        [InlineData("enc-rc4-128.pdf", PdfDocumentSecurityLevel.Encrypted128Bit)]
        [InlineData("enc-aes-128.pdf", PdfDocumentSecurityLevel.Encrypted128BitAes)]
        [InlineData("enc-aes-256.pdf", PdfDocumentSecurityLevel.Encrypted256BitAes)]
        public void OpensWithUserOrOwnerPassword(string name, PdfDocumentSecurityLevel level)
        {
            string path = TestFiles.Copy(name);
            // Both passwords open the file, but only the owner password grants owner permissions.
            foreach (string password in new[] { "user", "owner" })
            {
                PdfDocument document = PdfReader.Open(path, password);
                Assert.Equal(3, document.PageCount);
                Assert.Equal(level, document.SecuritySettings.DocumentSecurityLevel);
                Assert.Equal(password == "owner", document.SecuritySettings.HasOwnerPermissions);
                Assert.Contains("Page one", FirstPageContent(document));
            }
            // A wrong password must throw.
            Assert.Throws<InvalidOperationException>(() => PdfReader.Open(path, "wrong"));
        }

        [Theory]
        [InlineData("enc-rc4-40.pdf")]
        [InlineData("enc-rc4-128.pdf")]
        [InlineData("enc-aes-128.pdf")]
        [InlineData("enc-aes-256.pdf")]
        public void SavesUnencrypted(string name)
        {
            string path = TestFiles.Copy(name);
            // Saving a document opened with the user password writes it without encryption.
            PdfReader.Open(path, "user").Save(path);

            PdfDocument document = PdfReader.Open(path, PdfDocumentOpenMode.Modify);
            Assert.Equal(3, document.PageCount);
            Assert.Equal(PdfDocumentSecurityLevel.None, document.SecuritySettings.DocumentSecurityLevel);
            Assert.Contains("Page one", FirstPageContent(document));
        }

        [Fact]
        public void OpensWithoutPasswordOnlyWhenTheUserPasswordIsEmpty()
        {
            // This file's user password is empty, so it opens with no password but only with user
            // permissions.
            PdfDocument document = PdfReader.Open(TestFiles.Copy("enc-empty-user.pdf"), PdfDocumentOpenMode.Modify);
            Assert.Equal(3, document.PageCount);
            Assert.False(document.SecuritySettings.HasOwnerPermissions);
            Assert.Contains("Page one", FirstPageContent(document));

            string path = TestFiles.Copy("enc-aes-256.pdf");
            // A file whose user password is not empty must not open without one.
            Assert.Throws<InvalidOperationException>(() => PdfReader.Open(path, PdfDocumentOpenMode.Modify));
        }

        static string FirstPageContent(PdfDocument document)
        {
            // The cast assumes a single content stream.
            PdfDictionary contents = (PdfDictionary)document.Pages[0].Elements["/Contents"];
            return Encoding.ASCII.GetString(contents.GetUnfilteredStream());
        }
    }
}
