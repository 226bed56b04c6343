using PdfSharp.Pdf;

namespace PdfSharp.Drawing
{
  /// <summary>
  /// Helper class for XGraphics name space difference.
  /// </summary>
  public class XGraphicsClass
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    public XGraphicsClass()
    {
    }

    /// <summary>
    /// Creates an XGraphics object for measuring text. The result can only be used to measure strings
    /// and calculate text sizes.
    /// </summary>
    public XGraphics CreateMeasureContext(XSize size, XGraphicsUnit pageUnit, XPageDirection pageDirection)
    {
      // This forwards to the static factory, so the same limit applies: the result is for
      // measuring text and not for drawing output.
      return XGraphics.CreateMeasureContext(size, pageUnit, pageDirection);
    }

    /// <summary>
    /// Creates an XGraphics object to draw on the specified PDF page.
    /// Draws into the page using DrawingUnit.Point.
    /// </summary>
    /// <param name="page">A page of a PDF document.</param>
    /// <returns>An XGraphics object that draws on the specified page.</returns>
    public XGraphics FromPdfPage(PdfPage page)
    {
      // No unit or direction is given, so the static overload's defaults apply.
      return XGraphics.FromPdfPage(page);
    }

    /// <summary>
    /// Creates an XGraphics object to draw on the specified PDF page.
    /// The parameter 'unit' specifies the drawing unit.
    /// </summary>
    public XGraphics FromPdfPage(PdfPage page, XGraphicsUnit unit)
    {
      return XGraphics.FromPdfPage(page, unit);
    }

    /// <summary>
    /// Creates an XGraphics object to draw on the specified PDF page.
    /// </summary>
    public XGraphics FromPdfPage(PdfPage page, XPageDirection pageDirection)
    {
      return XGraphics.FromPdfPage(page, pageDirection);
    }

    /// <summary>
    /// Creates an XGraphics object to draw on the specified PDF page.
    /// The paramter options specifies whether graphics is appended to content or prepended to content,
    /// whether the origin is in the upper or lower left corner of the page,
    /// and the unit of drawing.
    /// </summary>
    public XGraphics FromPdfPage(PdfPage page, XGraphicsPdfPageOptions options)
    {
      // The options decide whether drawing is appended or prepended to existing page content, so
      // reusing one options value for several calls keeps their order consistent.
      return XGraphics.FromPdfPage(page, options);
    }

    /// <summary>
    /// Creates an XGraphics object to draw on the specified PDF page.
    /// </summary>
    public XGraphics FromPdfPage(PdfPage page, XGraphicsPdfPageOptions options, XPageDirection pageDirection)
    {
      return XGraphics.FromPdfPage(page, options, pageDirection);
    }

    /// <summary>
    /// Creates an XGraphics object to draw on the specified PDF page.
    /// </summary>
    public XGraphics FromPdfPage(PdfPage page, XGraphicsPdfPageOptions options, XGraphicsUnit unit)
    {
      return XGraphics.FromPdfPage(page, options, unit);
    }

    /// <summary>
    /// Creates an XGraphics object to draw on the specified PDF page.
    /// </summary>
    public XGraphics FromPdfPage(PdfPage page, XGraphicsPdfPageOptions options, XGraphicsUnit unit, XPageDirection pageDirection)
    {
      // This is the fullest overload. The shorter FromPdfPage forms map to the static overloads
      // with the same parameter lists.
      return XGraphics.FromPdfPage(page, options, unit, pageDirection);
    }

    /// <summary>
    /// Creates an XGraphics object to draw on the specified PDF form object.
    /// </summary>
    public XGraphics FromPdfForm(XPdfForm form)
    {
      // An XPdfForm and an XForm go to different static factories, so the overload here must match
      // the form type.
      return XGraphics.FromPdfForm(form);
    }

    /// <summary>
    /// Creates an XGraphics object to draw in the specified XForm.
    /// </summary>
    public XGraphics FromForm(XForm form)
    {
      // See FromPdfForm, which takes an XPdfForm.
      return XGraphics.FromForm(form);
    }

    /// <summary>
    /// Creates an XGraphics object to draw on the specified image. Drawings will be done into the
    /// bitmap and eventually drawn with the graphics object on which the image is finally drawn.
    /// Drawing is done in the given graphical unit, which are XGraphicsUnit.Point by default.
    /// </summary>
    public XGraphics FromImage(XImage image)
    {
      // Point is passed explicitly so that this one-argument form always draws in points.
      return XGraphics.FromImage(image, XGraphicsUnit.Point);
    }

    /// <summary>
    /// Creates an XGraphics object to draw on the specified image. Drawings will be done into the
    /// bitmap and eventually drawn with the graphics object on which the image is finally drawn.
    /// Drawing is done in the given graphical unit.
    /// </summary>
    public XGraphics FromImage(XImage image, XGraphicsUnit unit)
    {
      // The caller's unit is passed through unchanged.
      return XGraphics.FromImage(image, unit);
    }
  }
}
