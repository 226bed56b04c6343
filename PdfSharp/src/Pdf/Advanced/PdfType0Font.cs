/*
 * Wraps one parsed TrueType font as a PDF Type0 font dictionary, with the whole font file embedded
 * compressed. The constructor builds the descendant CIDFontType2 and its font descriptor once. For
 * caches one instance per document and descriptor, so every AddText call on it adds to the same
 * set of characters. Each AddText records the new characters, rebuilds the /W widths array and the
 * ToUnicode stream from everything recorded so far, and returns the glyph indexes to write as
 * two-byte codes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PdfSharp.Fonts;
using PdfSharp.Fonts.OpenType;
using PdfSharp.Pdf.Filters;

namespace PdfSharp.Pdf.Advanced
{
    /// <summary>
    /// A TrueType font embedded whole as a composite font with Identity-H encoding: text is
    /// written as two-byte glyph indexes. Its widths and its ToUnicode map grow with the text
    /// drawn, so that text extraction gives the characters back.
    /// </summary>
    internal sealed class PdfType0Font : PdfDictionary
    {
        readonly OpenTypeDescriptor descriptor;
        readonly CMapInfo cmapInfo;
        readonly PdfDictionary cidFont;
        readonly PdfDictionary toUnicode = new PdfDictionary();

        PdfType0Font(OpenTypeDescriptor descriptor)
        {
            this.descriptor = descriptor;
            cmapInfo = new CMapInfo(descriptor);
            IsIndirect = true;
            // The family and subfamily are joined by a hyphen and spaces are removed, so "My Font"
            // and "Bold Italic" give /MyFont-BoldItalic.
            PdfName baseFont = new PdfName("/" + (descriptor.FamilyName + "-" + descriptor.SubfamilyName).Replace(" ", ""));
            // PDF font metrics are in thousandths of an em. With 2048 units per em the scale is
            // 0.48828125, so an ascender of 1854 becomes 905 and a descender of -434 becomes -211,
            // because the long casts below truncate toward zero.
            double scale = 1000.0 / descriptor.UnitsPerEm;
            PdfDictionary fontFile = new PdfDictionary { Stream = FlateFilter.Encode(descriptor.FontData) };
            fontFile.Elements["/Filter"] = new PdfName("/FlateDecode");
            // /Length1 holds the length of the font program before compression.
            fontFile.Elements["/Length1"] = new PdfInteger(descriptor.FontData.Length);
            PdfDictionary fontDescriptor = new PdfDictionary { IsIndirect = true };
            fontDescriptor.Elements["/Type"] = new PdfName("/FontDescriptor");
            fontDescriptor.Elements["/FontName"] = baseFont;
            // Flag 32 marks a nonsymbolic font, and 64 adds the italic flag from the macStyle bit.
            fontDescriptor.Elements["/Flags"] = new PdfInteger(descriptor.IsItalic ? 32 + 64 : 32);
            fontDescriptor.Elements["/FontBBox"] = new PdfArray(new[] { descriptor.XMin, descriptor.YMin, descriptor.XMax, descriptor.YMax }
                .Select(v => (PdfItem)new PdfInteger((long)(v * scale))).ToArray());
            fontDescriptor.Elements["/ItalicAngle"] = new PdfReal(descriptor.ItalicAngle);
            fontDescriptor.Elements["/Ascent"] = new PdfInteger((long)(descriptor.Ascender * scale));
            fontDescriptor.Elements["/Descent"] = new PdfInteger((long)(descriptor.Descender * scale));
            fontDescriptor.Elements["/CapHeight"] = new PdfInteger((long)(descriptor.CapHeight * scale));
            // These are fixed stem widths chosen only by the macStyle bold bit; nothing is
            // measured from the outlines.
            fontDescriptor.Elements["/StemV"] = new PdfInteger(descriptor.IsBold ? 120 : 80);
            fontDescriptor.Elements["/FontFile2"] = fontFile;

            PdfDictionary systemInfo = new PdfDictionary();
            systemInfo.Elements["/Registry"] = new PdfString("Adobe");
            systemInfo.Elements["/Ordering"] = new PdfString("Identity");
            systemInfo.Elements["/Supplement"] = new PdfInteger(0);
            cidFont = new PdfDictionary { IsIndirect = true };
            cidFont.Elements["/Type"] = new PdfName("/Font");
            cidFont.Elements["/Subtype"] = new PdfName("/CIDFontType2");
            cidFont.Elements["/BaseFont"] = baseFont;
            cidFont.Elements["/CIDSystemInfo"] = systemInfo;
            cidFont.Elements["/FontDescriptor"] = fontDescriptor;
            // With Identity-H encoding and an Identity map, each two-byte code in a content stream
            // is the glyph index itself.
            cidFont.Elements["/CIDToGIDMap"] = new PdfName("/Identity");

            Elements["/Type"] = new PdfName("/Font");
            Elements["/Subtype"] = new PdfName("/Type0");
            Elements["/BaseFont"] = baseFont;
            Elements["/Encoding"] = new PdfName("/Identity-H");
            Elements["/DescendantFonts"] = new PdfArray(cidFont);
            // The ToUnicode dictionary has no stream content until the first AddText call fills
            // it.
            Elements["/ToUnicode"] = toUnicode;
        }

        /// <summary>
        /// Gives the document's font for descriptor, made on first use.
        /// </summary>
        public static PdfType0Font For(PdfDocument document, OpenTypeDescriptor descriptor)
        {
            // There is one font object per descriptor per document, so repeated calls share the
            // same widths and mappings.
            if (!document.Fonts.TryGetValue(descriptor, out PdfType0Font font))
                document.Fonts[descriptor] = font = new PdfType0Font(descriptor);
            return font;
        }

        /// <summary>
        /// Records the characters of text and gives the glyph index of each.
        /// </summary>
        public IEnumerable<int> AddText(string text)
        {
            cmapInfo.AddChars(text);
            // Inverts the character-to-glyph map into glyph-to-character pairs sorted by glyph.
            // When several characters share a glyph only one is kept, since each bfchar entry maps
            // a code to a single destination. For example, 'A'→36 and 'a'→68 give (36,'A') and
            // (68,'a').
            List<KeyValuePair<int, char>> glyphs = cmapInfo.CharacterToGlyphIndex
                .Select(pair => new KeyValuePair<int, char>(pair.Value, pair.Key))
                .GroupBy(pair => pair.Key).Select(group => group.First()).OrderBy(pair => pair.Key).ToList();

            PdfArray widths = new PdfArray();
            foreach (KeyValuePair<int, char> glyph in glyphs)
            {
                widths.Elements.Add(new PdfInteger(glyph.Key));
                // Each entry is "glyph [width]", with the width scaled by integer division: 1229
                // units at 2048 per em give 1229000/2048 = 600.
                widths.Elements.Add(new PdfArray(new PdfInteger(descriptor.GlyphIndexToWidth(glyph.Key) * 1000L / descriptor.UnitsPerEm)));
            }
            // The whole array is replaced on each call, so it covers every glyph recorded so far.
            cidFont.Elements["/W"] = widths;

            StringBuilder cmap = new StringBuilder("/CIDInit /ProcSet findresource begin\n12 dict begin\nbegincmap\n"
                + "/CIDSystemInfo << /Registry (Adobe) /Ordering (UCS) /Supplement 0 >> def\n/CMapName /Adobe-Identity-UCS def\n"
                + "/CMapType 2 def\n1 begincodespacerange\n<0000> <FFFF>\nendcodespacerange\n");
            // A bfchar section holds at most 100 mappings, so 250 glyphs give sections of 100, 100
            // and 50.
            for (int start = 0; start < glyphs.Count; start += 100)
            {
                List<KeyValuePair<int, char>> block = glyphs.Skip(start).Take(100).ToList();
                cmap.Append(block.Count).Append(" beginbfchar\n");
                foreach (KeyValuePair<int, char> glyph in block)
                    cmap.AppendFormat("<{0:X4}> <{1:X4}>\n", glyph.Key, (int)glyph.Value);
                cmap.Append("endbfchar\n");
            }
            cmap.Append("endcmap\nCMapName currentdict /CMap defineresource pop\nend\nend\n");
            // The stream is rewritten in full, uncompressed, on each call.
            toUnicode.Stream = Encoding.ASCII.GetBytes(cmap.ToString());
            // Returns one glyph index per UTF-16 character of text, in order. ToList runs the
            // lookup now rather than lazily.
            return text.Select(c => cmapInfo.CharacterToGlyphIndex[c]).ToList();
        }
    }
}
