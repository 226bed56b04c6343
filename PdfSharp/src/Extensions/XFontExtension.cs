/*
 * Checks whether a font has a real glyph for every character of a text, by building a character
 * map from its OpenType descriptor.
 */
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Fonts.OpenType;

namespace PdfSharp.Extensions
{
    public static class XFontExtension
    {
        public static bool IsSupport(this XFont font, string text)
        {
            OpenTypeDescriptor fontDescriptor = FontDescriptorCache.GetOrCreateDescriptorFor(font) as OpenTypeDescriptor;
            if (fontDescriptor != null)
            {
                CMapInfo cmapInfo = new CMapInfo(fontDescriptor);
                cmapInfo.AddChars(text);

                // Glyph index 0 is the OpenType missing glyph, so any character mapped to 0 makes
                // the text unsupported.
                return !cmapInfo.CharacterToGlyphIndex.Values.Any(x => x == 0);
            }

            // Fonts without an OpenType descriptor count as unsupported.
            return false;
        }
    }
}
