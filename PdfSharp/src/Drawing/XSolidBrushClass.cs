namespace PdfSharp.Drawing
{
  /// <summary>
  /// Helper class for XNet.NET name space difference.
  /// </summary>
  public class XSolidBrushClass
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    public XSolidBrushClass()
    { }

    /// <summary>
    /// Creates an XSolidBrush.
    /// </summary>
    /// <returns>An initialized XSolidBrush object.</returns>
    public XSolidBrush XSolidBrush()
    {
      // The parameterless form leaves the colour to the XSolidBrush default constructor. Set Color
      // before drawing if a particular colour is needed.
      return new XSolidBrush();
    }

    /// <summary>
    /// Creates an XSolidBrush.
    /// </summary>
    /// <param name="color">The XColor structure which gives the new brush its color.</param>
    /// <returns>An initialized XSolidBrush object.</returns>
    public XSolidBrush XSolidBrush(XColor color)
    {
      // A new brush is made on each call, so brushes are not shared between callers.
      return new XSolidBrush(color);
    }

    /// <summary>
    /// Creates an XSolidBrush.
    /// </summary>
    /// <param name="brush">The XBrush structure which gives the new brush its properties.</param>
    /// <returns>An initialized XSolidBrush object.</returns>
    public XSolidBrush XSolidBrush(XSolidBrush brush)
    {
      // This creates a new brush from the properties of the given one, leaving the source brush
      // unchanged by this call.
      return new XSolidBrush(brush);
    }
  }
}
