namespace PdfSharp.Drawing
{
  /// <summary>
  /// Predefined string formats. Each property returns a new XStringFormat, so a caller may change
  /// the one it gets without affecting anyone else.
  /// </summary>
  public static class XStringFormats
  {
    /// <summary>
    /// Gets the default format, the same as BaseLineLeft: text starting at x with its baseline at y.
    /// </summary>
    public static XStringFormat Default
    {
      get { return BaseLineLeft; }
    }

    /// <summary>
    /// Gets a format for text starting at x with its baseline at y.
    /// </summary>
    public static XStringFormat BaseLineLeft
    {
      get { return Create(XStringAlignment.Near, XLineAlignment.BaseLine); }
    }

    /// <summary>
    /// Gets a format for text starting at x with its top at y.
    /// </summary>
    public static XStringFormat TopLeft
    {
      get { return Create(XStringAlignment.Near, XLineAlignment.Near); }
    }

    /// <summary>
    /// Gets a format for text starting at x and centered vertically on y.
    /// </summary>
    public static XStringFormat CenterLeft
    {
      get { return Create(XStringAlignment.Near, XLineAlignment.Center); }
    }

    /// <summary>
    /// Gets a format for text starting at x with its bottom at y.
    /// </summary>
    public static XStringFormat BottomLeft
    {
      get { return Create(XStringAlignment.Near, XLineAlignment.Far); }
    }

    /// <summary>
    /// Gets a format for text centered horizontally on x with its baseline at y.
    /// </summary>
    public static XStringFormat BaseLineCenter
    {
      get { return Create(XStringAlignment.Center, XLineAlignment.BaseLine); }
    }

    /// <summary>
    /// Gets a format for text centered horizontally on x with its top at y.
    /// </summary>
    public static XStringFormat TopCenter
    {
      get { return Create(XStringAlignment.Center, XLineAlignment.Near); }
    }

    /// <summary>
    /// Gets a format for text centered horizontally on x and centered vertically on y.
    /// </summary>
    public static XStringFormat Center
    {
      get { return Create(XStringAlignment.Center, XLineAlignment.Center); }
    }

    /// <summary>
    /// Gets a format for text centered horizontally on x with its bottom at y.
    /// </summary>
    public static XStringFormat BottomCenter
    {
      get { return Create(XStringAlignment.Center, XLineAlignment.Far); }
    }

    /// <summary>
    /// Gets a format for text ending at x with its baseline at y.
    /// </summary>
    public static XStringFormat BaseLineRight
    {
      get { return Create(XStringAlignment.Far, XLineAlignment.BaseLine); }
    }

    /// <summary>
    /// Gets a format for text ending at x with its top at y.
    /// </summary>
    public static XStringFormat TopRight
    {
      get { return Create(XStringAlignment.Far, XLineAlignment.Near); }
    }

    /// <summary>
    /// Gets a format for text ending at x and centered vertically on y.
    /// </summary>
    public static XStringFormat CenterRight
    {
      get { return Create(XStringAlignment.Far, XLineAlignment.Center); }
    }

    /// <summary>
    /// Gets a format for text ending at x with its bottom at y.
    /// </summary>
    public static XStringFormat BottomRight
    {
      get { return Create(XStringAlignment.Far, XLineAlignment.Far); }
    }

    static XStringFormat Create(XStringAlignment alignment, XLineAlignment lineAlignment)
    {
      return new XStringFormat { Alignment = alignment, LineAlignment = lineAlignment };
    }
  }
}
