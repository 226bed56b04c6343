using System;

namespace PdfSharp.Drawing
{
  /// <summary>
  /// An ARGB color with 8 bits per channel.
  /// </summary>
  public struct XColor
  {
    // ARGB values of the known colors as 0xAARRGGBB, indexed by the XKnownColor value. They equal
    // the values System.Drawing gives its known colors of the same names.
    static readonly uint[] KnownColorArgb =
    {
      0xFFF0F8FF, 0xFFFAEBD7, 0xFF00FFFF, 0xFF7FFFD4, // 0: AliceBlue, AntiqueWhite, Aqua, Aquamarine
      0xFFF0FFFF, 0xFFF5F5DC, 0xFFFFE4C4, 0xFF000000, // 4: Azure, Beige, Bisque, Black
      0xFFFFEBCD, 0xFF0000FF, 0xFF8A2BE2, 0xFFA52A2A, // 8: BlanchedAlmond, Blue, BlueViolet, Brown
      0xFFDEB887, 0xFF5F9EA0, 0xFF7FFF00, 0xFFD2691E, // 12: BurlyWood, CadetBlue, Chartreuse, Chocolate
      0xFFFF7F50, 0xFF6495ED, 0xFFFFF8DC, 0xFFDC143C, // 16: Coral, CornflowerBlue, Cornsilk, Crimson
      0xFF00FFFF, 0xFF00008B, 0xFF008B8B, 0xFFB8860B, // 20: Cyan, DarkBlue, DarkCyan, DarkGoldenrod
      0xFFA9A9A9, 0xFF006400, 0xFFBDB76B, 0xFF8B008B, // 24: DarkGray, DarkGreen, DarkKhaki, DarkMagenta
      0xFF556B2F, 0xFFFF8C00, 0xFF9932CC, 0xFF8B0000, // 28: DarkOliveGreen, DarkOrange, DarkOrchid, DarkRed
      0xFFE9967A, 0xFF8FBC8B, 0xFF483D8B, 0xFF2F4F4F, // 32: DarkSalmon, DarkSeaGreen, DarkSlateBlue, DarkSlateGray
      0xFF00CED1, 0xFF9400D3, 0xFFFF1493, 0xFF00BFFF, // 36: DarkTurquoise, DarkViolet, DeepPink, DeepSkyBlue
      0xFF696969, 0xFF1E90FF, 0xFFB22222, 0xFFFFFAF0, // 40: DimGray, DodgerBlue, Firebrick, FloralWhite
      0xFF228B22, 0xFFFF00FF, 0xFFDCDCDC, 0xFFF8F8FF, // 44: ForestGreen, Fuchsia, Gainsboro, GhostWhite
      0xFFFFD700, 0xFFDAA520, 0xFF808080, 0xFF008000, // 48: Gold, Goldenrod, Gray, Green
      0xFFADFF2F, 0xFFF0FFF0, 0xFFFF69B4, 0xFFCD5C5C, // 52: GreenYellow, Honeydew, HotPink, IndianRed
      0xFF4B0082, 0xFFFFFFF0, 0xFFF0E68C, 0xFFE6E6FA, // 56: Indigo, Ivory, Khaki, Lavender
      0xFFFFF0F5, 0xFF7CFC00, 0xFFFFFACD, 0xFFADD8E6, // 60: LavenderBlush, LawnGreen, LemonChiffon, LightBlue
      0xFFF08080, 0xFFE0FFFF, 0xFFFAFAD2, 0xFFD3D3D3, // 64: LightCoral, LightCyan, LightGoldenrodYellow, LightGray
      0xFF90EE90, 0xFFFFB6C1, 0xFFFFA07A, 0xFF20B2AA, // 68: LightGreen, LightPink, LightSalmon, LightSeaGreen
      0xFF87CEFA, 0xFF778899, 0xFFB0C4DE, 0xFFFFFFE0, // 72: LightSkyBlue, LightSlateGray, LightSteelBlue, LightYellow
      0xFF00FF00, 0xFF32CD32, 0xFFFAF0E6, 0xFFFF00FF, // 76: Lime, LimeGreen, Linen, Magenta
      0xFF800000, 0xFF66CDAA, 0xFF0000CD, 0xFFBA55D3, // 80: Maroon, MediumAquamarine, MediumBlue, MediumOrchid
      0xFF9370DB, 0xFF3CB371, 0xFF7B68EE, 0xFF00FA9A, // 84: MediumPurple, MediumSeaGreen, MediumSlateBlue, MediumSpringGreen
      0xFF48D1CC, 0xFFC71585, 0xFF191970, 0xFFF5FFFA, // 88: MediumTurquoise, MediumVioletRed, MidnightBlue, MintCream
      0xFFFFE4E1, 0xFFFFE4B5, 0xFFFFDEAD, 0xFF000080, // 92: MistyRose, Moccasin, NavajoWhite, Navy
      0xFFFDF5E6, 0xFF808000, 0xFF6B8E23, 0xFFFFA500, // 96: OldLace, Olive, OliveDrab, Orange
      0xFFFF4500, 0xFFDA70D6, 0xFFEEE8AA, 0xFF98FB98, // 100: OrangeRed, Orchid, PaleGoldenrod, PaleGreen
      0xFFAFEEEE, 0xFFDB7093, 0xFFFFEFD5, 0xFFFFDAB9, // 104: PaleTurquoise, PaleVioletRed, PapayaWhip, PeachPuff
      0xFFCD853F, 0xFFFFC0CB, 0xFFDDA0DD, 0xFFB0E0E6, // 108: Peru, Pink, Plum, PowderBlue
      0xFF800080, 0xFFFF0000, 0xFFBC8F8F, 0xFF4169E1, // 112: Purple, Red, RosyBrown, RoyalBlue
      0xFF8B4513, 0xFFFA8072, 0xFFF4A460, 0xFF2E8B57, // 116: SaddleBrown, Salmon, SandyBrown, SeaGreen
      0xFFFFF5EE, 0xFFA0522D, 0xFFC0C0C0, 0xFF87CEEB, // 120: SeaShell, Sienna, Silver, SkyBlue
      0xFF6A5ACD, 0xFF708090, 0xFFFFFAFA, 0xFF00FF7F, // 124: SlateBlue, SlateGray, Snow, SpringGreen
      0xFF4682B4, 0xFFD2B48C, 0xFF008080, 0xFFD8BFD8, // 128: SteelBlue, Tan, Teal, Thistle
      0xFFFF6347, 0x00FFFFFF, 0xFF40E0D0, 0xFFEE82EE, // 132: Tomato, Transparent, Turquoise, Violet
      0xFFF5DEB3, 0xFFFFFFFF, 0xFFF5F5F5, 0xFFFFFF00, // 136: Wheat, White, WhiteSmoke, Yellow
      0xFF9ACD32  // 140: YellowGreen
    };

    // False only for Empty (and for default(XColor), which is the same value), so IsEmpty can tell
    // Empty apart from a real color whose channels happen to be zero.
    readonly bool notEmpty;
    readonly byte a;
    readonly byte r;
    readonly byte g;
    readonly byte b;

    /// <summary>
    /// Initializes a new XColor with the ARGB value of a known color.
    /// </summary>
    /// <param name="color">The known color.</param>
    /// <exception cref="ArgumentOutOfRangeException">The value is not an XKnownColor member.</exception>
    public XColor(XKnownColor color)
    {
      int index = (int)color;
      if (index < 0 || index >= KnownColorArgb.Length)
        throw new ArgumentOutOfRangeException("color", color, "Not a known color.");
      uint argb = KnownColorArgb[index];
      a = (byte)(argb >> 24);
      r = (byte)(argb >> 16);
      g = (byte)(argb >> 8);
      b = (byte)argb;
      notEmpty = true;
    }

    /// <summary>
    /// Gets the empty color, which is no color at all. All its channels are zero.
    /// </summary>
    public static XColor Empty
    {
      get { return new XColor(); }
    }

    /// <summary>
    /// Creates an XColor with the ARGB value of a known color.
    /// </summary>
    /// <param name="color">The known color.</param>
    /// <returns>The color.</returns>
    /// <exception cref="ArgumentOutOfRangeException">The value is not an XKnownColor member.</exception>
    public static XColor FromKnownColor(XKnownColor color)
    {
      return new XColor(color);
    }

    /// <summary>
    /// Gets a value indicating whether this is the empty color.
    /// </summary>
    public bool IsEmpty
    {
      get { return !notEmpty; }
    }

    /// <summary>
    /// Gets the alpha channel, from 0 (fully transparent) to 255 (opaque).
    /// </summary>
    public byte A
    {
      get { return a; }
    }

    /// <summary>
    /// Gets the red channel.
    /// </summary>
    public byte R
    {
      get { return r; }
    }

    /// <summary>
    /// Gets the green channel.
    /// </summary>
    public byte G
    {
      get { return g; }
    }

    /// <summary>
    /// Gets the blue channel.
    /// </summary>
    public byte B
    {
      get { return b; }
    }
  }
}
