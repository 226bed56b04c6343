namespace PdfSharp.Drawing
{
  /// <summary>
  /// A point given by an x and a y coordinate.
  /// </summary>
  public struct XPoint
  {
    /// <summary>
    /// Initializes a new point.
    /// </summary>
    /// <param name="x">The x coordinate.</param>
    /// <param name="y">The y coordinate.</param>
    public XPoint(double x, double y)
    {
      X = x;
      Y = y;
    }

    /// <summary>
    /// Gets or sets the x coordinate.
    /// </summary>
    public double X { get; set; }

    /// <summary>
    /// Gets or sets the y coordinate.
    /// </summary>
    public double Y { get; set; }
  }
}
