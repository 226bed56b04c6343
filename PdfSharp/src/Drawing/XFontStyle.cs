using System;

namespace PdfSharp.Drawing
{
  /// <summary>
  /// The style of a font: regular, bold, italic, or bold and italic.
  /// </summary>
  [Flags]
  public enum XFontStyle
  {
    /// <summary>
    /// Normal text.
    /// </summary>
    Regular = 0,

    /// <summary>
    /// Bold text.
    /// </summary>
    Bold = 1,

    /// <summary>
    /// Italic text.
    /// </summary>
    Italic = 2,

    /// <summary>
    /// Bold and italic text.
    /// </summary>
    BoldItalic = 3,
  }
}
