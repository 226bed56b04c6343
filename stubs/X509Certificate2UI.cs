// Stand-in for the framework's certificate picker (X509Certificate2UI), which Mono leaves
// unimplemented: it throws NotImplementedException there. PdfSharp.csproj compiles this file
// into the PdfSharp assembly only when not building on Windows; on Windows the framework's own
// dialog is used. It shadows the framework's type (warning CS0436, suppressed).
using System.Drawing;
using System.Windows.Forms;

namespace System.Security.Cryptography.X509Certificates
{
    public static class X509Certificate2UI
    {
        public static X509Certificate2Collection SelectFromCollection(X509Certificate2Collection certificates, string title, string message, X509SelectionFlag selectionFlag)
        {
            using (var form = new Form())
            {
                form.Text = title;
                form.ClientSize = new Size(520, 320);
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;

                var label = new Label { Name = "messageLabel", Text = message, Dock = DockStyle.Top, Height = 40, Padding = new Padding(6) };

                var list = new ListView
                {
                    Name = "certificateList",
                    View = View.Details,
                    FullRowSelect = true,
                    HideSelection = false,
                    MultiSelect = selectionFlag == X509SelectionFlag.MultiSelection,
                    Dock = DockStyle.Fill
                };
                list.Columns.Add("Issued to", 180);
                list.Columns.Add("Issued by", 180);
                list.Columns.Add("Expires", 100);
                foreach (X509Certificate2 certificate in certificates)
                {
                    var item = new ListViewItem(certificate.GetNameInfo(X509NameType.SimpleName, false));
                    item.SubItems.Add(certificate.GetNameInfo(X509NameType.SimpleName, true));
                    item.SubItems.Add(certificate.NotAfter.ToString("yyyy-MM-dd"));
                    item.Tag = certificate;
                    list.Items.Add(item);
                }

                var ok = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(340, 8) };
                var cancel = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(428, 8) };
                var buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
                buttons.Controls.Add(ok);
                buttons.Controls.Add(cancel);

                // Fill must be added first so that it takes only the space the others leave.
                form.Controls.Add(list);
                form.Controls.Add(label);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;

                var selected = new X509Certificate2Collection();
                if (form.ShowDialog() == DialogResult.OK)
                {
                    foreach (ListViewItem item in list.Items)
                    {
                        if (item.Selected)
                            selected.Add((X509Certificate2)item.Tag);
                    }
                }
                return selected;
            }
        }
    }
}
