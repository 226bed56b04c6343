namespace PdfSharp.Drawing
{
  /// <summary>
  /// Holds the options for how a font is put into a PDF file. It has no settings: fonts are always
  /// embedded as TrueType fonts with Unicode (Identity-H) encoding.
  /// </summary>
  public class XPdfFontOptions
  {
    /// <summary>
    /// Creates the options with their only behavior: embedded Unicode (Identity-H) TrueType.
    /// </summary>
    public XPdfFontOptions()
    { }
  }
}
