using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Fonts.OpenType;
using PdfSharp.Pdf.AcroForms;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Security;

namespace PdfSharp.Pdf
{
    /// <summary>
    /// A PDF document read by PdfReader. Save writes it whole and unencrypted.
    /// </summary>
    public sealed class PdfDocument
    {
        internal PdfDocument(PdfDictionary trailer, PdfSecuritySettings securitySettings)
        {
            Trailer = trailer;
            SecuritySettings = securitySettings;
            if (!(trailer.Elements["/Root"] is PdfCatalog))
                trailer.Elements["/Root"] = new PdfCatalog(trailer.Elements.GetDictionary("/Root"));
            Pages = new PdfPages(this);
        }

        internal PdfDictionary Trailer { get; }

        /// <summary>
        /// The fonts drawn with so far, one for each font face.
        /// </summary>
        internal Dictionary<OpenTypeDescriptor, PdfType0Font> Fonts { get; } = new Dictionary<OpenTypeDescriptor, PdfType0Font>();

        /// <summary>
        /// Raised by Save before the document is written; handlers may add objects.
        /// </summary>
        internal event Action BeforeSave;

        /// <summary>
        /// Raised by Save with the written bytes, which handlers may change in place, before they
        /// go to the file.
        /// </summary>
        internal event Action<byte[]> AfterSave;

        public PdfCatalog Catalog
        {
            get { return (PdfCatalog)Trailer.Elements["/Root"]; }
        }

        public PdfPages Pages { get; }

        public int PageCount
        {
            get { return Pages.Count; }
        }

        /// <summary>
        /// Gets the document's interactive form; never null.
        /// </summary>
        public PdfAcroForm AcroForm
        {
            get { return Catalog.AcroForm; }
        }

        public PdfSecuritySettings SecuritySettings { get; }

        /// <summary>
        /// Writes the document to path; the file read was held in memory, so path may be its own.
        /// </summary>
        public void Save(string path)
        {
            BeforeSave?.Invoke();
            byte[] bytes = PdfWriter.Write(Trailer);
            AfterSave?.Invoke(bytes);
            File.WriteAllBytes(path, bytes);
        }
    }
}
