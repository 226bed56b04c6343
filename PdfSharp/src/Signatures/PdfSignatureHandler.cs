/*
 * Signs a PDF in two steps tied to one save. AttachToDocument hooks BeforeSave, which adds the
 * signature dictionary and its combined field and widget with fixed-size placeholders, and
 * AfterSave, which patches the bytes just written. The two position trackers carry state between
 * the steps: they are created with the placeholders and are read in Sign as the offsets where
 * /Contents and /ByteRange landed. Sign therefore needs AddSignatureField to have run for the same
 * save, and it overwrites bytes in place without changing the file's length, so those offsets stay
 * valid.
 */
namespace PdfSharp.Signatures
{
    using System;
    using System.Globalization;
    using System.Security.Cryptography;
    using System.Security.Cryptography.Pkcs;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using PdfSharp.Drawing;
    using PdfSharp.Pdf;

    /// <summary>
    /// Signs a document when it is saved. Before the write it adds a signature field whose widget
    /// sits on the first page at options.Rectangle (top-down page coordinates, as XGraphics uses),
    /// with an appearance drawn by options.AppearanceHandler, and placeholders for /Contents and
    /// /ByteRange. After the write it fills in the byte range and puts a detached CMS signature
    /// over those two ranges into /Contents.
    /// </summary>
    public class PdfSignatureHandler
    {
        readonly X509Certificate2 certificate;
        readonly int? maximumSignatureLength;
        readonly PdfSignatureOptions options;
        /// <summary>
        /// Set in AddSignatureField and read in Sign as the half-open span [Start, End) of the
        /// written /Contents string, from its opening bracket to just past its closing one.
        /// </summary>
        PositionTracker contentsTracker;
        PositionTracker rangeTracker;

        /// <param name="maximumSignatureLength">The room kept for the signature in bytes; null
        /// measures it by signing a dummy.</param>
        public PdfSignatureHandler(X509Certificate2 certificate, int? maximumSignatureLength, PdfSignatureOptions options)
        {
            this.certificate = certificate;
            this.maximumSignatureLength = maximumSignatureLength;
            this.options = options;
        }

        public void AttachToDocument(PdfDocument document)
        {
            // The field is added during each save, so the trackers always describe the latest
            // write when Sign runs.
            document.BeforeSave += () => AddSignatureField(document);
            document.AfterSave += Sign;
        }

        void AddSignatureField(PdfDocument document)
        {
            // A hex string, so each reserved byte takes two characters in the file. When no length
            // is given, the room is the length of a signature over one dummy byte plus 64 spare
            // bytes.
            PdfString contents = new PdfString(new byte[maximumSignatureLength ?? ComputeSignature(new byte[1]).Length + 64], true);
            // These wide numbers only reserve room: Sign pads the real range to the width written
            // here and overwrites exactly that span.
            PdfArray byteRange = new PdfArray(new PdfInteger(0), new PdfInteger(9999999999), new PdfInteger(9999999999), new PdfInteger(9999999999));
            contentsTracker = new PositionTracker(contents);
            rangeTracker = new PositionTracker(byteRange);

            PdfDictionary signature = new PdfDictionary { IsIndirect = true };
            signature.Elements["/Type"] = new PdfName("/Sig");
            signature.Elements["/Filter"] = new PdfName("/Adobe.PPKLite");
            signature.Elements["/SubFilter"] = new PdfName("/adbe.pkcs7.detached");
            signature.Elements["/Contents"] = contents;
            signature.Elements["/ByteRange"] = byteRange;
            DateTimeOffset now = DateTimeOffset.Now;
            // A PDF date. For example, zzz gives "+01:00", which becomes "+01'00" and then
            // "+01'00'" after the trailing apostrophe.
            signature.Elements["/M"] = new PdfString("D:" + now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + now.ToString("zzz").Replace(":", "'") + "'");
            if (options.Reason != null)
                signature.Elements["/Reason"] = new PdfString(options.Reason);
            if (options.Location != null)
                signature.Elements["/Location"] = new PdfString(options.Location);
            if (options.ContactInfo != null)
                signature.Elements["/ContactInfo"] = new PdfString(options.ContactInfo);

            PdfPage page = document.Pages[0];
            XRect rect = options.Rectangle;
            double[] box = XGraphics.MediaBox(page);
            PdfDictionary appearance = new PdfDictionary { Stream = new byte[0] };
            appearance.Elements["/Type"] = new PdfName("/XObject");
            appearance.Elements["/Subtype"] = new PdfName("/Form");
            appearance.Elements["/BBox"] = Numbers(0, 0, rect.Width, rect.Height);
            // The appearance is drawn in the form's own space, from the origin and at the widget's
            // size, so only the /Rect below places it on the page.
            options.AppearanceHandler?.DrawAppearance(XGraphics.FromForm(document, appearance, rect.Height), new XRect(0, 0, rect.Width, rect.Height));
            PdfDictionary appearances = new PdfDictionary();
            appearances.Elements["/N"] = appearance;

            PdfArray fields = document.AcroForm.Elements.GetArray("/Fields");
            if (fields == null)
                document.AcroForm.Elements["/Fields"] = fields = new PdfArray();
            PdfDictionary field = new PdfDictionary { IsIndirect = true };
            field.Elements["/FT"] = new PdfName("/Sig");
            field.Elements["/T"] = new PdfString("Signature" + (fields.Elements.Count + 1));
            field.Elements["/V"] = signature;
            field.Elements["/Type"] = new PdfName("/Annot");
            field.Elements["/Subtype"] = new PdfName("/Widget");
            // Converts the top-down rectangle to PDF's bottom-up space, measuring x from box[0]
            // and y down from box[3]. With a box of [0 0 612 792] and X 20, Y 20, W 200, H 60,
            // this gives [20 712 220 772].
            field.Elements["/Rect"] = Numbers(box[0] + rect.X, box[3] - rect.Y - rect.Height, box[0] + rect.X + rect.Width, box[3] - rect.Y);
            // Annotation flag 4 is Print.
            field.Elements["/F"] = new PdfInteger(4);
            field.Elements["/P"] = page;
            field.Elements["/AP"] = appearances;
            fields.Elements.Add(field);
            // Sets both signature flags, SignaturesExist and AppendOnly.
            document.AcroForm.Elements["/SigFlags"] = new PdfInteger(3);

            PdfArray annotations = page.Elements.GetArray("/Annots");
            if (annotations == null)
                page.Elements["/Annots"] = annotations = new PdfArray();
            // The same dictionary serves as both the form field and its widget annotation, so it
            // goes into /Fields and into the page's /Annots.
            annotations.Elements.Add(field);
        }

        static PdfArray Numbers(params double[] values)
        {
            return new PdfArray(Array.ConvertAll(values, value => (PdfItem)new PdfReal(value)));
        }

        /// <summary>
        /// Fills in the byte range, which covers all but the /Contents string, then the signature.
        /// </summary>
        void Sign(byte[] file)
        {
            int start = contentsTracker.Start, end = contentsTracker.End;
            // The range covers everything except /Contents. For a 12000-byte file with /Contents
            // spanning [1000, 9002), the range is "[0 1000 9002 2998]".
            string range = string.Format(CultureInfo.InvariantCulture, "[0 {0} {1} {2}]", start, end, file.Length - end);
            Encoding.ASCII.GetBytes(range.PadRight(rangeTracker.End - rangeTracker.Start), 0, rangeTracker.End - rangeTracker.Start, file, rangeTracker.Start);

            byte[] signed = new byte[start + file.Length - end];
            Array.Copy(file, 0, signed, 0, start);
            Array.Copy(file, end, signed, start, file.Length - end);
            byte[] signature = ComputeSignature(signed);
            // There are end - start - 2 hex digits between the brackets. Digits not overwritten
            // keep the placeholder's zeros.
            if (signature.Length * 2 > end - start - 2)
                throw new InvalidOperationException("The signature is longer than the room kept for it.");
            byte[] hex = Encoding.ASCII.GetBytes(BitConverter.ToString(signature).Replace("-", ""));
            // Writes just past the opening bracket, at start + 1.
            Array.Copy(hex, 0, file, start + 1, hex.Length);
        }

        byte[] ComputeSignature(byte[] data)
        {
            // Detached: the encoded CMS holds no copy of the data, matching /adbe.pkcs7.detached.
            SignedCms cms = new SignedCms(new ContentInfo(data), true);
            CmsSigner signer = new CmsSigner(certificate)
            {
                IncludeOption = X509IncludeOption.EndCertOnly,
                DigestAlgorithm = new Oid("2.16.840.1.101.3.4.2.1"),
            };
            cms.ComputeSignature(signer);
            return cms.Encode();
        }
    }
}
