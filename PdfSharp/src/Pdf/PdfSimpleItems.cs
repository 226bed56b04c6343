using System.Globalization;
using System.Text;
using PdfSharp.Pdf.IO;

namespace PdfSharp.Pdf
{
    /// <summary>
    /// A PDF name; Value keeps its leading slash.
    /// </summary>
    public sealed class PdfName : PdfItem
    {
        internal PdfName(string value)
        {
            Value = value;
        }

        internal string Value { get; }

        /// <summary>
        /// Writes the name (Latin-1) with #xx for white space, delimiters and characters outside ASCII.
        /// </summary>
        internal static string Escape(string name)
        {
            StringBuilder builder = new StringBuilder("/");
            foreach (char c in name.Substring(1))
            {
                if (c <= 32 || c >= 127 || "#/%()<>[]{}".IndexOf(c) >= 0)
                    builder.Append('#').Append(((int)c).ToString("X2"));
                else
                    builder.Append(c);
            }
            return builder.ToString();
        }

        public override string ToString()
        {
            return Value;
        }

        internal override void WriteValue(PdfWriter writer)
        {
            writer.WriteRaw(Escape(Value));
        }
    }

    /// <summary>
    /// A PDF string held as its bytes; written in hex when Hex is set.
    /// </summary>
    public sealed class PdfString : PdfItem
    {
        internal PdfString(byte[] bytes, bool hex)
        {
            Bytes = bytes;
            Hex = hex;
        }

        /// <summary>
        /// Makes a text string: PDFDocEncoding's Latin-1 part where it fits, else UTF-16BE with
        /// its byte order mark.
        /// </summary>
        internal PdfString(string text)
        {
            bool latin = true;
            foreach (char c in text)
                latin &= c < 256;
            Bytes = latin ? Encoding.GetEncoding(28591).GetBytes(text)
                : Encoding.BigEndianUnicode.GetBytes("\uFEFF" + text);
        }

        internal byte[] Bytes { get; set; }

        internal bool Hex { get; }

        /// <summary>
        /// The string as text, read as UTF-16BE after a byte order mark, else as Latin-1.
        /// </summary>
        internal string Value
        {
            get
            {
                if (Bytes.Length >= 2 && Bytes[0] == 0xFE && Bytes[1] == 0xFF)
                    return Encoding.BigEndianUnicode.GetString(Bytes, 2, Bytes.Length - 2);
                return Encoding.GetEncoding(28591).GetString(Bytes);
            }
        }

        internal override void WriteValue(PdfWriter writer)
        {
            StringBuilder builder = new StringBuilder(Hex ? "<" : "(");
            foreach (byte b in Bytes)
            {
                if (Hex)
                    builder.Append(b.ToString("X2"));
                else if (b == '(' || b == ')' || b == '\\')
                    builder.Append('\\').Append((char)b);
                else if (b == '\r')
                    builder.Append("\\r");
                else
                    builder.Append((char)b);
            }
            writer.WriteRaw(builder.Append(Hex ? ">" : ")").ToString());
        }
    }

    /// <summary>
    /// A PDF integer.
    /// </summary>
    public sealed class PdfInteger : PdfItem
    {
        internal PdfInteger(long value)
        {
            Value = value;
        }

        internal long Value { get; }

        internal override void WriteValue(PdfWriter writer)
        {
            writer.WriteRaw(Value.ToString(CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// A PDF real number.
    /// </summary>
    public sealed class PdfReal : PdfItem
    {
        internal PdfReal(double value)
        {
            Value = value;
        }

        internal double Value { get; }

        internal static string Format(double value)
        {
            return value.ToString("0.####", CultureInfo.InvariantCulture);
        }

        internal override void WriteValue(PdfWriter writer)
        {
            writer.WriteRaw(Format(Value));
        }
    }

    /// <summary>
    /// A PDF boolean.
    /// </summary>
    public sealed class PdfBoolean : PdfItem
    {
        internal PdfBoolean(bool value)
        {
            Value = value;
        }

        internal bool Value { get; }

        internal override void WriteValue(PdfWriter writer)
        {
            writer.WriteRaw(Value ? "true" : "false");
        }
    }

    /// <summary>
    /// The PDF null object.
    /// </summary>
    public sealed class PdfNull : PdfItem
    {
        internal static readonly PdfNull Value = new PdfNull();

        PdfNull()
        {
        }

        internal override void WriteValue(PdfWriter writer)
        {
            writer.WriteRaw("null");
        }
    }
}
