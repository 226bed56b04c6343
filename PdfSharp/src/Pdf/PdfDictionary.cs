using System.Collections.Generic;
using PdfSharp.Pdf.Filters;
using PdfSharp.Pdf.IO;

namespace PdfSharp.Pdf
{
    /// <summary>
    /// A PDF dictionary, and with Stream set a PDF stream. Keys keep their leading slash.
    /// </summary>
    public class PdfDictionary : PdfObject
    {
        public PdfDictionary()
        {
            Elements = new DictionaryElements();
        }

        /// <summary>
        /// Makes a typed view of dict that shares its entries and stream.
        /// </summary>
        internal PdfDictionary(PdfDictionary dict)
        {
            Elements = dict.Elements;
            Stream = dict.Stream;
            IsIndirect = dict.IsIndirect;
        }

        public DictionaryElements Elements { get; }

        /// <summary>
        /// The stream's bytes as they stand in the file (still filtered), or null for a plain
        /// dictionary.
        /// </summary>
        internal byte[] Stream { get; set; }

        /// <summary>
        /// The stream's bytes with /FlateDecode undone.
        /// </summary>
        internal byte[] GetUnfilteredStream()
        {
            PdfItem filter = Elements["/Filter"];
            if (filter is PdfArray array && array.Elements.Count == 1)
                filter = array.Elements[0];
            if (filter == null)
                return Stream;
            if ((filter as PdfName)?.Value != "/FlateDecode")
                throw new System.NotSupportedException("Filter " + filter + " is not supported.");
            PdfItem parms = Elements["/DecodeParms"];
            if (parms is PdfArray parmsArray)
                parms = parmsArray.Elements.Count > 0 ? parmsArray.Elements[0] : null;
            return FlateFilter.Decode(Stream, parms as PdfDictionary);
        }

        internal override void WriteValue(PdfWriter writer)
        {
            if (Stream != null)
                Elements["/Length"] = new PdfInteger(Stream.Length);
            writer.WriteRaw("<<");
            foreach (KeyValuePair<string, PdfItem> pair in Elements.Pairs)
            {
                writer.WriteRaw(PdfName.Escape(pair.Key) + " ");
                writer.WriteItem(pair.Value);
                writer.WriteRaw("\n");
            }
            writer.WriteRaw(">>");
            if (Stream != null)
            {
                writer.WriteRaw("\nstream\n");
                writer.WriteRaw(Stream);
                writer.WriteRaw("\nendstream");
            }
        }

        /// <summary>
        /// The entries of a dictionary.
        /// </summary>
        public class DictionaryElements
        {
            readonly Dictionary<string, PdfItem> elements = new Dictionary<string, PdfItem>();

            /// <summary>
            /// Gets the value of key, or null when it is absent; setting null removes the key.
            /// </summary>
            public PdfItem this[string key]
            {
                get
                {
                    elements.TryGetValue(key, out PdfItem item);
                    return item;
                }
                set
                {
                    if (value == null)
                        elements.Remove(key);
                    else
                        elements[key] = value;
                }
            }

            public bool ContainsKey(string key)
            {
                return elements.ContainsKey(key);
            }

            /// <summary>
            /// Gets the dictionary at key, following an indirect reference; null when the key is
            /// absent or holds no dictionary.
            /// </summary>
            public PdfDictionary GetDictionary(string key)
            {
                return this[key] as PdfDictionary;
            }

            internal PdfArray GetArray(string key)
            {
                return this[key] as PdfArray;
            }

            internal int GetInteger(string key)
            {
                PdfItem item = this[key];
                return item is PdfInteger integer ? (int)integer.Value : item is PdfReal real ? (int)real.Value : 0;
            }

            internal string GetName(string key)
            {
                return (this[key] as PdfName)?.Value;
            }

            internal IEnumerable<KeyValuePair<string, PdfItem>> Pairs
            {
                get { return elements; }
            }

            internal List<string> Keys
            {
                get { return new List<string>(elements.Keys); }
            }
        }
    }
}
