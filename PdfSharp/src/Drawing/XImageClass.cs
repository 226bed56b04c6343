using System.IO;

namespace PdfSharp.Drawing
{
  /// <summary>
  /// Helper class for XNet.NET name space difference.
  /// </summary>
  public class XImageClass
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    public XImageClass()
    { }

    /// <summary>
    /// Creates an XImage from the specified file.
    /// </summary>
    public XImage FromFile(string path)
    {
      // This forwards to XImage.FromFile, so a missing or unreadable file fails there. ExistsFile
      // can be checked first.
      return XImage.FromFile(path);
    }

    /// <summary>
    /// Create an PdfImage from the specified stream.
    /// </summary>
    public XImage FromStream(Stream stream)
    {
      // The caller keeps ownership of the stream. It is not disposed here.
      return XImage.FromStream(stream);
    }

    /// <summary>
    /// Create an PdfImage from the specified Memory.
    /// </summary>
    public XImage FromMemory(byte[] buffer)
    {
      // The MemoryStream is disposed as soon as FromStream returns, so this works only if the
      // image has read everything it needs by then. A null buffer throws ArgumentNullException
      // from the MemoryStream constructor.
      using (Stream stream = new MemoryStream(buffer))
        return FromStream(stream);
    }

    /// <summary>
    /// Gets a value indicating whether the specified physical file exists.
    /// </summary>
    public bool ExistsFile(string path)
    {
      // This only reports whether the path exists. It does not check that the file is a readable
      // image.
      return XImage.ExistsFile(path);
    }

  }
}
