namespace PdfSharp.Drawing
{
  /// <summary>
  /// Horizontal alignment of text relative to its layout point or rectangle.
  /// </summary>
  public enum XStringAlignment
  {
    /// <summary>
    /// The text starts at the left edge.
    /// </summary>
    Near,

    /// <summary>
    /// The text is centered.
    /// </summary>
    Center,

    /// <summary>
    /// The text ends at the right edge.
    /// </summary>
    Far
  }

  /// <summary>
  /// Vertical alignment of text relative to its layout point or rectangle.
  /// </summary>
  public enum XLineAlignment
  {
    /// <summary>
    /// The top of the text is at the top edge.
    /// </summary>
    Near,

    /// <summary>
    /// The text is centered vertically.
    /// </summary>
    Center,

    /// <summary>
    /// The bottom of the text is at the bottom edge.
    /// </summary>
    Far,

    /// <summary>
    /// The baseline of the text is at the given y coordinate.
    /// </summary>
    BaseLine
  }

  /// <summary>
  /// Layout settings for drawing text: its horizontal and vertical alignment.
  /// </summary>
  public class XStringFormat
  {
    /// <summary>
    /// Gets or sets the horizontal alignment. A new format has Near.
    /// </summary>
    public XStringAlignment Alignment { get; set; }

    /// <summary>
    /// Gets or sets the vertical alignment. A new format has Near.
    /// </summary>
    public XLineAlignment LineAlignment { get; set; }
  }
}
