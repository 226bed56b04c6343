namespace PdfSharp.Signatures
{
    using PdfSharp.Drawing;

    /// <summary>
    /// Holds the settings for one signature. Rectangle gives where the visible box goes, and
    /// AppearanceHandler is what draws its content inside that area.
    /// </summary>
    public class PdfSignatureOptions
    {
        /// <summary>
        /// Gets or sets the signing reason.
        /// </summary>
        /// <value>The reason.</value>
        public string Reason { get; set; }

        /// <summary>
        /// Gets or sets the location of the signing.
        /// </summary>
        /// <value>The location.</value>
        public string Location { get; set; }

        /// <summary>
        /// Gets or sets the contact info of the signer.
        /// </summary>
        /// <value>The contact info.</value>
        public string ContactInfo { get; set; }
        
        /// <summary>
        /// Gets or sets the rectangle in which the signature appearance will be visible.
        /// </summary>
        /// <value>The rectangle.</value>
        public XRect Rectangle { get; set; }

        /// <summary>
        /// Gets or sets the handler responsible for drawing the signature appearance.
        /// </summary>
        /// <value>The appearance handler.</value>
        public ISignatureAppearanceHandler AppearanceHandler { get; set; }
    }
}
