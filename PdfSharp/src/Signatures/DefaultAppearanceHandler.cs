/*
 * Renders a visible signature as a four-line text block, and defines an event-argument type that
 * carries one integer.
 */
namespace PdfSharp.Signatures
{
    using PdfSharp.Drawing;
    using PdfSharp.Drawing.Layout;
    using System;

    public class DefaultAppearanceHandler : ISignatureAppearanceHandler
    {
        public string Location { get; set; }
        
        public string Reason { get; set; }
        
        public string Signer { get; set; }
        
        public DefaultAppearanceHandler()
        {
        }

        /// <summary>
        /// Arguments come in the order reason, location, signer, which differs from the order of
        /// the properties.
        /// </summary>
        public DefaultAppearanceHandler(string Reason, string Location, string Signer)
        {
            this.Location = Location;
            this.Reason = Reason;
            this.Signer = Signer;
        }

        public void DrawAppearance(XGraphics gfx, XRect rect)
        {
            XColor backColor = XColor.Empty;

            // The date is read when the appearance is drawn, not when the handler is built; a null
            // property leaves its line empty.
            string AppearanceText = string.Format("Signed by: {0}\n{1}\n{2}\nDate: {3}", 
                Signer, Location, Reason, DateTime.Now);

            XFont font = new XFont("Verdana", 7);
            XTextFormatter tf = new XTextFormatter(gfx);

            XPoint point = new XPoint(rect.X, rect.Y);
            // The formatter wraps the text to the rectangle's width, starting at its top-left
            // corner.
            tf.DrawString(AppearanceText, font, new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black)), 
                new XRect(point.X, point.Y, rect.Width, rect.Height), XStringFormats.TopLeft);
        }
    }

    public class IntEventArgs : EventArgs
    {
        public int Value { get; set; }
    }
}
