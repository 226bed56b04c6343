using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts.OpenType;

namespace PdfSharp.Fonts
{
    /// <summary>
    /// Finds the TrueType file of a font among the machine's fonts (the Windows font folder, or
    /// /usr/share/fonts elsewhere) and keeps one descriptor per file. A family that is not installed
    /// falls back to DejaVu Sans, then to the first font found.
    /// </summary>
    internal static class FontDescriptorCache
    {
        const string FallbackFamily = "DejaVu Sans";

        static readonly object Sync = new object();
        static readonly Dictionary<string, OpenTypeDescriptor> DescriptorsByPath = new Dictionary<string, OpenTypeDescriptor>(StringComparer.Ordinal);
        static List<Face> faces;

        /// <summary>
        /// Returns the descriptor of the installed face that best fits the font's family and style.
        /// Throws InvalidOperationException when the machine has no usable TrueType font.
        /// </summary>
        public static OpenTypeDescriptor GetOrCreateDescriptorFor(XFont font)
        {
            if (font == null)
                throw new ArgumentNullException(nameof(font));
            lock (Sync)
            {
                if (faces == null)
                    faces = ScanFaces();
                Face face = Choose(font.FamilyName, font.Style) ?? Choose(FallbackFamily, font.Style)
                    ?? (faces.Count > 0 ? faces[0] : null);
                if (face == null)
                    throw new InvalidOperationException("No TrueType font file was found on this machine.");
                if (!DescriptorsByPath.TryGetValue(face.Path, out OpenTypeDescriptor descriptor))
                {
                    descriptor = new OpenTypeDescriptor(File.ReadAllBytes(face.Path));
                    DescriptorsByPath.Add(face.Path, descriptor);
                }
                return descriptor;
            }
        }

        /// <summary>
        /// Picks a face of the family: the one with the wanted bold and italic bits, else one with
        /// neither, else any; among equals the weight closest to 400 (700 for bold) wins. Returns
        /// null when the family is not installed.
        /// </summary>
        static Face Choose(string familyName, XFontStyle style)
        {
            bool bold = (style & XFontStyle.Bold) != 0, italic = (style & XFontStyle.Italic) != 0;
            int weight = bold ? 700 : 400;
            Face best = null;
            int bestRank = 0;
            foreach (Face face in faces)
            {
                if (!string.Equals(face.FamilyName, familyName, StringComparison.OrdinalIgnoreCase))
                    continue;
                int rank = face.IsBold == bold && face.IsItalic == italic ? 3 : !face.IsBold && !face.IsItalic ? 2 : 1;
                if (best == null || rank > bestRank
                    || rank == bestRank && Math.Abs(face.WeightClass - weight) < Math.Abs(best.WeightClass - weight))
                {
                    best = face;
                    bestRank = rank;
                }
            }
            return best;
        }

        /// <summary>
        /// Reads the names and style of every .ttf file under the font folder, in path order so that
        /// the choice among equal faces is the same on every run. Files that fail to parse are skipped.
        /// </summary>
        static List<Face> ScanFaces()
        {
            string folder = Environment.OSVersion.Platform == PlatformID.Win32NT
                ? Environment.GetFolderPath(Environment.SpecialFolder.Fonts)
                : "/usr/share/fonts";
            List<string> paths = new List<string>();
            CollectFontFiles(folder, paths);
            paths.Sort(StringComparer.Ordinal);
            List<Face> result = new List<Face>();
            foreach (string path in paths)
            {
                try
                {
                    OpenTypeDescriptor descriptor = new OpenTypeDescriptor(File.ReadAllBytes(path));
                    result.Add(new Face
                    {
                        Path = path,
                        FamilyName = descriptor.FamilyName,
                        IsBold = descriptor.IsBold,
                        IsItalic = descriptor.IsItalic,
                        WeightClass = descriptor.WeightClass,
                    });
                }
                catch (Exception)
                {
                    // Not a font we can read: leave it out.
                }
            }
            return result;
        }

        static void CollectFontFiles(string folder, List<string> paths)
        {
            if (string.IsNullOrEmpty(folder))
                return;
            try
            {
                foreach (string file in Directory.GetFiles(folder))
                    if (file.EndsWith(".ttf", StringComparison.OrdinalIgnoreCase))
                        paths.Add(file);
                foreach (string subfolder in Directory.GetDirectories(folder))
                    CollectFontFiles(subfolder, paths);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                // A missing or unreadable folder has no fonts for us.
            }
        }

        /// <summary>
        /// What the choice needs to know of one font file.
        /// </summary>
        sealed class Face
        {
            public string Path;
            public string FamilyName;
            public bool IsBold;
            public bool IsItalic;
            public int WeightClass;
        }
    }
}
