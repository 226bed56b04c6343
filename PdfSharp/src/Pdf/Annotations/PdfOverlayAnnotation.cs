using PdfSharp.Drawing;
using PdfSharp.Pdf.Actions;

namespace PdfSharp.Pdf.Annotations
{
    /// <summary>
    /// Experimental!
    /// Represents a rectangular area on the page that will be filled with an XForm object
    /// </summary>
    public class PdfOverlayAnnotation : PdfRubberStampAnnotation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PdfOverlayAnnotation"/> class.
        /// </summary>
        /// <param name="document">The document.</param>
        public PdfOverlayAnnotation(PdfDocument document) : base(document)
        { }

        /// <summary>
        /// Set the appearance, this is usually a PdfXfrom created from an XGraph object.
        /// </summary>
        /// <param name="form">The form.</param>
        public void appearance(XForm form)
        {

            // Any existing /AP dictionary is replaced, leaving only the normal appearance.
            PdfDictionary ap = new PdfDictionary();
            // The form is finished before it is registered, so its drawing is complete when the
            // form XObject is created.
            form.Finish();
            PdfFormXObject frm = Owner.FormTable.GetForm(form);

            ap.Elements["/N"] = frm.Reference;

            Elements["/AP"] = ap;
        }
    }
}
