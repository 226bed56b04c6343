using System;

namespace PdfSharp.Drawing
{
  /// <summary>
  /// A brush that fills with a single color.
  /// </summary>
  public sealed class XSolidBrush
  {
    XColor color;

    /// <summary>
    /// Initializes a new brush with no color: Color is XColor.Empty until it is set.
    /// </summary>
    public XSolidBrush()
    {
      color = XColor.Empty;
    }

    /// <summary>
    /// Initializes a new brush with the given color.
    /// </summary>
    /// <param name="color">The color of the brush.</param>
    public XSolidBrush(XColor color)
    {
      this.color = color;
    }

    /// <summary>
    /// Initializes a new brush with the color of another brush.
    /// </summary>
    /// <param name="brush">The brush whose color is copied; it is left unchanged.</param>
    /// <exception cref="ArgumentNullException"><paramref name="brush"/> is null.</exception>
    public XSolidBrush(XSolidBrush brush)
    {
      if (brush == null)
        throw new ArgumentNullException("brush");
      color = brush.color;
    }

    /// <summary>
    /// Gets or sets the color of the brush.
    /// </summary>
    public XColor Color
    {
      get { return color; }
      set { color = value; }
    }
  }
}
