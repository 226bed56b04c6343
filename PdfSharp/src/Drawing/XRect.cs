namespace PdfSharp.Drawing
{
  /// <summary>
  /// A rectangle given by the position of its top left corner, its width and its height.
  /// </summary>
  public struct XRect
  {
    /// <summary>
    /// Initializes a new rectangle.
    /// </summary>
    /// <param name="x">The x coordinate of the top left corner.</param>
    /// <param name="y">The y coordinate of the top left corner.</param>
    /// <param name="width">The width.</param>
    /// <param name="height">The height.</param>
    public XRect(double x, double y, double width, double height)
    {
      X = x;
      Y = y;
      Width = width;
      Height = height;
    }

    /// <summary>
    /// Gets or sets the x coordinate of the top left corner.
    /// </summary>
    public double X { get; set; }

    /// <summary>
    /// Gets or sets the y coordinate of the top left corner.
    /// </summary>
    public double Y { get; set; }

    /// <summary>
    /// Gets or sets the width.
    /// </summary>
    public double Width { get; set; }

    /// <summary>
    /// Gets or sets the height.
    /// </summary>
    public double Height { get; set; }
  }
}
