using System;
using PdfSharp.Fonts;
using PdfSharp.Fonts.OpenType;

namespace PdfSharp.Drawing
{
  /// <summary>
  /// A font of a family, size and style. The family is looked up among the machine's TrueType
  /// fonts when the font is made; one that is not installed is replaced by DejaVu Sans.
  /// </summary>
  public class XFont
  {
    /// <summary>
    /// Creates a regular font.
    /// </summary>
    public XFont(string familyName, double emSize)
      : this(familyName, emSize, XFontStyle.Regular, null)
    { }

    /// <summary>
    /// Creates a font of the given style.
    /// </summary>
    public XFont(string familyName, double emSize, XFontStyle style)
      : this(familyName, emSize, style, null)
    { }

    /// <summary>
    /// Creates a font of the given style and PDF options (new default options when null).
    /// </summary>
    /// <exception cref="ArgumentNullException">familyName is null.</exception>
    /// <exception cref="ArgumentOutOfRangeException">emSize is not a positive finite number.</exception>
    /// <exception cref="InvalidOperationException">The machine has no usable TrueType font.</exception>
    public XFont(string familyName, double emSize, XFontStyle style, XPdfFontOptions pdfOptions)
    {
      if (familyName == null)
        throw new ArgumentNullException(nameof(familyName));
      if (!(emSize > 0) || double.IsInfinity(emSize))
        throw new ArgumentOutOfRangeException(nameof(emSize), emSize, "The size must be greater than 0.");
      FamilyName = familyName;
      Size = emSize;
      Style = style;
      PdfOptions = pdfOptions ?? new XPdfFontOptions();
      Descriptor = FontDescriptorCache.GetOrCreateDescriptorFor(this);
    }

    /// <summary>
    /// The family name as given, even when another family stands in for it.
    /// </summary>
    public string FamilyName { get; }

    /// <summary>
    /// The em size in points.
    /// </summary>
    public double Size { get; }

    /// <summary>
    /// The font style.
    /// </summary>
    public XFontStyle Style { get; }

    /// <summary>
    /// The options for putting the font into a PDF file.
    /// </summary>
    public XPdfFontOptions PdfOptions { get; }

    /// <summary>
    /// The metrics and character map of the font file in use.
    /// </summary>
    internal OpenTypeDescriptor Descriptor { get; }

    /// <summary>
    /// The line spacing in points: ascender, descender and line gap of the hhea table.
    /// </summary>
    internal double GetHeight()
    {
      return (Descriptor.Ascender - Descriptor.Descender + Descriptor.LineGap) * Size / Descriptor.UnitsPerEm;
    }

    /// <summary>
    /// The height above the baseline in points.
    /// </summary>
    internal double GetAscent()
    {
      return Descriptor.Ascender * Size / Descriptor.UnitsPerEm;
    }

    /// <summary>
    /// The width of the text in points: the sum of the advance widths of the glyphs its characters
    /// map to (glyph 0 for characters the font lacks), without kerning, char by char as the text
    /// is written.
    /// </summary>
    internal double MeasureWidth(string text)
    {
      long units = 0;
      foreach (char c in text)
        units += Descriptor.GlyphIndexToWidth(Descriptor.CharCodeToGlyphIndex(c));
      return units * Size / Descriptor.UnitsPerEm;
    }
  }
}
