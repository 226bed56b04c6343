namespace PdfSharp.Pdf.Security
{
    /// <summary>
    /// The encryption a document was read with.
    /// </summary>
    public enum PdfDocumentSecurityLevel
    {
        None,
        Encrypted40Bit,
        Encrypted128Bit,
        Encrypted128BitAes,
        Encrypted256BitAes,
    }

    /// <summary>
    /// How a document was opened: with which encryption, and whether with owner rights.
    /// </summary>
    public sealed class PdfSecuritySettings
    {
        internal PdfSecuritySettings(bool hasOwnerPermissions, PdfDocumentSecurityLevel documentSecurityLevel)
        {
            HasOwnerPermissions = hasOwnerPermissions;
            DocumentSecurityLevel = documentSecurityLevel;
        }

        /// <summary>
        /// True when opened with the owner password, or when the document is not encrypted.
        /// </summary>
        public bool HasOwnerPermissions { get; }

        public PdfDocumentSecurityLevel DocumentSecurityLevel { get; }
    }
}
