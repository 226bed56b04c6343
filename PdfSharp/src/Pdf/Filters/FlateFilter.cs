/*
 * Decode inflates /FlateDecode data with DeflateStream after stepping over the two-byte zlib
 * header, then reverses PNG row predictors when /DecodeParms asks for them. Encode builds the zlib
 * wrapper by hand: a fixed header, the deflate output, and an Adler-32 of the uncompressed bytes.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace PdfSharp.Pdf.Filters
{
    /// <summary>
    /// The /FlateDecode filter: zlib data, with the PNG predictors of /DecodeParms undone.
    /// </summary>
    internal static class FlateFilter
    {
        public static byte[] Decode(byte[] data, PdfDictionary parms)
        {
            MemoryStream output = new MemoryStream();
            // The two bytes of the zlib header come before the raw deflate data.
            using (DeflateStream inflater = new DeflateStream(new MemoryStream(data, 2, data.Length - 2), CompressionMode.Decompress))
                inflater.CopyTo(output);
            byte[] result = output.ToArray();
            // With no parameters, or a predictor below 10, the inflated bytes come back unchanged.
            // Predictors 10 and up are the PNG ones, where each row carries its own filter type
            // byte.
            int predictor = parms?.Elements.GetInteger("/Predictor") ?? 1;
            if (predictor < 10)
                return result;
            int colors = Math.Max(1, parms.Elements.GetInteger("/Colors"));
            int bits = parms.Elements.ContainsKey("/BitsPerComponent") ? parms.Elements.GetInteger("/BitsPerComponent") : 8;
            int columns = Math.Max(1, parms.Elements.GetInteger("/Columns"));
            // Bytes per pixel and row length round up. For example, 3 colors of 8 bits over 100
            // columns give 3 and 300, and 1 color of 1 bit over 100 columns gives 1 and 13.
            return UndoPngPredictor(result, (colors * bits + 7) / 8, (columns * colors * bits + 7) / 8);
        }

        static byte[] UndoPngPredictor(byte[] data, int bytesPerPixel, int rowLength)
        {
            // Each stored row is one type byte plus rowLength bytes; a partial last row is dropped
            // by the division.
            int rows = data.Length / (rowLength + 1);
            byte[] output = new byte[rows * rowLength];
            for (int row = 0; row < rows; row++)
            {
                int type = data[row * (rowLength + 1)];
                int source = row * (rowLength + 1) + 1, target = row * rowLength;
                for (int i = 0; i < rowLength; i++)
                {
                    // Neighbours come from output already decoded and count as 0 beyond the left
                    // or top edge.
                    int left = i >= bytesPerPixel ? output[target + i - bytesPerPixel] : 0;
                    int up = row > 0 ? output[target + i - rowLength] : 0;
                    int upLeft = row > 0 && i >= bytesPerPixel ? output[target + i - rowLength - bytesPerPixel] : 0;
                    int value = data[source + i];
                    switch (type)
                    {
                        case 1: value += left; break;
                        case 2: value += up; break;
                        case 3: value += (left + up) / 2; break;
                        case 4: value += Paeth(left, up, upLeft); break;
                    }
                    // The cast wraps sums modulo 256. Type 0 and any type not matched above copy
                    // the byte as is.
                    output[target + i] = (byte)value;
                }
            }
            return output;
        }

        static int Paeth(int left, int up, int upLeft)
        {
            int p = left + up - upLeft;
            int pa = Math.Abs(p - left), pb = Math.Abs(p - up), pc = Math.Abs(p - upLeft);
            // Ties go to left first, then up.
            return pa <= pb && pa <= pc ? left : pb <= pc ? up : upLeft;
        }

        /// <summary>
        /// Compresses data into a zlib stream: header, deflate data, Adler-32.
        /// </summary>
        public static byte[] Encode(byte[] data)
        {
            MemoryStream output = new MemoryStream();
            // 0x78 0x9C is a zlib header for deflate with a 32K window; its check bits make the
            // two bytes a multiple of 31.
            output.WriteByte(0x78);
            output.WriteByte(0x9C);
            // leaveOpen keeps output usable after the deflater is disposed. Disposing flushes the
            // final block, which must happen before the checksum is appended.
            using (DeflateStream deflater = new DeflateStream(output, CompressionMode.Compress, true))
                deflater.Write(data, 0, data.Length);
            uint a = 1, b = 0;
            foreach (byte value in data)
            {
                a = (a + value) % 65521;
                b = (b + a) % 65521;
            }
            // This is Adler-32, with both sums taken modulo 65521 and a starting at 1, written
            // big-endian; empty data gives 0x00000001.
            uint adler = (b << 16) | a;
            output.Write(new[] { (byte)(adler >> 24), (byte)(adler >> 16), (byte)(adler >> 8), (byte)adler }, 0, 4);
            return output.ToArray();
        }
    }
}
