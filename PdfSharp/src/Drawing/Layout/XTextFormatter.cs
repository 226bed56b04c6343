using System;
using System.Collections.Generic;

namespace PdfSharp.Drawing.Layout
{
  /// <summary>
  /// Draws text into a rectangle: it breaks lines at '\n' and wraps words to the rectangle's
  /// width, then places the lines as the string format says.
  /// </summary>
  public class XTextFormatter
  {
    readonly XGraphics gfx;

    /// <summary>
    /// Creates a formatter that draws with gfx.
    /// </summary>
    public XTextFormatter(XGraphics gfx)
    {
      this.gfx = gfx ?? throw new ArgumentNullException(nameof(gfx));
    }

    /// <summary>
    /// Draws text within layoutRectangle. A null format means TopLeft. A word wider than the
    /// rectangle stands alone on its line.
    /// </summary>
    public void DrawString(string text, XFont font, XSolidBrush brush, XRect layoutRectangle, XStringFormat format)
    {
      format = format ?? XStringFormats.TopLeft;
      List<string> lines = new List<string>();
      foreach (string paragraph in text.Replace("\r\n", "\n").Split('\n'))
      {
        string line = null;
        foreach (string word in paragraph.Split(' '))
        {
          string longer = line == null ? word : line + " " + word;
          if (line != null && font.MeasureWidth(longer) > layoutRectangle.Width)
          {
            lines.Add(line);
            longer = word;
          }
          line = longer;
        }
        lines.Add(line);
      }

      double lineHeight = font.GetHeight(), ascent = font.GetAscent();
      double blockHeight = lines.Count * lineHeight;
      double y = layoutRectangle.Y;
      if (format.LineAlignment == XLineAlignment.Center)
        y += (layoutRectangle.Height - blockHeight) / 2;
      else if (format.LineAlignment == XLineAlignment.Far)
        y += layoutRectangle.Height - blockHeight;
      else if (format.LineAlignment == XLineAlignment.BaseLine)
        y -= ascent;
      foreach (string line in lines)
      {
        double x = layoutRectangle.X, width = font.MeasureWidth(line);
        if (format.Alignment == XStringAlignment.Center)
          x += (layoutRectangle.Width - width) / 2;
        else if (format.Alignment == XStringAlignment.Far)
          x += layoutRectangle.Width - width;
        gfx.DrawString(line, font, brush, x, y + ascent);
        y += lineHeight;
      }
    }
  }
}
