using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using PdfSharp.Pdf.Project;
using Xunit;

namespace PdfSharp.Tests
{
    public class ContentTests
    {
        /// <summary>
        /// Mono fixes the "Current User" store folder at the first store opened in the process, so
        /// XDG_CONFIG_HOME points at a scratch folder once, before any store is opened; the real
        /// ~/.config/.mono is never read or written.
        /// </summary>
        static ContentTests()
        {
            string config = Path.GetDirectoryName(TestFiles.Copy("three-pages.pdf"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            string root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(ContentTests).Assembly.Location), "..", "..", "..", ".."));
            TestFiles.Run("sh", "\"" + Path.Combine(root, "stubs", "make-test-cert.sh") + "\" \"Content Tester\" test \"" + Path.Combine(config, "cert") + "\"");
        }

        /// <summary>
        /// Calls Validate and answers its dialog, if one opens, with OK after picking the first
        /// certificate, or with Cancel.
        /// </summary>
        static X509Certificate2 Pick(string store, bool ok, out bool shown)
        {
            bool seen = false;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    if (Application.OpenForms.Count == 0)
                        return;
                    timer.Stop();
                    seen = true;
                    Form form = Application.OpenForms[0];
                    ListView list = (ListView)form.Controls.Find("certificateList", true)[0];
                    if (list.Items.Count > 0)
                        list.Items[0].Selected = true;
                    (ok ? form.AcceptButton : form.CancelButton).PerformClick();
                };
                timer.Start();
                X509Certificate2 picked = Content.Validate(store);
                shown = seen;
                return picked;
            }
        }

        [Fact]
        public void ValidateGivesThePickedCertificateWithItsKey()
        {
            X509Certificate2 picked = Pick("Current User", true, out bool shown);

            Assert.True(shown);
            Assert.True(picked.HasPrivateKey);
            Assert.Equal("CN=Content Tester", picked.Subject);
        }

        /// <summary>
        /// An empty certificate has no handle; under Mono its other members, HasPrivateKey too, throw.
        /// </summary>
        [Theory]
        [InlineData("Current User", true)]
        [InlineData("Other", false)]
        public void ValidateGivesAnEmptyCertificateOnCancelOrAnUnknownStore(string store, bool dialog)
        {
            X509Certificate2 picked = Pick(store, false, out bool shown);

            Assert.Equal(dialog, shown);
            Assert.Equal(IntPtr.Zero, picked.Handle);
        }

        [Fact]
        public void PathHelpersSplitAWindowsPath()
        {
            Assert.Equal("C:\\doc\\asigned.pdf", Content.text_remove("C:\\doc\\a.pdf"));
            Assert.Equal(".pdf", Content.change("C:\\doc\\a.pdf"));
            Assert.Equal("a", Content.changetwice("C:\\doc\\a.pdf"));
        }
    }
}
