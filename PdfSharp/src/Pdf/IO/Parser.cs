/*
 * Reads PDF syntax from a byte array using one cursor, Position, which each read advances past
 * what it consumed. ReadItem dispatches on the first byte and recurses for arrays and
 * dictionaries, leaving "n g R" as PdfReference placeholders for the caller to resolve.
 * ReadIndirectObject seeks to an offset, reads the "n g obj" header and its value, and copies a
 * following stream's bytes. When /Length is itself a reference, it asks the getObject callback for
 * the length. Dictionaries whose /Type is /Page or /Catalog come back already wrapped.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace PdfSharp.Pdf.IO
{
    /// <summary>
    /// A reference "n g R" as read; the reader replaces each one with the object it names.
    /// </summary>
    internal sealed class PdfReference : PdfItem
    {
        public PdfReference(int objectNumber)
        {
            ObjectNumber = objectNumber;
        }

        public int ObjectNumber { get; }

        /// <summary>
        /// A reference that reaches the writer was never resolved, so writing fails rather than
        /// emit a placeholder.
        /// </summary>
        internal override void WriteValue(PdfWriter writer)
        {
            throw new InvalidOperationException("An unresolved reference cannot be written.");
        }
    }

    /// <summary>
    /// Reads PDF tokens and values from a byte array.
    /// </summary>
    internal class Parser
    {
        /// <summary>
        /// Code page 28591 maps each byte to the character of the same value, so tokens and names
        /// keep their bytes exactly.
        /// </summary>
        static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        readonly byte[] data;
        readonly Func<int, PdfItem> getObject;

        /// <param name="getObject">Gives the object with a number, for a stream's indirect /Length.</param>
        public Parser(byte[] data, Func<int, PdfItem> getObject)
        {
            this.data = data;
            this.getObject = getObject;
        }

        /// <summary>
        /// Callers set this to seek, and every read starts here.
        /// </summary>
        public int Position { get; set; }

        static bool IsWhite(int b)
        {
            // These are the six PDF white-space bytes: NUL, tab, line feed, form feed, carriage
            // return and space.
            return b == 0 || b == 9 || b == 10 || b == 12 || b == 13 || b == 32;
        }

        static bool IsDelimiter(int b)
        {
            return "()<>[]{}/%".IndexOf((char)b) >= 0;
        }

        void SkipWhite()
        {
            while (Position < data.Length)
            {
                // A comment runs to the end of the line; the next pass then skips the line end as
                // white space.
                if (data[Position] == '%')
                {
                    while (Position < data.Length && data[Position] != '\n' && data[Position] != '\r')
                        Position++;
                }
                else if (IsWhite(data[Position]))
                    Position++;
                else
                    break;
            }
        }

        /// <summary>
        /// Reads a run of regular characters: a keyword or a number.
        /// </summary>
        public string ReadToken()
        {
            SkipWhite();
            int start = Position;
            while (Position < data.Length && !IsWhite(data[Position]) && !IsDelimiter(data[Position]))
                Position++;
            // An empty token means the cursor sits at a delimiter or at the end, which cannot be
            // read as a keyword or number.
            if (Position == start)
                throw new FormatException("Unexpected end of data or delimiter at offset " + start + ".");
            return Latin1.GetString(data, start, Position - start);
        }

        public int ReadInteger()
        {
            return int.Parse(ReadToken(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads one value; a dictionary whose /Type is /Page or /Catalog comes back as a PdfPage or
        /// PdfCatalog.
        /// </summary>
        public PdfItem ReadItem()
        {
            SkipWhite();
            if (Position >= data.Length)
                throw new FormatException("Unexpected end of data.");
            switch ((char)data[Position])
            {
                case '/':
                    return new PdfName(ReadName());
                case '(':
                    return new PdfString(ReadLiteral(), false);
                case '[':
                    Position++;
                    PdfArray array = new PdfArray();
                    // Items are read until the closing bracket; at the end of the data
                    // SkipWhiteAndPeek throws instead of looping forever.
                    while (SkipWhiteAndPeek() != ']')
                        array.Elements.Add(ReadItem());
                    Position++;
                    return array;
                case '<':
                    // "<<" opens a dictionary, and a single "<" opens a hex string.
                    if (Position + 1 < data.Length && data[Position + 1] == '<')
                        return ReadDictionary();
                    return new PdfString(ReadHex(), true);
            }
            string token = ReadToken();
            switch (token)
            {
                case "true":
                    return new PdfBoolean(true);
                case "false":
                    return new PdfBoolean(false);
                case "null":
                    return PdfNull.Value;
            }
            // Integers are tried before reals, so "12" becomes an integer and "12.5" a real.
            if (long.TryParse(token, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long integer))
            {
                // "n g R" is a reference; anything else leaves the number alone.
                int mark = Position;
                // Looks two tokens ahead: "5 0 R" becomes a reference to object 5, and its
                // generation is checked but not kept. In "[1 2 3]" the keyword read is "3", so the
                // cursor returns to mark and 2 is read next. In "[1]" the lookahead stops at the
                // bracket.
                string generation = NextTokenOrNull(), keyword = NextTokenOrNull();
                if (generation != null && keyword == "R" && int.TryParse(generation, out int _))
                    return new PdfReference((int)integer);
                Position = mark;
                return new PdfInteger(integer);
            }
            // Accepts forms such as ".5" and "-3.25".
            if (double.TryParse(token, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out double real))
                return new PdfReal(real);
            throw new FormatException("Unexpected token '" + token + "' at offset " + Position + ".");
        }

        /// <summary>
        /// Returns null instead of throwing at the end or at a delimiter, so the reference
        /// lookahead can run safely before "/Name", "]" or "&gt;&gt;".
        /// </summary>
        string NextTokenOrNull()
        {
            SkipWhite();
            if (Position >= data.Length || IsDelimiter(data[Position]))
                return null;
            return ReadToken();
        }

        int SkipWhiteAndPeek()
        {
            SkipWhite();
            if (Position >= data.Length)
                throw new FormatException("Unexpected end of data.");
            return data[Position];
        }

        PdfDictionary ReadDictionary()
        {
            // Steps over "<<". The loop stops at the first '>' of ">>", and the step after the
            // loop moves past both bytes.
            Position += 2;
            PdfDictionary dict = new PdfDictionary();
            while (SkipWhiteAndPeek() != '>')
            {
                // Only a name may start a key; anything else is reported rather than skipped.
                if (data[Position] != '/')
                    throw new FormatException("A dictionary key must be a name, at offset " + Position + ".");
                string key = ReadName();
                dict.Elements[key] = ReadItem();
            }
            Position += 2;
            string type = dict.Elements.GetName("/Type");
            // Wrapping happens only after every entry is read, so /Type can be checked wherever it
            // appears. Its value is compared with the slash included.
            return type == "/Page" ? new PdfPage(dict) : type == "/Catalog" ? new Advanced.PdfCatalog(dict) : dict;
        }

        string ReadName()
        {
            // The slash is skipped in the data but written back, so names are stored as "/Type".
            Position++;
            MemoryStream name = new MemoryStream();
            name.WriteByte((byte)'/');
            while (Position < data.Length && !IsWhite(data[Position]) && !IsDelimiter(data[Position]))
            {
                // "#xx" gives one byte from two hex digits, so "/A#20B" becomes "/A B".
                if (data[Position] == '#' && Position + 2 < data.Length)
                {
                    name.WriteByte(byte.Parse(Latin1.GetString(data, Position + 1, 2), NumberStyles.HexNumber));
                    Position += 3;
                }
                else
                    name.WriteByte(data[Position++]);
            }
            return Latin1.GetString(name.ToArray());
        }

        byte[] ReadLiteral()
        {
            MemoryStream bytes = new MemoryStream();
            // Counts unescaped parentheses so that balanced pairs stay in the text: "(a(b)c)"
            // gives a(b)c. Each ')' lowers the depth, and only one found at depth 0 ends the
            // string.
            int depth = 0;
            Position++;
            while (true)
            {
                if (Position >= data.Length)
                    throw new FormatException("Unterminated string.");
                byte b = data[Position++];
                if (b == '(')
                    depth++;
                else if (b == ')' && depth-- == 0)
                    return bytes.ToArray();
                else if (b == '\r')
                {
                    // An end of line inside a string reads as a single line feed.
                    if (Position < data.Length && data[Position] == '\n')
                        Position++;
                    // Both CR LF and a lone CR become one line feed.
                    b = (byte)'\n';
                }
                else if (b == '\\')
                {
                    b = data[Position++];
                    // \n, \r, \t, \b and \f map to control characters; any other escaped byte,
                    // such as \( or \\, stands for itself.
                    int escape = "nrtbf".IndexOf((char)b);
                    if (escape >= 0)
                        b = (byte)"\n\r\t\b\f"[escape];
                    else if (b >= '0' && b <= '7')
                    {
                        // Reads up to three octal digits: "\101" gives 65 ('A'), and "\0053" gives
                        // byte 5 followed by '3'. The byte cast keeps only the low eight bits.
                        int value = b - '0';
                        for (int i = 0; i < 2 && data[Position] >= '0' && data[Position] <= '7'; i++)
                            value = value * 8 + data[Position++] - '0';
                        b = (byte)value;
                    }
                    else if (b == '\r' || b == '\n')
                    {
                        // A backslash at the end of a line continues the string on the next line.
                        if (b == '\r' && data[Position] == '\n')
                            Position++;
                        // Skips the write, so the escaped line break vanishes from the string.
                        continue;
                    }
                }
                bytes.WriteByte(b);
            }
        }

        byte[] ReadHex()
        {
            StringBuilder digits = new StringBuilder();
            Position++;
            // White space between the digits is ignored.
            while (data[Position] != '>')
            {
                if (!IsWhite(data[Position]))
                    digits.Append((char)data[Position]);
                Position++;
            }
            Position++;
            // An odd digit count is padded with 0, so <901FA> gives the bytes 90 1F A0.
            if (digits.Length % 2 == 1)
                digits.Append('0');
            byte[] bytes = new byte[digits.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = byte.Parse(digits.ToString(i * 2, 2), NumberStyles.HexNumber);
            return bytes;
        }

        /// <summary>
        /// Reads "n g obj" and its value at offset; a dictionary followed by "stream" gets its bytes.
        /// </summary>
        public PdfItem ReadIndirectObject(int offset, out int generation)
        {
            Position = offset;
            // The object number is read and dropped; only the generation goes back to the caller.
            ReadInteger();
            generation = ReadInteger();
            if (ReadToken() != "obj")
                throw new FormatException("No object at offset " + offset + ".");
            PdfItem item = ReadItem();
            // Marks the end of the value so the cursor can be put back when no stream follows.
            int mark = Position;
            if (item is PdfDictionary dict && NextTokenOrNull() == "stream")
            {
                // The "stream" keyword ends with CR LF or LF, which is skipped before the data
                // starts.
                if (data[Position] == '\r')
                    Position++;
                if (data[Position] == '\n')
                    Position++;
                int start = Position;
                PdfItem length = dict.Elements["/Length"];
                if (length is PdfReference reference)
                    length = getObject(reference.ObjectNumber);
                int count = (int)((PdfInteger)length).Value;
                dict.Stream = new byte[count];
                // The bytes are copied as stored, with their filters still applied.
                Array.Copy(data, start, dict.Stream, 0, count);
            }
            else
                Position = mark;
            return item;
        }
    }
}
