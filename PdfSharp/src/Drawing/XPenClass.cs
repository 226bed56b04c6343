namespace PdfSharp.Drawing
{
  /// <summary>
  /// Helper class for XNet.NET name space difference.
  /// </summary>
  public class XPenClass
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    public XPenClass()
    { }

    /// <summary>
    /// Creates an XPen.
    /// </summary>
    /// <param name="color">The XColor structure that indicates the color of this pen.</param>
    /// <returns>An initialized XPen object.</returns>
    public XPen XPen(XColor color)
    {
      // A new pen is made on each call, so it can be changed freely, unlike the shared pens from
      // XPensClass.
      return new XPen(color);
    }

    /// <summary>
    /// Creates an XPen.
    /// </summary>
    /// <param name="color">The XColor structure that indicates the color of this pen.</param>
    /// <param name="width">A value indicating the line width in point.</param>
    /// <returns>An initialized XPen object.</returns>
    public XPen XPen(XColor color, double width)
    {
      // The width is in points and is passed through unchanged.
      return new XPen(color, width);
    }
    /// <summary>
    /// Creates an XPen.
    /// </summary>
    /// <param name="pen">The XPen whose properties are copied.</param>
    /// <returns>An initialized XPen object.</returns>
    public XPen XPen(XPen pen)
    {
      // This creates a new pen from an existing one. Use it to get a changeable pen based on an
      // XPensClass member.
      return new XPen(pen);
    }
  }
}
