namespace PdfSharp.Pdf.Security
{
    internal sealed class PdfStandardSecurityHandler
    {
        public PdfStandardSecurityHandler(PdfDictionary encrypt, byte[] documentId, string password)
        {
            throw new System.NotSupportedException("Encrypted files cannot be read yet.");
        }

        public bool HasOwnerPermissions { get; }

        public PdfDocumentSecurityLevel DocumentSecurityLevel { get; }

        public void DecryptObject(PdfItem item, int objectNumber, int generation)
        {
        }
    }
}
