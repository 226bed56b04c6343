namespace PdfSharp.Pdf.AcroForms
{
    /// <summary>
    /// The document's interactive form dictionary (/Fields, /SigFlags).
    /// </summary>
    public sealed class PdfAcroForm : PdfDictionary
    {
        internal PdfAcroForm(PdfDictionary dict)
            : base(dict)
        {
        }
    }
}
