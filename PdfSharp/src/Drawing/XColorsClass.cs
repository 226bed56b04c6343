/*
 * Maps each named color of XKnownColor to a same-named instance property that returns an XColor
 * built from that enum member. Code holding an XColorsClass object can therefore pick a color by
 * member name instead of going through the enum itself. The class keeps no fields and its
 * constructor does nothing, so all instances behave alike and one instance can serve any number of
 * callers. Every getter calls the XColor constructor again on each read rather than caching a
 * value. The returned colors can be passed on to XPenClass.XPen(XColor) or
 * XSolidBrushClass.XSolidBrush(XColor) to get the pens and brushes used for drawing.
 */
namespace PdfSharp.Drawing
{
  /// <summary>
  /// Helper class for XNet.NET name space difference.
  /// </summary>
  public class XColorsClass
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    public XColorsClass()
    { }

    /// <summary/>
    public XColor AliceBlue
    {
      // Properties run in name order from AliceBlue to YellowGreen. A new entry belongs at its
      // place in that order and needs an XKnownColor member of the same name, otherwise this file
      // does not compile.
      get { return new XColor(XKnownColor.AliceBlue); }
    }

    /// <summary/>
    public XColor AntiqueWhite
    {
      // Reading this property twice yields two separately constructed values. No XColor is stored
      // in the object between reads.
      get { return new XColor(XKnownColor.AntiqueWhite); }
    }

    /// <summary/>
    public XColor Aqua
    {
      // Example: colors.Aqua goes through new XColor(XKnownColor.Aqua), so it holds whatever color
      // the XColor constructor derives for that member. The wrapper adds no conversion of its own.
      get { return new XColor(XKnownColor.Aqua); }
    }

    /// <summary/>
    public XColor Aquamarine
    {
      get { return new XColor(XKnownColor.Aquamarine); }
    }

    /// <summary/>
    public XColor Azure
    {
      // Because nothing is cached, the result always reflects the current behaviour of the XColor
      // constructor for this enum member.
      get { return new XColor(XKnownColor.Azure); }
    }

    /// <summary/>
    public XColor Beige
    {
      get { return new XColor(XKnownColor.Beige); }
    }

    /// <summary/>
    public XColor Bisque
    {
      get { return new XColor(XKnownColor.Bisque); }
    }

    /// <summary/>
    public XColor Black
    {
      // Typical use: pass colors.Black together with a width such as 0.5 to XPenClass.XPen(XColor,
      // double) to get a thin black pen. The width is handled by that method, not here.
      get { return new XColor(XKnownColor.Black); }
    }

    /// <summary/>
    public XColor BlanchedAlmond
    {
      get { return new XColor(XKnownColor.BlanchedAlmond); }
    }

    /// <summary/>
    public XColor Blue
    {
      // Property name and enum member name are kept identical, which lets a caller predict the
      // result from the name alone. A mismatched member here would still compile and silently
      // return another color.
      get { return new XColor(XKnownColor.Blue); }
    }

    /// <summary/>
    public XColor BlueViolet
    {
      get { return new XColor(XKnownColor.BlueViolet); }
    }

    /// <summary/>
    public XColor Brown
    {
      get { return new XColor(XKnownColor.Brown); }
    }

    /// <summary/>
    public XColor BurlyWood
    {
      get { return new XColor(XKnownColor.BurlyWood); }
    }

    /// <summary/>
    public XColor CadetBlue
    {
      // The getter takes no arguments and reads no instance state, so the XColorsClass instance it
      // is called on makes no difference to the result.
      get { return new XColor(XKnownColor.CadetBlue); }
    }

    /// <summary/>
    public XColor Chartreuse
    {
      get { return new XColor(XKnownColor.Chartreuse); }
    }

    /// <summary/>
    public XColor Chocolate
    {
      get { return new XColor(XKnownColor.Chocolate); }
    }

    /// <summary/>
    public XColor Coral
    {
      get { return new XColor(XKnownColor.Coral); }
    }

    /// <summary/>
    public XColor CornflowerBlue
    {
      // Each read ends in exactly one constructor call and nothing else, so this getter has no
      // failure path of its own.
      get { return new XColor(XKnownColor.CornflowerBlue); }
    }

    /// <summary/>
    public XColor Cornsilk
    {
      get { return new XColor(XKnownColor.Cornsilk); }
    }

    /// <summary/>
    public XColor Crimson
    {
      get { return new XColor(XKnownColor.Crimson); }
    }

    /// <summary/>
    public XColor Cyan
    {
      // Because each read constructs a new value, a caller that changes the XColor it got back
      // cannot change what the next read of Cyan returns.
      get { return new XColor(XKnownColor.Cyan); }
    }

    /// <summary/>
    public XColor DarkBlue
    {
      get { return new XColor(XKnownColor.DarkBlue); }
    }

    /// <summary/>
    public XColor DarkCyan
    {
      get { return new XColor(XKnownColor.DarkCyan); }
    }

    /// <summary/>
    public XColor DarkGoldenrod
    {
      get { return new XColor(XKnownColor.DarkGoldenrod); }
    }

    /// <summary/>
    public XColor DarkGray
    {
      // Within a drawing loop, reading colors.DarkGray once into a local avoids repeating the
      // constructor call on every iteration while giving the same color.
      get { return new XColor(XKnownColor.DarkGray); }
    }

    /// <summary/>
    public XColor DarkGreen
    {
      get { return new XColor(XKnownColor.DarkGreen); }
    }

    /// <summary/>
    public XColor DarkKhaki
    {
      get { return new XColor(XKnownColor.DarkKhaki); }
    }

    /// <summary/>
    public XColor DarkMagenta
    {
      get { return new XColor(XKnownColor.DarkMagenta); }
    }

    /// <summary/>
    public XColor DarkOliveGreen
    {
      get { return new XColor(XKnownColor.DarkOliveGreen); }
    }

    /// <summary/>
    public XColor DarkOrange
    {
      get { return new XColor(XKnownColor.DarkOrange); }
    }

    /// <summary/>
    public XColor DarkOrchid
    {
      get { return new XColor(XKnownColor.DarkOrchid); }
    }

    /// <summary/>
    public XColor DarkRed
    {
      // Pairs with XPensClass.DarkRed only by name. That property returns a ready-made pen from
      // XPens, while this one returns just the color, so a custom width needs
      // XPenClass.XPen(XColor, double).
      get { return new XColor(XKnownColor.DarkRed); }
    }

    /// <summary/>
    public XColor DarkSalmon
    {
      get { return new XColor(XKnownColor.DarkSalmon); }
    }

    /// <summary/>
    public XColor DarkSeaGreen
    {
      get { return new XColor(XKnownColor.DarkSeaGreen); }
    }

    /// <summary/>
    public XColor DarkSlateBlue
    {
      get { return new XColor(XKnownColor.DarkSlateBlue); }
    }

    /// <summary/>
    public XColor DarkSlateGray
    {
      get { return new XColor(XKnownColor.DarkSlateGray); }
    }

    /// <summary/>
    public XColor DarkTurquoise
    {
      get { return new XColor(XKnownColor.DarkTurquoise); }
    }

    /// <summary/>
    public XColor DarkViolet
    {
      get { return new XColor(XKnownColor.DarkViolet); }
    }

    /// <summary/>
    public XColor DeepPink
    {
      // Entries are independent of one another. Adding, removing or reordering a property affects
      // only callers that use that property name.
      get { return new XColor(XKnownColor.DeepPink); }
    }

    /// <summary/>
    public XColor DeepSkyBlue
    {
      get { return new XColor(XKnownColor.DeepSkyBlue); }
    }

    /// <summary/>
    public XColor DimGray
    {
      get { return new XColor(XKnownColor.DimGray); }
    }

    /// <summary/>
    public XColor DodgerBlue
    {
      get { return new XColor(XKnownColor.DodgerBlue); }
    }

    /// <summary/>
    public XColor Firebrick
    {
      get { return new XColor(XKnownColor.Firebrick); }
    }

    /// <summary/>
    public XColor FloralWhite
    {
      get { return new XColor(XKnownColor.FloralWhite); }
    }

    /// <summary/>
    public XColor ForestGreen
    {
      get { return new XColor(XKnownColor.ForestGreen); }
    }

    /// <summary/>
    public XColor Fuchsia
    {
      // Example trace: colors.Fuchsia calls new XColor(XKnownColor.Fuchsia) and returns it, and
      // the enum member alone decides the result.
      get { return new XColor(XKnownColor.Fuchsia); }
    }

    /// <summary/>
    public XColor Gainsboro
    {
      get { return new XColor(XKnownColor.Gainsboro); }
    }

    /// <summary/>
    public XColor GhostWhite
    {
      get { return new XColor(XKnownColor.GhostWhite); }
    }

    /// <summary/>
    public XColor Gold
    {
      get { return new XColor(XKnownColor.Gold); }
    }

    /// <summary/>
    public XColor Goldenrod
    {
      get { return new XColor(XKnownColor.Goldenrod); }
    }

    /// <summary/>
    public XColor Gray
    {
      get { return new XColor(XKnownColor.Gray); }
    }

    /// <summary/>
    public XColor Green
    {
      // Passing colors.Green to XSolidBrushClass.XSolidBrush(XColor) yields a green fill brush.
      // That method constructs a new brush on every call as well.
      get { return new XColor(XKnownColor.Green); }
    }

    /// <summary/>
    public XColor GreenYellow
    {
      get { return new XColor(XKnownColor.GreenYellow); }
    }

    /// <summary/>
    public XColor Honeydew
    {
      get { return new XColor(XKnownColor.Honeydew); }
    }

    /// <summary/>
    public XColor HotPink
    {
      get { return new XColor(XKnownColor.HotPink); }
    }

    /// <summary/>
    public XColor IndianRed
    {
      get { return new XColor(XKnownColor.IndianRed); }
    }

    /// <summary/>
    public XColor Indigo
    {
      get { return new XColor(XKnownColor.Indigo); }
    }

    /// <summary/>
    public XColor Ivory
    {
      get { return new XColor(XKnownColor.Ivory); }
    }

    /// <summary/>
    public XColor Khaki
    {
      get { return new XColor(XKnownColor.Khaki); }
    }

    /// <summary/>
    public XColor Lavender
    {
      // Lavender and LavenderBlush are separate enum members, and each property must name its own
      // member for the two results to differ.
      get { return new XColor(XKnownColor.Lavender); }
    }

    /// <summary/>
    public XColor LavenderBlush
    {
      get { return new XColor(XKnownColor.LavenderBlush); }
    }

    /// <summary/>
    public XColor LawnGreen
    {
      get { return new XColor(XKnownColor.LawnGreen); }
    }

    /// <summary/>
    public XColor LemonChiffon
    {
      get { return new XColor(XKnownColor.LemonChiffon); }
    }

    /// <summary/>
    public XColor LightBlue
    {
      get { return new XColor(XKnownColor.LightBlue); }
    }

    /// <summary/>
    public XColor LightCoral
    {
      get { return new XColor(XKnownColor.LightCoral); }
    }

    /// <summary/>
    public XColor LightCyan
    {
      get { return new XColor(XKnownColor.LightCyan); }
    }

    /// <summary/>
    public XColor LightGoldenrodYellow
    {
      get { return new XColor(XKnownColor.LightGoldenrodYellow); }
    }

    /// <summary/>
    public XColor LightGray
    {
      // Like every entry, this getter is a one-line wrapper; any validation of the enum value
      // happens inside the XColor constructor.
      get { return new XColor(XKnownColor.LightGray); }
    }

    /// <summary/>
    public XColor LightGreen
    {
      get { return new XColor(XKnownColor.LightGreen); }
    }

    /// <summary/>
    public XColor LightPink
    {
      get { return new XColor(XKnownColor.LightPink); }
    }

    /// <summary/>
    public XColor LightSalmon
    {
      get { return new XColor(XKnownColor.LightSalmon); }
    }

    /// <summary/>
    public XColor LightSeaGreen
    {
      get { return new XColor(XKnownColor.LightSeaGreen); }
    }

    /// <summary/>
    public XColor LightSkyBlue
    {
      get { return new XColor(XKnownColor.LightSkyBlue); }
    }

    /// <summary/>
    public XColor LightSlateGray
    {
      get { return new XColor(XKnownColor.LightSlateGray); }
    }

    /// <summary/>
    public XColor LightSteelBlue
    {
      get { return new XColor(XKnownColor.LightSteelBlue); }
    }

    /// <summary/>
    public XColor LightYellow
    {
      get { return new XColor(XKnownColor.LightYellow); }
    }

    /// <summary/>
    public XColor Lime
    {
      // Lime and LimeGreen read different XKnownColor members. Callers choose between them by
      // property name, and the wrapper never substitutes one for the other.
      get { return new XColor(XKnownColor.Lime); }
    }

    /// <summary/>
    public XColor LimeGreen
    {
      get { return new XColor(XKnownColor.LimeGreen); }
    }

    /// <summary/>
    public XColor Linen
    {
      get { return new XColor(XKnownColor.Linen); }
    }

    /// <summary/>
    public XColor Magenta
    {
      get { return new XColor(XKnownColor.Magenta); }
    }

    /// <summary/>
    public XColor Maroon
    {
      get { return new XColor(XKnownColor.Maroon); }
    }

    /// <summary/>
    public XColor MediumAquamarine
    {
      get { return new XColor(XKnownColor.MediumAquamarine); }
    }

    /// <summary/>
    public XColor MediumBlue
    {
      get { return new XColor(XKnownColor.MediumBlue); }
    }

    /// <summary/>
    public XColor MediumOrchid
    {
      get { return new XColor(XKnownColor.MediumOrchid); }
    }

    /// <summary/>
    public XColor MediumPurple
    {
      get { return new XColor(XKnownColor.MediumPurple); }
    }

    /// <summary/>
    public XColor MediumSeaGreen
    {
      // Code written against this class uses property syntax such as colors.MediumSeaGreen, which
      // corresponds to new XColor(XKnownColor.MediumSeaGreen) in code that names the enum
      // directly.
      get { return new XColor(XKnownColor.MediumSeaGreen); }
    }

    /// <summary/>
    public XColor MediumSlateBlue
    {
      get { return new XColor(XKnownColor.MediumSlateBlue); }
    }

    /// <summary/>
    public XColor MediumSpringGreen
    {
      get { return new XColor(XKnownColor.MediumSpringGreen); }
    }

    /// <summary/>
    public XColor MediumTurquoise
    {
      get { return new XColor(XKnownColor.MediumTurquoise); }
    }

    /// <summary/>
    public XColor MediumVioletRed
    {
      get { return new XColor(XKnownColor.MediumVioletRed); }
    }

    /// <summary/>
    public XColor MidnightBlue
    {
      get { return new XColor(XKnownColor.MidnightBlue); }
    }

    /// <summary/>
    public XColor MintCream
    {
      get { return new XColor(XKnownColor.MintCream); }
    }

    /// <summary/>
    public XColor MistyRose
    {
      get { return new XColor(XKnownColor.MistyRose); }
    }

    /// <summary/>
    public XColor Moccasin
    {
      get { return new XColor(XKnownColor.Moccasin); }
    }

    /// <summary/>
    public XColor NavajoWhite
    {
      get { return new XColor(XKnownColor.NavajoWhite); }
    }

    /// <summary/>
    public XColor Navy
    {
      // Navy follows NavajoWhite because of the name ordering used for all entries, not because of
      // any relation between the colors.
      get { return new XColor(XKnownColor.Navy); }
    }

    /// <summary/>
    public XColor OldLace
    {
      get { return new XColor(XKnownColor.OldLace); }
    }

    /// <summary/>
    public XColor Olive
    {
      get { return new XColor(XKnownColor.Olive); }
    }

    /// <summary/>
    public XColor OliveDrab
    {
      get { return new XColor(XKnownColor.OliveDrab); }
    }

    /// <summary/>
    public XColor Orange
    {
      get { return new XColor(XKnownColor.Orange); }
    }

    /// <summary/>
    public XColor OrangeRed
    {
      get { return new XColor(XKnownColor.OrangeRed); }
    }

    /// <summary/>
    public XColor Orchid
    {
      get { return new XColor(XKnownColor.Orchid); }
    }

    /// <summary/>
    public XColor PaleGoldenrod
    {
      get { return new XColor(XKnownColor.PaleGoldenrod); }
    }

    /// <summary/>
    public XColor PaleGreen
    {
      get { return new XColor(XKnownColor.PaleGreen); }
    }

    /// <summary/>
    public XColor PaleTurquoise
    {
      get { return new XColor(XKnownColor.PaleTurquoise); }
    }

    /// <summary/>
    public XColor PaleVioletRed
    {
      // The result can be used anywhere an XColor is accepted, including XPenClass.XPen(XColor)
      // for an outline in this color.
      get { return new XColor(XKnownColor.PaleVioletRed); }
    }

    /// <summary/>
    public XColor PapayaWhip
    {
      get { return new XColor(XKnownColor.PapayaWhip); }
    }

    /// <summary/>
    public XColor PeachPuff
    {
      get { return new XColor(XKnownColor.PeachPuff); }
    }

    /// <summary/>
    public XColor Peru
    {
      get { return new XColor(XKnownColor.Peru); }
    }

    /// <summary/>
    public XColor Pink
    {
      get { return new XColor(XKnownColor.Pink); }
    }

    /// <summary/>
    public XColor Plum
    {
      get { return new XColor(XKnownColor.Plum); }
    }

    /// <summary/>
    public XColor PowderBlue
    {
      get { return new XColor(XKnownColor.PowderBlue); }
    }

    /// <summary/>
    public XColor Purple
    {
      get { return new XColor(XKnownColor.Purple); }
    }

    /// <summary/>
    public XColor Red
    {
      // Example: XPenClass.XPen(colors.Red, 2) builds a red pen 2 wide, whereas XPensClass.Red
      // hands back the pen that XPens supplies.
      get { return new XColor(XKnownColor.Red); }
    }

    /// <summary/>
    public XColor RosyBrown
    {
      get { return new XColor(XKnownColor.RosyBrown); }
    }

    /// <summary/>
    public XColor RoyalBlue
    {
      get { return new XColor(XKnownColor.RoyalBlue); }
    }

    /// <summary/>
    public XColor SaddleBrown
    {
      get { return new XColor(XKnownColor.SaddleBrown); }
    }

    /// <summary/>
    public XColor Salmon
    {
      get { return new XColor(XKnownColor.Salmon); }
    }

    /// <summary/>
    public XColor SandyBrown
    {
      get { return new XColor(XKnownColor.SandyBrown); }
    }

    /// <summary/>
    public XColor SeaGreen
    {
      get { return new XColor(XKnownColor.SeaGreen); }
    }

    /// <summary/>
    public XColor SeaShell
    {
      get { return new XColor(XKnownColor.SeaShell); }
    }

    /// <summary/>
    public XColor Sienna
    {
      get { return new XColor(XKnownColor.Sienna); }
    }

    /// <summary/>
    public XColor Silver
    {
      // Silver sits between Sienna and SkyBlue in the name ordering; new entries keep to the same
      // ordering so the list stays searchable.
      get { return new XColor(XKnownColor.Silver); }
    }

    /// <summary/>
    public XColor SkyBlue
    {
      get { return new XColor(XKnownColor.SkyBlue); }
    }

    /// <summary/>
    public XColor SlateBlue
    {
      get { return new XColor(XKnownColor.SlateBlue); }
    }

    /// <summary/>
    public XColor SlateGray
    {
      get { return new XColor(XKnownColor.SlateGray); }
    }

    /// <summary/>
    public XColor Snow
    {
      get { return new XColor(XKnownColor.Snow); }
    }

    /// <summary/>
    public XColor SpringGreen
    {
      get { return new XColor(XKnownColor.SpringGreen); }
    }

    /// <summary/>
    public XColor SteelBlue
    {
      get { return new XColor(XKnownColor.SteelBlue); }
    }

    /// <summary/>
    public XColor Tan
    {
      get { return new XColor(XKnownColor.Tan); }
    }

    /// <summary/>
    public XColor Teal
    {
      get { return new XColor(XKnownColor.Teal); }
    }

    /// <summary/>
    public XColor Thistle
    {
      get { return new XColor(XKnownColor.Thistle); }
    }

    /// <summary/>
    public XColor Tomato
    {
      get { return new XColor(XKnownColor.Tomato); }
    }

    /// <summary/>
    public XColor Transparent
    {
      // Transparent is mapped exactly like every other entry. How a pen or brush made from it
      // renders depends on XColor and the drawing code, not on this getter.
      get { return new XColor(XKnownColor.Transparent); }
    }

    /// <summary/>
    public XColor Turquoise
    {
      get { return new XColor(XKnownColor.Turquoise); }
    }

    /// <summary/>
    public XColor Violet
    {
      get { return new XColor(XKnownColor.Violet); }
    }

    /// <summary/>
    public XColor Wheat
    {
      get { return new XColor(XKnownColor.Wheat); }
    }

    /// <summary/>
    public XColor White
    {
      // Combined with XSolidBrushClass.XSolidBrush(XColor), colors.White gives a white fill brush.
      get { return new XColor(XKnownColor.White); }
    }

    /// <summary/>
    public XColor WhiteSmoke
    {
      get { return new XColor(XKnownColor.WhiteSmoke); }
    }

    /// <summary/>
    public XColor Yellow
    {
      // Yellow and YellowGreen read different enum members, so a typo in either argument changes
      // the color without any build error, provided the other name exists.
      get { return new XColor(XKnownColor.Yellow); }
    }

    /// <summary/>
    public XColor YellowGreen
    {
      // Last entry. The class has no fallback member, so a name missing from this list must be
      // taken from XKnownColor directly if that enum has it.
      get { return new XColor(XKnownColor.YellowGreen); }
    }
  }
}
