namespace PdfSharp.Drawing
{
  /// <summary>
  /// Helper class for XNet.NET name space difference.
  /// </summary>
  public class XFontClass
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    public XFontClass()
    { }

    /// <summary>
    /// Creates an XFont.
    /// </summary>
    /// <param name="familyName">Name of the font family.</param>
    /// <param name="emSize">Size of the em.</param>
    /// <returns>An initialized XFont object.</returns>
    public XFont XFont(string familyName, double emSize)
    {
      // This only forwards to the XFont constructor, so it has the same argument checks and
      // failures, including for an unknown family name or an out-of-range size.
      return new XFont(familyName, emSize);
    }

    /// <summary>
    /// Creates an XFont.
    /// </summary>
    /// <param name="familyName">Name of the font family.</param>
    /// <param name="emSize">Size of the em.</param>
    /// <param name="style">The font style.</param>
    /// <returns>An initialized XFont object.</returns>
    public XFont XFont(string familyName, double emSize, XFontStyle style)
    {
      // The style is passed through unchanged.
      return new XFont(familyName, emSize, style);
    }

    /// <summary>
    /// Creates an XFont.
    /// </summary>
    /// <param name="familyName">Name of the font family.</param>
    /// <param name="emSize">Size of the em.</param>
    /// <param name="style">The font style.</param>
    /// <param name="pdfOptions">The PDF font options.</param>
    /// <returns>An initialized XFont object.</returns>
    public XFont XFont(string familyName, double emSize, XFontStyle style, XPdfFontOptions pdfOptions)
    {
      // The pdfOptions are passed through unchanged, with no default filled in here.
      return new XFont(familyName, emSize, style, pdfOptions);
    }
  }
}
