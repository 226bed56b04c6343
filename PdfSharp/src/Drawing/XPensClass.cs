/*
 * Exposes the predefined pens of the static XPens class as same-named instance properties, so code
 * holding an XPensClass object can pick a pen by member name. Each getter only forwards to the
 * XPens member of the same name: it builds nothing, caches nothing and returns exactly the object
 * XPens hands back. The class has no fields and an empty constructor, so all instances behave the
 * same. Unlike XColorsClass, which constructs a new XColor on every read, any reuse or sharing of
 * pens here is decided inside XPens.
 */
namespace PdfSharp.Drawing
{
  /// <summary>
  /// Helper class for XNet.NET name space difference.
  /// </summary>
  public class XPensClass
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    public XPensClass()
    { }

    /// <summary/>
    public XPen AliceBlue
    {
      // Properties run in name order from AliceBlue to YellowGreen. Each one names an XPens member
      // of the same name, and a name that XPens lacks stops the build.
      get { return XPens.AliceBlue; }
    }

    /// <summary/>
    public XPen AntiqueWhite
    {
      // The getter adds no copy of its own. A caller that wants to alter a pen without touching
      // the object XPens hands out can first build one with XPenClass.XPen(XPen), which constructs
      // a new XPen from it.
      get { return XPens.AntiqueWhite; }
    }

    /// <summary/>
    public XPen Aqua
    {
      get { return XPens.Aqua; }
    }

    /// <summary/>
    public XPen Aquamarine
    {
      get { return XPens.Aquamarine; }
    }

    /// <summary/>
    public XPen Azure
    {
      get { return XPens.Azure; }
    }

    /// <summary/>
    public XPen Beige
    {
      get { return XPens.Beige; }
    }

    /// <summary/>
    public XPen Bisque
    {
      get { return XPens.Bisque; }
    }

    /// <summary/>
    public XPen Black
    {
      // Passing pensObj.Black where an XPen is expected is equivalent to passing XPens.Black,
      // because this getter returns that member unchanged.
      get { return XPens.Black; }
    }

    /// <summary/>
    public XPen BlanchedAlmond
    {
      get { return XPens.BlanchedAlmond; }
    }

    /// <summary/>
    public XPen Blue
    {
      // Width and other settings of the returned pen come from XPens. For another width in the
      // same color, use XPenClass.XPen(XColor, double) with XColorsClass.Blue and a width such as
      // 2.
      get { return XPens.Blue; }
    }

    /// <summary/>
    public XPen BlueViolet
    {
      get { return XPens.BlueViolet; }
    }

    /// <summary/>
    public XPen Brown
    {
      get { return XPens.Brown; }
    }

    /// <summary/>
    public XPen BurlyWood
    {
      get { return XPens.BurlyWood; }
    }

    /// <summary/>
    public XPen CadetBlue
    {
      get { return XPens.CadetBlue; }
    }

    /// <summary/>
    public XPen Chartreuse
    {
      get { return XPens.Chartreuse; }
    }

    /// <summary/>
    public XPen Chocolate
    {
      get { return XPens.Chocolate; }
    }

    /// <summary/>
    public XPen Coral
    {
      // Two reads return the same object only if XPens.Coral does. This getter neither guarantees
      // nor prevents that.
      get { return XPens.Coral; }
    }

    /// <summary/>
    public XPen CornflowerBlue
    {
      get { return XPens.CornflowerBlue; }
    }

    /// <summary/>
    public XPen Cornsilk
    {
      get { return XPens.Cornsilk; }
    }

    /// <summary/>
    public XPen Crimson
    {
      get { return XPens.Crimson; }
    }

    /// <summary/>
    public XPen Cyan
    {
      get { return XPens.Cyan; }
    }

    /// <summary/>
    public XPen DarkBlue
    {
      get { return XPens.DarkBlue; }
    }

    /// <summary/>
    public XPen DarkCyan
    {
      get { return XPens.DarkCyan; }
    }

    /// <summary/>
    public XPen DarkGoldenrod
    {
      get { return XPens.DarkGoldenrod; }
    }

    /// <summary/>
    public XPen DarkGray
    {
      // The getter reads no instance state, so which XPensClass instance it is called on makes no
      // difference to the pen returned.
      get { return XPens.DarkGray; }
    }

    /// <summary/>
    public XPen DarkGreen
    {
      get { return XPens.DarkGreen; }
    }

    /// <summary/>
    public XPen DarkKhaki
    {
      get { return XPens.DarkKhaki; }
    }

    /// <summary/>
    public XPen DarkMagenta
    {
      get { return XPens.DarkMagenta; }
    }

    /// <summary/>
    public XPen DarkOliveGreen
    {
      get { return XPens.DarkOliveGreen; }
    }

    /// <summary/>
    public XPen DarkOrange
    {
      get { return XPens.DarkOrange; }
    }

    /// <summary/>
    public XPen DarkOrchid
    {
      get { return XPens.DarkOrchid; }
    }

    /// <summary/>
    public XPen DarkRed
    {
      // XColorsClass.DarkRed gives only the color, while this property gives a complete pen. Both
      // rest on the same name but come from different sources.
      get { return XPens.DarkRed; }
    }

    /// <summary/>
    public XPen DarkSalmon
    {
      get { return XPens.DarkSalmon; }
    }

    /// <summary/>
    public XPen DarkSeaGreen
    {
      get { return XPens.DarkSeaGreen; }
    }

    /// <summary/>
    public XPen DarkSlateBlue
    {
      get { return XPens.DarkSlateBlue; }
    }

    /// <summary/>
    public XPen DarkSlateGray
    {
      get { return XPens.DarkSlateGray; }
    }

    /// <summary/>
    public XPen DarkTurquoise
    {
      get { return XPens.DarkTurquoise; }
    }

    /// <summary/>
    public XPen DarkViolet
    {
      get { return XPens.DarkViolet; }
    }

    /// <summary/>
    public XPen DeepPink
    {
      get { return XPens.DeepPink; }
    }

    /// <summary/>
    public XPen DeepSkyBlue
    {
      get { return XPens.DeepSkyBlue; }
    }

    /// <summary/>
    public XPen DimGray
    {
      get { return XPens.DimGray; }
    }

    /// <summary/>
    public XPen DodgerBlue
    {
      // Example trace: pensObj.DodgerBlue evaluates XPens.DodgerBlue and returns it, with nothing
      // done before or after.
      get { return XPens.DodgerBlue; }
    }

    /// <summary/>
    public XPen Firebrick
    {
      get { return XPens.Firebrick; }
    }

    /// <summary/>
    public XPen FloralWhite
    {
      get { return XPens.FloralWhite; }
    }

    /// <summary/>
    public XPen ForestGreen
    {
      get { return XPens.ForestGreen; }
    }

    /// <summary/>
    public XPen Fuchsia
    {
      get { return XPens.Fuchsia; }
    }

    /// <summary/>
    public XPen Gainsboro
    {
      get { return XPens.Gainsboro; }
    }

    /// <summary/>
    public XPen GhostWhite
    {
      get { return XPens.GhostWhite; }
    }

    /// <summary/>
    public XPen Gold
    {
      get { return XPens.Gold; }
    }

    /// <summary/>
    public XPen Goldenrod
    {
      get { return XPens.Goldenrod; }
    }

    /// <summary/>
    public XPen Gray
    {
      // Within a drawing loop, reading pensObj.Gray into a local once saves the repeated property
      // calls; the pen obtained is the one XPens returns.
      get { return XPens.Gray; }
    }

    /// <summary/>
    public XPen Green
    {
      get { return XPens.Green; }
    }

    /// <summary/>
    public XPen GreenYellow
    {
      get { return XPens.GreenYellow; }
    }

    /// <summary/>
    public XPen Honeydew
    {
      get { return XPens.Honeydew; }
    }

    /// <summary/>
    public XPen HotPink
    {
      get { return XPens.HotPink; }
    }

    /// <summary/>
    public XPen IndianRed
    {
      get { return XPens.IndianRed; }
    }

    /// <summary/>
    public XPen Indigo
    {
      get { return XPens.Indigo; }
    }

    /// <summary/>
    public XPen Ivory
    {
      get { return XPens.Ivory; }
    }

    /// <summary/>
    public XPen Khaki
    {
      get { return XPens.Khaki; }
    }

    /// <summary/>
    public XPen Lavender
    {
      get { return XPens.Lavender; }
    }

    /// <summary/>
    public XPen LavenderBlush
    {
      // LavenderBlush and Lavender are separate XPens members. Each property must name its own
      // member, or callers silently get the other pen.
      get { return XPens.LavenderBlush; }
    }

    /// <summary/>
    public XPen LawnGreen
    {
      get { return XPens.LawnGreen; }
    }

    /// <summary/>
    public XPen LemonChiffon
    {
      get { return XPens.LemonChiffon; }
    }

    /// <summary/>
    public XPen LightBlue
    {
      get { return XPens.LightBlue; }
    }

    /// <summary/>
    public XPen LightCoral
    {
      get { return XPens.LightCoral; }
    }

    /// <summary/>
    public XPen LightCyan
    {
      get { return XPens.LightCyan; }
    }

    /// <summary/>
    public XPen LightGoldenrodYellow
    {
      get { return XPens.LightGoldenrodYellow; }
    }

    /// <summary/>
    public XPen LightGray
    {
      // Any failure while obtaining the pen originates inside XPens, because this getter contains
      // no logic beyond the member access.
      get { return XPens.LightGray; }
    }

    /// <summary/>
    public XPen LightGreen
    {
      get { return XPens.LightGreen; }
    }

    /// <summary/>
    public XPen LightPink
    {
      get { return XPens.LightPink; }
    }

    /// <summary/>
    public XPen LightSalmon
    {
      get { return XPens.LightSalmon; }
    }

    /// <summary/>
    public XPen LightSeaGreen
    {
      get { return XPens.LightSeaGreen; }
    }

    /// <summary/>
    public XPen LightSkyBlue
    {
      get { return XPens.LightSkyBlue; }
    }

    /// <summary/>
    public XPen LightSlateGray
    {
      get { return XPens.LightSlateGray; }
    }

    /// <summary/>
    public XPen LightSteelBlue
    {
      get { return XPens.LightSteelBlue; }
    }

    /// <summary/>
    public XPen LightYellow
    {
      get { return XPens.LightYellow; }
    }

    /// <summary/>
    public XPen Lime
    {
      // Lime and LimeGreen forward to different XPens members. The wrapper never substitutes one
      // for the other.
      get { return XPens.Lime; }
    }

    /// <summary/>
    public XPen LimeGreen
    {
      get { return XPens.LimeGreen; }
    }

    /// <summary/>
    public XPen Linen
    {
      get { return XPens.Linen; }
    }

    /// <summary/>
    public XPen Magenta
    {
      get { return XPens.Magenta; }
    }

    /// <summary/>
    public XPen Maroon
    {
      get { return XPens.Maroon; }
    }

    /// <summary/>
    public XPen MediumAquamarine
    {
      get { return XPens.MediumAquamarine; }
    }

    /// <summary/>
    public XPen MediumBlue
    {
      get { return XPens.MediumBlue; }
    }

    /// <summary/>
    public XPen MediumOrchid
    {
      get { return XPens.MediumOrchid; }
    }

    /// <summary/>
    public XPen MediumPurple
    {
      get { return XPens.MediumPurple; }
    }

    /// <summary/>
    public XPen MediumSeaGreen
    {
      get { return XPens.MediumSeaGreen; }
    }

    /// <summary/>
    public XPen MediumSlateBlue
    {
      get { return XPens.MediumSlateBlue; }
    }

    /// <summary/>
    public XPen MediumSpringGreen
    {
      get { return XPens.MediumSpringGreen; }
    }

    /// <summary/>
    public XPen MediumTurquoise
    {
      get { return XPens.MediumTurquoise; }
    }

    /// <summary/>
    public XPen MediumVioletRed
    {
      // Property syntax such as pensObj.MediumVioletRed corresponds to XPens.MediumVioletRed in
      // code that names the static class directly.
      get { return XPens.MediumVioletRed; }
    }

    /// <summary/>
    public XPen MidnightBlue
    {
      get { return XPens.MidnightBlue; }
    }

    /// <summary/>
    public XPen MintCream
    {
      get { return XPens.MintCream; }
    }

    /// <summary/>
    public XPen MistyRose
    {
      get { return XPens.MistyRose; }
    }

    /// <summary/>
    public XPen Moccasin
    {
      get { return XPens.Moccasin; }
    }

    /// <summary/>
    public XPen NavajoWhite
    {
      get { return XPens.NavajoWhite; }
    }

    /// <summary/>
    public XPen Navy
    {
      // Navy follows NavajoWhite only because of the name ordering shared by all entries.
      get { return XPens.Navy; }
    }

    /// <summary/>
    public XPen OldLace
    {
      get { return XPens.OldLace; }
    }

    /// <summary/>
    public XPen Olive
    {
      get { return XPens.Olive; }
    }

    /// <summary/>
    public XPen OliveDrab
    {
      get { return XPens.OliveDrab; }
    }

    /// <summary/>
    public XPen Orange
    {
      get { return XPens.Orange; }
    }

    /// <summary/>
    public XPen OrangeRed
    {
      get { return XPens.OrangeRed; }
    }

    /// <summary/>
    public XPen Orchid
    {
      get { return XPens.Orchid; }
    }

    /// <summary/>
    public XPen PaleGoldenrod
    {
      get { return XPens.PaleGoldenrod; }
    }

    /// <summary/>
    public XPen PaleGreen
    {
      get { return XPens.PaleGreen; }
    }

    /// <summary/>
    public XPen PaleTurquoise
    {
      get { return XPens.PaleTurquoise; }
    }

    /// <summary/>
    public XPen PaleVioletRed
    {
      // Settings changed on the object returned here are seen by later reads of the same property
      // whenever XPens.PaleVioletRed returns that same object.
      get { return XPens.PaleVioletRed; }
    }

    /// <summary/>
    public XPen PapayaWhip
    {
      get { return XPens.PapayaWhip; }
    }

    /// <summary/>
    public XPen PeachPuff
    {
      get { return XPens.PeachPuff; }
    }

    /// <summary/>
    public XPen Peru
    {
      get { return XPens.Peru; }
    }

    /// <summary/>
    public XPen Pink
    {
      get { return XPens.Pink; }
    }

    /// <summary/>
    public XPen Plum
    {
      get { return XPens.Plum; }
    }

    /// <summary/>
    public XPen PowderBlue
    {
      get { return XPens.PowderBlue; }
    }

    /// <summary/>
    public XPen Purple
    {
      get { return XPens.Purple; }
    }

    /// <summary/>
    public XPen Red
    {
      // Example: drawing with pensObj.Red uses the XPens red pen as is, whereas
      // XPenClass.XPen(XColorsClass.Red, 3) yields a new red pen 3 wide.
      get { return XPens.Red; }
    }

    /// <summary/>
    public XPen RosyBrown
    {
      get { return XPens.RosyBrown; }
    }

    /// <summary/>
    public XPen RoyalBlue
    {
      get { return XPens.RoyalBlue; }
    }

    /// <summary/>
    public XPen SaddleBrown
    {
      get { return XPens.SaddleBrown; }
    }

    /// <summary/>
    public XPen Salmon
    {
      get { return XPens.Salmon; }
    }

    /// <summary/>
    public XPen SandyBrown
    {
      get { return XPens.SandyBrown; }
    }

    /// <summary/>
    public XPen SeaGreen
    {
      get { return XPens.SeaGreen; }
    }

    /// <summary/>
    public XPen SeaShell
    {
      get { return XPens.SeaShell; }
    }

    /// <summary/>
    public XPen Sienna
    {
      get { return XPens.Sienna; }
    }

    /// <summary/>
    public XPen Silver
    {
      // Silver sits between Sienna and SkyBlue in the name ordering; new entries keep to the same
      // ordering.
      get { return XPens.Silver; }
    }

    /// <summary/>
    public XPen SkyBlue
    {
      get { return XPens.SkyBlue; }
    }

    /// <summary/>
    public XPen SlateBlue
    {
      get { return XPens.SlateBlue; }
    }

    /// <summary/>
    public XPen SlateGray
    {
      get { return XPens.SlateGray; }
    }

    /// <summary/>
    public XPen Snow
    {
      get { return XPens.Snow; }
    }

    /// <summary/>
    public XPen SpringGreen
    {
      get { return XPens.SpringGreen; }
    }

    /// <summary/>
    public XPen SteelBlue
    {
      get { return XPens.SteelBlue; }
    }

    /// <summary/>
    public XPen Tan
    {
      get { return XPens.Tan; }
    }

    /// <summary/>
    public XPen Teal
    {
      get { return XPens.Teal; }
    }

    /// <summary/>
    public XPen Thistle
    {
      get { return XPens.Thistle; }
    }

    /// <summary/>
    public XPen Tomato
    {
      get { return XPens.Tomato; }
    }

    /// <summary/>
    public XPen Transparent
    {
      // Transparent is forwarded exactly like the other entries. What drawing with it produces
      // depends on XPens and the renderer, not on this getter.
      get { return XPens.Transparent; }
    }

    /// <summary/>
    public XPen Turquoise
    {
      get { return XPens.Turquoise; }
    }

    /// <summary/>
    public XPen Violet
    {
      get { return XPens.Violet; }
    }

    /// <summary/>
    public XPen Wheat
    {
      get { return XPens.Wheat; }
    }

    /// <summary/>
    public XPen White
    {
      // White is returned from XPens unchanged. Its width is whatever XPens.White carries, not a
      // value chosen here.
      get { return XPens.White; }
    }

    /// <summary/>
    public XPen WhiteSmoke
    {
      get { return XPens.WhiteSmoke; }
    }

    /// <summary/>
    public XPen Yellow
    {
      get { return XPens.Yellow; }
    }

    /// <summary/>
    public XPen YellowGreen
    {
      // Last entry. A pen color missing from this list has to be built with XPenClass.XPen(XColor)
      // or XPenClass.XPen(XColor, double).
      get { return XPens.YellowGreen; }
    }
  }
}
