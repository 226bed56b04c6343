/*
 * Loads an entire PDF into memory and turns it into a linked object graph. ReadXrefChain follows
 * startxref and the /Prev chain, filling xref with the newest entry for each object number. Read
 * then sets up decryption from /Encrypt, loads every listed object through GetObject, and replaces
 * the references inside each object with the objects themselves. GetObject caches what it reads in
 * objects, so each number is parsed and decrypted at most once, and the parser reaches other
 * objects through the same method. Each object stream is unpacked once and kept in objectStreams.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.Security;

namespace PdfSharp.Pdf.IO
{
    /// <summary>
    /// How a document is opened; Modify allows it to be changed and saved.
    /// </summary>
    public enum PdfDocumentOpenMode
    {
        Modify,
    }

    /// <summary>
    /// Reads a whole PDF file into memory: classic xref tables and xref streams with their /Prev
    /// chains, objects in object streams, and files encrypted by the standard security handler.
    /// </summary>
    public sealed class PdfReader
    {
        readonly byte[] data;
        readonly Parser parser;
        /// <summary>
        /// Maps an object number to its byte offset (a boxed int), to a PdfCompressedObject for a
        /// member of an object stream, or to null for a free entry; a null still hides older
        /// entries for that number.
        /// </summary>
        readonly Dictionary<int, object> xref = new Dictionary<int, object>();
        readonly Dictionary<int, PdfItem> objects = new Dictionary<int, PdfItem>();
        /// <summary>
        /// For each object stream number, a parser over its decoded bytes and the absolute offset
        /// of each member within those bytes.
        /// </summary>
        readonly Dictionary<int, Tuple<Parser, int[]>> objectStreams = new Dictionary<int, Tuple<Parser, int[]>>();
        PdfStandardSecurityHandler security;
        /// <summary>
        /// Number of the encryption dictionary, which GetObject leaves undecrypted; it stays -1
        /// when /Encrypt is direct or absent.
        /// </summary>
        int encryptNumber = -1;

        PdfReader(byte[] data)
        {
            this.data = data;
            parser = new Parser(data, GetObject);
        }

        /// <summary>
        /// Opens a file; an encrypted one must open with an empty user password.
        /// </summary>
        public static PdfDocument Open(string path, PdfDocumentOpenMode openmode)
        {
            return new PdfReader(File.ReadAllBytes(path)).Read("");
        }

        /// <summary>
        /// Opens a file with its user or owner password; a wrong password throws.
        /// </summary>
        public static PdfDocument Open(string path, string password)
        {
            return new PdfReader(File.ReadAllBytes(path)).Read(password ?? "");
        }

        PdfDocument Read(string password)
        {
            PdfDictionary trailer = ReadXrefChain();
            // Unencrypted files keep these default settings.
            PdfSecuritySettings settings = new PdfSecuritySettings(true, PdfDocumentSecurityLevel.None);
            PdfItem encrypt = trailer.Elements["/Encrypt"];
            if (encrypt != null)
            {
                if (encrypt is PdfReference reference)
                {
                    // The encryption dictionary is read before security is set, so it is never
                    // decrypted.
                    encryptNumber = reference.ObjectNumber;
                    encrypt = GetObject(encryptNumber);
                }
                // The handler gets the first /ID string; a file without one gives it an empty
                // array.
                byte[] id = ((trailer.Elements.GetArray("/ID")?.Elements.FirstOrDefault()) as PdfString)?.Bytes ?? new byte[0];
                security = new PdfStandardSecurityHandler((PdfDictionary)encrypt, id, password);
                settings = new PdfSecuritySettings(security.HasOwnerPermissions, security.DocumentSecurityLevel);
                trailer.Elements["/Encrypt"] = null;
            }
            // Every listed object is read up front so the resolve pass below finds each reference
            // already loaded; free entries yield null and are not cached.
            foreach (int number in xref.Keys.ToList())
                GetObject(number);
            // References are replaced by the objects they name but not followed further, so a
            // cycle in the graph cannot recurse forever.
            foreach (PdfItem item in objects.Values.ToList())
                ResolveChildren(item);
            // The trailer is resolved last, so /Root and /Info are objects by the time PdfDocument
            // inspects them.
            ResolveChildren(trailer);
            return new PdfDocument(trailer, settings);
        }

        /// <summary>
        /// Reads the xref sections from startxref back through /Prev (and /XRefStm); the first
        /// entry found for a number wins. Returns the newest trailer.
        /// </summary>
        PdfDictionary ReadXrefChain()
        {
            // Only the last 1024 bytes are searched, and the last startxref in them is used.
            int tail = Math.Max(0, data.Length - 1024);
            int index = Encoding.GetEncoding(28591).GetString(data, tail, data.Length - tail).LastIndexOf("startxref", StringComparison.Ordinal);
            if (index < 0)
                throw new FormatException("The file has no startxref.");
            // Adding 9 skips the keyword's nine letters, leaving the parser at the offset that
            // follows.
            parser.Position = tail + index + 9;
            int offset = parser.ReadInteger();
            PdfDictionary trailer = null;
            HashSet<int> seen = new HashSet<int>();
            // A missing /Prev reads as 0 through GetInteger and ends the loop; an offset seen
            // before also ends it, so a looping /Prev chain cannot repeat.
            while (offset > 0 && seen.Add(offset))
            {
                PdfDictionary section = ReadXrefSection(offset);
                trailer = trailer ?? section;
                // /XRefStm entries are read before /Prev is followed, so they outrank older
                // sections.
                if (section.Elements.ContainsKey("/XRefStm"))
                    ReadXrefSection(section.Elements.GetInteger("/XRefStm"));
                offset = section.Elements.GetInteger("/Prev");
            }
            return trailer;
        }

        PdfDictionary ReadXrefSection(int offset)
        {
            parser.Position = offset;
            if (parser.ReadToken() == "xref")
            {
                string token;
                while ((token = parser.ReadToken()) != "trailer")
                {
                    // Each subsection header gives its first number and entry count; for example,
                    // "0 6" covers objects 0 to 5.
                    int start = int.Parse(token), count = parser.ReadInteger();
                    for (int i = 0; i < count; i++)
                    {
                        int entryOffset = parser.ReadInteger();
                        parser.ReadInteger();
                        // The generation is read and dropped, and free ("f") entries are stored as
                        // null.
                        AddEntry(start + i, parser.ReadToken() == "n" ? (object)entryOffset : null);
                    }
                }
                return (PdfDictionary)parser.ReadItem();
            }
            // Any other token means the offset holds an xref stream object.
            PdfDictionary stream = (PdfDictionary)parser.ReadIndirectObject(offset, out int _);
            byte[] data = stream.GetUnfilteredStream();
            int[] widths = stream.Elements.GetArray("/W").Elements.Select(w => (int)((PdfInteger)w).Value).ToArray();
            // /Index holds start/count pairs; without it, a single range covers 0 to /Size-1.
            List<int> ranges = stream.Elements.GetArray("/Index")?.Elements.Select(i => (int)((PdfInteger)i).Value).ToList()
                ?? new List<int> { 0, stream.Elements.GetInteger("/Size") };
            int position = 0;
            for (int r = 0; r < ranges.Count; r += 2)
            {
                for (int i = 0; i < ranges[r + 1]; i++)
                {
                    long[] fields = new long[3];
                    for (int f = 0; f < 3; f++)
                    {
                        // Fields are big-endian. For example, /W [1 2 1] with bytes 01 00 0F 00
                        // gives type 1, offset 15 and generation 0.
                        for (int b = 0; b < widths[f]; b++)
                            fields[f] = fields[f] << 8 | data[position++];
                    }
                    // A first field of width zero defaults the type to 1.
                    long type = widths[0] == 0 ? 1 : fields[0];
                    int number = ranges[r] + i;
                    // Type 1 gives a file offset, type 2 gives the containing stream and index,
                    // and any other type counts as free.
                    if (type == 1)
                        AddEntry(number, (int)fields[1]);
                    else if (type == 2)
                        AddEntry(number, new PdfCompressedObject(number, (int)fields[1], (int)fields[2]));
                    else
                        AddEntry(number, null);
                }
            }
            return stream;
        }

        void AddEntry(int number, object entry)
        {
            // Sections are read newest first, so the first entry kept for a number is the current
            // one.
            if (!xref.ContainsKey(number))
                xref[number] = entry;
        }

        /// <summary>
        /// Gives the object with a number, read and decrypted on first use; null when the file has
        /// no such object.
        /// </summary>
        PdfItem GetObject(int number)
        {
            if (objects.TryGetValue(number, out PdfItem item))
                return item;
            if (!xref.TryGetValue(number, out object entry) || entry == null)
                return null;
            if (entry is PdfCompressedObject compressed)
                item = ReadCompressedObject(compressed);
            else
            {
                item = parser.ReadIndirectObject((int)entry, out int generation);
                // Members of object streams skip this step because their container was already
                // decrypted when it was read as a regular object.
                if (security != null && number != encryptNumber)
                    security.DecryptObject(item, number, generation);
            }
            // Marking the object indirect makes the writer emit it as a numbered object and refer
            // to it by reference.
            if (item is PdfObject obj)
                obj.IsIndirect = true;
            objects[number] = item;
            return item;
        }

        PdfItem ReadCompressedObject(PdfCompressedObject compressed)
        {
            if (!objectStreams.TryGetValue(compressed.ContainingObjectId, out Tuple<Parser, int[]> stream))
            {
                // The container is fetched through GetObject, so it is decrypted and cached like
                // any other object.
                PdfDictionary container = (PdfDictionary)GetObject(compressed.ContainingObjectId);
                Parser streamParser = new Parser(container.GetUnfilteredStream(), GetObject);
                int[] offsets = new int[container.Elements.GetInteger("/N")];
                int first = container.Elements.GetInteger("/First");
                for (int i = 0; i < offsets.Length; i++)
                {
                    // The header holds /N pairs of object number and relative offset; the numbers
                    // are skipped because the xref index selects the member. For example, /First
                    // 20 with the header "7 0 8 35" gives offsets 20 and 55.
                    streamParser.ReadInteger();
                    offsets[i] = first + streamParser.ReadInteger();
                }
                objectStreams[compressed.ContainingObjectId] = stream = Tuple.Create(streamParser, offsets);
            }
            stream.Item1.Position = stream.Item2[compressed.IndexInContainer];
            return stream.Item1.ReadItem();
        }

        /// <summary>
        /// Replaces the references among an object's direct values by the objects they name; a
        /// reference to a missing object reads as null, which removes a dictionary entry.
        /// </summary>
        void ResolveChildren(PdfItem item)
        {
            if (item is PdfDictionary dict)
            {
                // Keys returns a copy, so entries can be replaced or removed inside the loop.
                foreach (string key in dict.Elements.Keys)
                {
                    PdfItem value = Resolve(dict.Elements[key]);
                    // Setting null removes the key, so a dangling reference drops its entry.
                    dict.Elements[key] = value is PdfNull ? null : value;
                }
            }
            else if (item is PdfArray array)
            {
                for (int i = 0; i < array.Elements.Count; i++)
                    array.Elements[i] = Resolve(array.Elements[i]);
            }
        }

        PdfItem Resolve(PdfItem item)
        {
            // A reference becomes the object itself without its children being resolved; Read
            // resolves every loaded object separately.
            if (item is PdfReference reference)
                return GetObject(reference.ObjectNumber) ?? PdfNull.Value;
            // Direct nested dictionaries and arrays are walked in place.
            ResolveChildren(item);
            return item;
        }
    }
}
