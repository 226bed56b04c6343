using System.Globalization;
using System.Text;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;

namespace PdfSharp.Drawing
{
  /// <summary>
  /// Draws onto a PDF page or form in points, origin top left, y downwards. What is drawn goes
  /// into the content stream at once, so it reaches the file on save without any Dispose.
  /// </summary>
  public sealed class XGraphics
  {
    readonly PdfDocument document;
    readonly PdfDictionary resources;
    readonly PdfDictionary content;
    readonly string prefix;
    readonly double left;
    readonly double top;
    readonly StringBuilder operators = new StringBuilder();

    XGraphics(PdfDocument document, PdfDictionary resources, PdfDictionary content, string prefix, double left, double top)
    {
      this.document = document;
      this.resources = resources;
      this.content = content;
      this.prefix = prefix;
      this.left = left;
      this.top = top;
    }

    /// <summary>
    /// Creates graphics that draw on the page after its own content. The page's content is put
    /// between q and Q so that a graphics state it leaves behind does not move the drawing.
    /// </summary>
    public static XGraphics FromPdfPage(PdfPage page)
    {
      double[] box = MediaBox(page);
      PdfDictionary resources = page.Elements.GetDictionary("/Resources");
      if (resources == null)
        page.Elements["/Resources"] = resources = new PdfDictionary();

      PdfArray contents = new PdfArray(new PdfDictionary { Stream = new byte[] { (byte)'q', (byte)'\n' } });
      PdfItem old = page.Elements["/Contents"];
      if (old is PdfArray array)
        contents.Elements.AddRange(array.Elements);
      else if (old != null)
        contents.Elements.Add(old);
      PdfDictionary added = new PdfDictionary();
      contents.Elements.Add(added);
      page.Elements["/Contents"] = contents;
      XGraphics gfx = new XGraphics(page.Owner, resources, added, "Q\n", box[0], box[3]);
      gfx.Flush();
      return gfx;
    }

    /// <summary>
    /// Gives the page's /MediaBox (left, bottom, right, top), US Letter when it has none.
    /// </summary>
    internal static double[] MediaBox(PdfPage page)
    {
      PdfArray box = page.Elements.GetArray("/MediaBox");
      double[] values = { 0, 0, 612, 792 };
      for (int i = 0; box != null && i < 4; i++)
        values[i] = box.Elements[i] is PdfInteger integer ? integer.Value : ((PdfReal)box.Elements[i]).Value;
      return values;
    }

    /// <summary>
    /// Creates graphics that draw into a form XObject of the given height, made here.
    /// </summary>
    internal static XGraphics FromForm(PdfDocument document, PdfDictionary form, double height)
    {
      PdfDictionary resources = new PdfDictionary();
      form.Elements["/Resources"] = resources;
      XGraphics gfx = new XGraphics(document, resources, form, "", 0, height);
      gfx.Flush();
      return gfx;
    }

    /// <summary>
    /// Draws one line of text whose baseline starts at (x, y).
    /// </summary>
    internal void DrawString(string text, XFont font, XSolidBrush brush, double x, double y)
    {
      PdfType0Font pdfFont = PdfType0Font.For(document, font.Descriptor);
      string name = ResourceName(pdfFont);
      StringBuilder glyphs = new StringBuilder();
      foreach (int glyph in pdfFont.AddText(text))
        glyphs.Append(glyph.ToString("X4"));
      XColor color = brush.Color;
      operators.AppendFormat(CultureInfo.InvariantCulture, "BT {0} {1} Tf {2} {3} {4} rg {5} {6} Td <{7}> Tj ET\n", name,
        PdfReal.Format(font.Size), PdfReal.Format(color.R / 255.0), PdfReal.Format(color.G / 255.0),
        PdfReal.Format(color.B / 255.0), PdfReal.Format(left + x), PdfReal.Format(top - y), glyphs);
      Flush();
    }

    /// <summary>
    /// Gives the name under which the font stands in the resources, adding it when missing.
    /// </summary>
    string ResourceName(PdfDictionary pdfFont)
    {
      PdfDictionary fonts = resources.Elements.GetDictionary("/Font");
      if (fonts == null)
        resources.Elements["/Font"] = fonts = new PdfDictionary();
      foreach (string key in fonts.Elements.Keys)
      {
        if (fonts.Elements[key] == pdfFont)
          return key;
      }
      int number = 1;
      while (fonts.Elements.ContainsKey("/XF" + number))
        number++;
      fonts.Elements["/XF" + number] = pdfFont;
      return "/XF" + number;
    }

    void Flush()
    {
      content.Stream = Encoding.ASCII.GetBytes(prefix + operators);
    }
  }
}
