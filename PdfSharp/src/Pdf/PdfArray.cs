/*
 * Holds a PDF array's items in order and writes them between brackets, separated by single spaces;
 * each item goes through WriteItem, so indirect members become references.
 */
using System.Collections.Generic;
using PdfSharp.Pdf.IO;

namespace PdfSharp.Pdf
{
    /// <summary>
    /// A PDF array.
    /// </summary>
    public class PdfArray : PdfObject
    {
        internal PdfArray(params PdfItem[] items)
        {
            Elements = new List<PdfItem>(items);
        }

        internal List<PdfItem> Elements { get; }

        internal override void WriteValue(PdfWriter writer)
        {
            writer.WriteRaw("[");
            for (int i = 0; i < Elements.Count; i++)
            {
                if (i > 0)
                    writer.WriteRaw(" ");
                writer.WriteItem(Elements[i]);
            }
            writer.WriteRaw("]");
        }
    }
}
