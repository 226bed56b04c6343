/*
 * Serializes a document graph into PDF bytes in memory. Objects get numbers in the order NumberOf
 * first meets them, beginning with those the trailer names. Writing an object's body calls
 * WriteItem for its values, which numbers further indirect objects and appends them to the list
 * being written, so the main loop runs until no new objects appear. The offset recorded before
 * each object fills the xref table, where entry n is object n.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace PdfSharp.Pdf.IO
{
    /// <summary>
    /// Writes a document: every object reachable from the trailer, numbered anew from 1, then a
    /// classic xref table and trailer.
    /// </summary>
    internal class PdfWriter
    {
        readonly MemoryStream stream = new MemoryStream();
        readonly Dictionary<PdfObject, int> numbers = new Dictionary<PdfObject, int>();
        /// <summary>
        /// Objects in number order, so object n sits at index n-1.
        /// </summary>
        readonly List<PdfObject> objects = new List<PdfObject>();

        public int Position
        {
            get { return (int)stream.Position; }
        }

        public void WriteRaw(string text)
        {
            WriteRaw(Encoding.GetEncoding(28591).GetBytes(text));
        }

        public void WriteRaw(byte[] bytes)
        {
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Writes a value: a reference for an indirect object (or any stream), the item itself
        /// otherwise.
        /// </summary>
        public void WriteItem(PdfItem item)
        {
            PdfObject obj = item as PdfObject;
            // Streams are always written by reference, even when they are not marked indirect,
            // because a PDF stream cannot appear inline.
            if (obj != null && (obj.IsIndirect || (obj as PdfDictionary)?.Stream != null))
                WriteRaw(NumberOf(obj) + " 0 R");
            else
                item.Write(this);
        }

        int NumberOf(PdfObject obj)
        {
            if (!numbers.TryGetValue(obj, out int number))
            {
                objects.Add(obj);
                numbers[obj] = number = objects.Count;
            }
            return number;
        }

        /// <summary>
        /// Writes the document whose trailer holds /Root, /Info and /ID and returns the file's bytes.
        /// </summary>
        public static byte[] Write(PdfDictionary trailer)
        {
            PdfWriter writer = new PdfWriter();
            writer.WriteRaw("%PDF-1.7\n%\u00E2\u00E3\u00CF\u00D3\n");
            PdfDictionary newTrailer = new PdfDictionary();
            foreach (string key in new[] { "/Root", "/Info", "/ID" })
                newTrailer.Elements[key] = trailer.Elements[key];

            // Only the indirect trailer values are numbered here; direct ones, such as an /ID
            // array, are written inline in the trailer.
            foreach (PdfItem item in newTrailer.Elements.Pairs.Select(pair => pair.Value))
            {
                if (item is PdfObject obj && obj.IsIndirect)
                    writer.NumberOf(obj);
            }
            List<int> offsets = new List<int>();
            // Count is read on every pass because writing an object can append new ones; a foreach
            // would throw on that change.
            for (int i = 0; i < writer.objects.Count; i++)
            {
                offsets.Add(writer.Position);
                writer.WriteRaw((i + 1) + " 0 obj\n");
                writer.objects[i].Write(writer);
                writer.WriteRaw("\nendobj\n");
            }
            int xref = writer.Position;
            // Entry 0 heads the free list. Each entry is 20 bytes: a ten-digit offset, a space, a
            // five-digit generation, a space, "n" and CR LF.
            StringBuilder table = new StringBuilder("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f\r\n");
            foreach (int offset in offsets)
                table.Append(offset.ToString("D10")).Append(" 00000 n\r\n");
            writer.WriteRaw(table.Append("trailer\n").ToString());
            // /Size counts entry 0 as well as the written objects.
            newTrailer.Elements["/Size"] = new PdfInteger(offsets.Count + 1);
            newTrailer.Write(writer);
            writer.WriteRaw("\nstartxref\n" + xref + "\n%%EOF\n");
            return writer.stream.ToArray();
        }
    }
}
