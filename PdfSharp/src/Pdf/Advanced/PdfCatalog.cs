using PdfSharp.Pdf.AcroForms;

namespace PdfSharp.Pdf.Advanced
{
    /// <summary>
    /// The document catalog, the root of the object tree.
    /// </summary>
    public sealed class PdfCatalog : PdfDictionary
    {
        internal PdfCatalog(PdfDictionary dict)
            : base(dict)
        {
        }

        /// <summary>
        /// Gets the interactive form; a catalog without one gets an empty one on first use.
        /// </summary>
        public PdfAcroForm AcroForm
        {
            get
            {
                PdfItem item = Elements["/AcroForm"];
                PdfAcroForm form = item as PdfAcroForm;
                if (form == null)
                {
                    form = item is PdfDictionary dict ? new PdfAcroForm(dict) : new PdfAcroForm(new PdfDictionary());
                    Elements["/AcroForm"] = form;
                }
                return form;
            }
        }
    }
}
