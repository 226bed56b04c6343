namespace PdfSharp.Drawing
{
  /// <summary>
  /// Because XStringFormats is not supported in VS .NET development environment this class
  /// was changed to a non-static class.
  /// </summary>
  public class XStringFormatsClass
  {
    /// <summary>
    /// Gets the default string format that is used also in DrawString when no
    /// format is passed.
    /// </summary>
    public XStringFormat Default
    {
      // Each property forwards to the static XStringFormats member of the same name, so an
      // instance of this class adds no formats of its own. A new format added to XStringFormats
      // needs a matching forwarding property here to be reachable through this class.
      get { return XStringFormats.Default; }
    }

    /// <summary>
    /// Gets the line alignment BaseLine left alignment format for drawing text.
    /// </summary>
    public XStringFormat BaseLineLeft
    {
      // BaseLine line alignment places the text's baseline, not its top or bottom edge, at the
      // given y coordinate.
      get { return XStringFormats.BaseLineLeft; }
    }

    /// <summary>
    /// Gets the line alignment Top left alignment format for drawing text.
    /// </summary>
    public XStringFormat TopLeft
    {
      // Left alignment anchors the start of the text at the x coordinate, and Top places its top
      // edge at y.
      get { return XStringFormats.TopLeft; }
    }

    /// <summary>
    /// Gets the line alignment Center left alignment format for drawing text.
    /// </summary>
    public XStringFormat CenterLeft
    {
      get { return XStringFormats.CenterLeft; }
    }

    /// <summary>
    /// Gets the line alignment Bottom left alignment format for drawing text.
    /// </summary>
    public XStringFormat BottomLeft
    {
      get { return XStringFormats.BottomLeft; }
    }

    /// <summary>
    /// Gets the line alignment BaseLine center alignment format for drawing text.
    /// </summary>
    public XStringFormat BaseLineCenter
    {
      get { return XStringFormats.BaseLineCenter; }
    }

    /// <summary>
    /// Gets the line alignment Top center alignment format for drawing text.
    /// </summary>
    public XStringFormat TopCenter
    {
      get { return XStringFormats.TopCenter; }
    }

    /// <summary>
    /// Gets the line alignment Center center alignment format for drawing text.
    /// </summary>
    public XStringFormat Center
    {
      // This property is named Center rather than CenterCenter, although it sets both the line
      // alignment and the horizontal alignment to center.
      get { return XStringFormats.Center; }
    }

    /// <summary>
    /// Gets the line alignment Bottom center alignment format for drawing text.
    /// </summary>
    public XStringFormat BottomCenter
    {
      get { return XStringFormats.BottomCenter; }
    }

    /// <summary>
    /// Gets the line alignment BaseLine right alignment format for drawing text.
    /// </summary>
    public XStringFormat BaseLineRight
    {
      get { return XStringFormats.BaseLineRight; }
    }

    /// <summary>
    /// Gets the line alignment Top right alignment format for drawing text.
    /// </summary>
    public XStringFormat TopRight
    {
      get { return XStringFormats.TopRight; }
    }

    /// <summary>
    /// Gets the line alignment Center right alignment format for drawing text.
    /// </summary>
    public XStringFormat CenterRight
    {
      get { return XStringFormats.CenterRight; }
    }

    /// <summary>
    /// Gets the line alignment Bottom right alignment format for drawing text.
    /// </summary>
    public XStringFormat BottomRight
    {
      // Bottom right places the end of the text at x and its bottom edge at y.
      get { return XStringFormats.BottomRight; }
    }
  }
}
