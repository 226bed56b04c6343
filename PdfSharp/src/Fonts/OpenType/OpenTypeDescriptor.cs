using System;
using System.IO;
using System.Text;

namespace PdfSharp.Fonts.OpenType
{
    /// <summary>
    /// The metrics, names and character map of a TrueType font file (one with glyf outlines), read
    /// from its head, hhea, maxp, hmtx, cmap, name, OS/2 and post tables. All values are in font
    /// units unless said otherwise. The character map and the widths are looked up in the file data
    /// on demand.
    /// </summary>
    internal sealed class OpenTypeDescriptor
    {
        // The characters 0x80 to 0xFF of the Mac Roman encoding.
        const string MacRomanHigh =
            "\u00C4\u00C5\u00C7\u00C9\u00D1\u00D6\u00DC\u00E1\u00E0\u00E2\u00E4\u00E3\u00E5\u00E7\u00E9\u00E8" +
            "\u00EA\u00EB\u00ED\u00EC\u00EE\u00EF\u00F1\u00F3\u00F2\u00F4\u00F6\u00F5\u00FA\u00F9\u00FB\u00FC" +
            "\u2020\u00B0\u00A2\u00A3\u00A7\u2022\u00B6\u00DF\u00AE\u00A9\u2122\u00B4\u00A8\u2260\u00C6\u00D8" +
            "\u221E\u00B1\u2264\u2265\u00A5\u00B5\u2202\u2211\u220F\u03C0\u222B\u00AA\u00BA\u03A9\u00E6\u00F8" +
            "\u00BF\u00A1\u00AC\u221A\u0192\u2248\u2206\u00AB\u00BB\u2026\u00A0\u00C0\u00C3\u00D5\u0152\u0153" +
            "\u2013\u2014\u201C\u201D\u2018\u2019\u00F7\u25CA\u00FF\u0178\u2044\u20AC\u2039\u203A\uFB01\uFB02" +
            "\u2021\u00B7\u201A\u201E\u2030\u00C2\u00CA\u00C1\u00CB\u00C8\u00CD\u00CE\u00CF\u00CC\u00D3\u00D4" +
            "\uF8FF\u00D2\u00DA\u00DB\u00D9\u0131\u02C6\u02DC\u00AF\u02D8\u02D9\u02DA\u00B8\u02DD\u02DB\u02C7";

        // Offset of the hmtx table, the count of its full metrics, and the chosen cmap subtable
        // (offset -1 when the font has no usable one).
        readonly int hmtxOffset;
        readonly int numberOfHMetrics;
        readonly int cmapOffset = -1;
        readonly int cmapFormat;

        /// <summary>
        /// Parses a TrueType font file. Throws InvalidDataException when the data is no TrueType
        /// font or lacks a required table.
        /// </summary>
        public OpenTypeDescriptor(byte[] fontData)
        {
            FontData = fontData ?? throw new ArgumentNullException(nameof(fontData));
            if (fontData.Length < 12)
                throw new InvalidDataException("The data is too short for a font file.");
            uint version = U32(0);
            if (version != 0x00010000 && version != 0x74727565) // 1.0 or 'true'
                throw new InvalidDataException("The data is no TrueType font file.");

            int head = FindTable("head", 54, true);
            int hhea = FindTable("hhea", 36, true);
            int maxp = FindTable("maxp", 6, true);
            int cmap = FindTable("cmap", 4, true);
            int name = FindTable("name", 6, true);
            FindTable("glyf", 0, true);
            int os2 = FindTable("OS/2", 6, false);
            int post = FindTable("post", 8, false);

            UnitsPerEm = U16(head + 18);
            if (UnitsPerEm == 0)
                throw new InvalidDataException("The font has no units per em.");
            XMin = S16(head + 36);
            YMin = S16(head + 38);
            XMax = S16(head + 40);
            YMax = S16(head + 42);
            int macStyle = U16(head + 44);
            IsBold = (macStyle & 1) != 0;
            IsItalic = (macStyle & 2) != 0;

            Ascender = S16(hhea + 4);
            Descender = S16(hhea + 6);
            LineGap = S16(hhea + 8);
            numberOfHMetrics = U16(hhea + 34);
            GlyphCount = U16(maxp + 4);
            if (numberOfHMetrics == 0 || GlyphCount == 0)
                throw new InvalidDataException("The font has no glyphs or no horizontal metrics.");
            hmtxOffset = FindTable("hmtx", numberOfHMetrics * 4, true);

            WeightClass = 400;
            CapHeight = Ascender;
            if (os2 >= 0)
            {
                WeightClass = U16(os2 + 4);
                if (U16(os2) >= 2 && TableFits(os2, 90))
                    CapHeight = S16(os2 + 88);
            }
            if (post >= 0)
                ItalicAngle = (int)U32(post + 4) / 65536.0;

            // Subtables by preference: Windows UCS-4 format 12, Windows BMP format 4, Unicode 12, Unicode 4.
            int best = 0;
            int count = U16(cmap + 2);
            for (int i = 0; i < count; i++)
            {
                int record = cmap + 4 + i * 8;
                int platform = U16(record), encoding = U16(record + 2);
                int offset = cmap + (int)U32(record + 4);
                if (offset < 0 || offset + 4 > fontData.Length)
                    continue;
                int format = U16(offset);
                // Skip a subtable whose header or arrays run past the end of the data.
                if (format == 12 && (offset + 16 > fontData.Length || offset + 16 + 12L * U32(offset + 12) > fontData.Length))
                    continue;
                if (format == 4 && (offset + 14 > fontData.Length || offset + 16 + 4L * U16(offset + 6) > fontData.Length))
                    continue;
                int rank = 0;
                if (platform == 3 && encoding == 10 && format == 12)
                    rank = 4;
                else if (platform == 3 && encoding == 1 && format == 4)
                    rank = 3;
                else if (platform == 0 && format == 12)
                    rank = 2;
                else if (platform == 0 && format == 4)
                    rank = 1;
                if (rank > best)
                {
                    best = rank;
                    cmapOffset = offset;
                    cmapFormat = format;
                }
            }

            FamilyName = ReadName(name, 1);
            SubfamilyName = ReadName(name, 2);
        }

        /// <summary>
        /// The whole font file.
        /// </summary>
        public byte[] FontData { get; }

        /// <summary>
        /// The family name (name ID 1), or an empty string when the font has none.
        /// </summary>
        public string FamilyName { get; }

        /// <summary>
        /// The subfamily name (name ID 2), such as Regular or Bold, or an empty string.
        /// </summary>
        public string SubfamilyName { get; }

        /// <summary>
        /// Bit 0 of the head table's macStyle.
        /// </summary>
        public bool IsBold { get; }

        /// <summary>
        /// Bit 1 of the head table's macStyle.
        /// </summary>
        public bool IsItalic { get; }

        public int UnitsPerEm { get; }

        /// <summary>
        /// The hhea ascender.
        /// </summary>
        public int Ascender { get; }

        /// <summary>
        /// The hhea descender as stored: negative below the baseline.
        /// </summary>
        public int Descender { get; }

        /// <summary>
        /// The hhea line gap.
        /// </summary>
        public int LineGap { get; }

        /// <summary>
        /// The OS/2 sCapHeight from table version 2 on, else the ascender.
        /// </summary>
        public int CapHeight { get; }

        /// <summary>
        /// The post table's italic angle in degrees, negative for a slant to the right.
        /// </summary>
        public double ItalicAngle { get; }

        public int XMin { get; }

        public int YMin { get; }

        public int XMax { get; }

        public int YMax { get; }

        /// <summary>
        /// The OS/2 usWeightClass (400 regular, 700 bold), 400 without an OS/2 table.
        /// </summary>
        public int WeightClass { get; }

        /// <summary>
        /// The number of glyphs (maxp numGlyphs).
        /// </summary>
        public int GlyphCount { get; }

        /// <summary>
        /// Returns the glyph index of a Unicode code point, or 0 when the font has no glyph for it.
        /// </summary>
        public int CharCodeToGlyphIndex(int codePoint)
        {
            if (cmapOffset < 0 || codePoint < 0)
                return 0;
            int glyph = 0;
            if (cmapFormat == 12)
            {
                int groups = (int)U32(cmapOffset + 12);
                int low = 0, high = groups - 1;
                while (low <= high)
                {
                    int middle = (low + high) / 2;
                    int group = cmapOffset + 16 + middle * 12;
                    if (codePoint < U32(group))
                        high = middle - 1;
                    else if (codePoint > U32(group + 4))
                        low = middle + 1;
                    else
                    {
                        glyph = (int)(U32(group + 8) + (uint)(codePoint - U32(group)));
                        break;
                    }
                }
            }
            else if (codePoint <= 0xFFFF)
            {
                // Format 4: endCode[], a reserved word, startCode[], idDelta[], idRangeOffset[].
                int segCount = U16(cmapOffset + 6) / 2;
                int endCodes = cmapOffset + 14;
                if (segCount == 0)
                    return 0;
                int low = 0, high = segCount - 1;
                while (low < high)
                {
                    int middle = (low + high) / 2;
                    if (U16(endCodes + middle * 2) < codePoint)
                        low = middle + 1;
                    else
                        high = middle;
                }
                int startCode = U16(endCodes + segCount * 2 + 2 + low * 2);
                if (U16(endCodes + low * 2) >= codePoint && startCode <= codePoint)
                {
                    int idDelta = S16(endCodes + segCount * 4 + 2 + low * 2);
                    int rangeOffsetAt = endCodes + segCount * 6 + 2 + low * 2;
                    int idRangeOffset = U16(rangeOffsetAt);
                    if (idRangeOffset == 0)
                        glyph = (codePoint + idDelta) & 0xFFFF;
                    else
                    {
                        int at = rangeOffsetAt + idRangeOffset + (codePoint - startCode) * 2;
                        glyph = at + 2 <= FontData.Length ? U16(at) : 0;
                        if (glyph != 0)
                            glyph = (glyph + idDelta) & 0xFFFF;
                    }
                }
            }
            return glyph > 0 && glyph < GlyphCount ? glyph : 0;
        }

        /// <summary>
        /// Returns the advance width of a glyph in font units.
        /// </summary>
        public int GlyphIndexToWidth(int glyphIndex)
        {
            if (glyphIndex < 0 || glyphIndex >= GlyphCount)
                throw new ArgumentOutOfRangeException(nameof(glyphIndex), glyphIndex, "The font has no such glyph.");
            // Glyphs past the last full metric have the width of that last metric.
            return U16(hmtxOffset + Math.Min(glyphIndex, numberOfHMetrics - 1) * 4);
        }

        /// <summary>
        /// Returns the offset of a table, or -1 when it is absent and optional. The table must be at
        /// least minLength bytes and lie within the data.
        /// </summary>
        int FindTable(string tag, int minLength, bool required)
        {
            int numTables = U16(4);
            for (int i = 0; i < numTables; i++)
            {
                int record = 12 + i * 16;
                if (FontData[record] != tag[0] || FontData[record + 1] != tag[1] || FontData[record + 2] != tag[2] || FontData[record + 3] != tag[3])
                    continue;
                long offset = U32(record + 8), length = U32(record + 12);
                if (length < minLength || offset + length > FontData.Length)
                    throw new InvalidDataException($"The font's {tag} table is too short or lies outside the file.");
                return (int)offset;
            }
            if (required)
                throw new InvalidDataException($"The font has no {tag} table.");
            return -1;
        }

        bool TableFits(int offset, int length)
        {
            return offset + length <= FontData.Length;
        }

        /// <summary>
        /// Returns a name from the name table: the Windows US English one (UTF-16BE), else the Mac
        /// Roman one, else any Unicode one; an empty string when there is none.
        /// </summary>
        string ReadName(int table, int nameId)
        {
            int count = U16(table + 2);
            int strings = table + U16(table + 4);
            int bestRank = 0, bestAt = 0, bestLength = 0;
            for (int i = 0; i < count; i++)
            {
                int record = table + 6 + i * 12;
                if (U16(record + 6) != nameId)
                    continue;
                int platform = U16(record), encoding = U16(record + 2), language = U16(record + 4);
                int rank = 0;
                if (platform == 3 && language == 0x409)
                    rank = 4;
                else if (platform == 1 && encoding == 0 && language == 0)
                    rank = 3;
                else if (platform == 3 || platform == 0)
                    rank = 2;
                int at = strings + U16(record + 10), length = U16(record + 8);
                if (rank > bestRank && at + length <= FontData.Length)
                {
                    bestRank = rank;
                    bestAt = at;
                    bestLength = length;
                }
            }
            if (bestRank == 0)
                return string.Empty;
            if (bestRank != 3)
                return Encoding.BigEndianUnicode.GetString(FontData, bestAt, bestLength & ~1);
            StringBuilder text = new StringBuilder(bestLength);
            for (int i = 0; i < bestLength; i++)
            {
                byte b = FontData[bestAt + i];
                text.Append(b < 0x80 ? (char)b : MacRomanHigh[b - 0x80]);
            }
            return text.ToString();
        }

        int U16(int offset)
        {
            return (FontData[offset] << 8) | FontData[offset + 1];
        }

        int S16(int offset)
        {
            return (short)U16(offset);
        }

        uint U32(int offset)
        {
            return ((uint)FontData[offset] << 24) | ((uint)FontData[offset + 1] << 16) | ((uint)FontData[offset + 2] << 8) | FontData[offset + 3];
        }
    }
}
