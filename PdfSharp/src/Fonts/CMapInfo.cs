using System;
using System.Collections.Generic;
using PdfSharp.Fonts.OpenType;

namespace PdfSharp.Fonts
{
    /// <summary>
    /// Collects the characters of texts and the glyph index that a font gives each of them.
    /// </summary>
    internal sealed class CMapInfo
    {
        readonly OpenTypeDescriptor descriptor;

        public CMapInfo(OpenTypeDescriptor descriptor)
        {
            this.descriptor = descriptor ?? throw new ArgumentNullException(nameof(descriptor));
        }

        /// <summary>
        /// Each added character and its glyph index, 0 when the font has no glyph for it. A
        /// surrogate char is looked up alone, so it always maps to 0.
        /// </summary>
        public Dictionary<char, int> CharacterToGlyphIndex { get; } = new Dictionary<char, int>();

        /// <summary>
        /// Adds every character of the text.
        /// </summary>
        public void AddChars(string text)
        {
            if (text == null)
                throw new ArgumentNullException(nameof(text));
            foreach (char c in text)
                if (!CharacterToGlyphIndex.ContainsKey(c))
                    CharacterToGlyphIndex.Add(c, descriptor.CharCodeToGlyphIndex(c));
        }
    }
}
