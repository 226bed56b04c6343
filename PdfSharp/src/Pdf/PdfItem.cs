using System;
using PdfSharp.Pdf.IO;

namespace PdfSharp.Pdf
{
    /// <summary>
    /// Carries the output offset at which an item starts or ends.
    /// </summary>
    internal class PdfItemEventArgs : EventArgs
    {
        public int Position { get; set; }
    }

    /// <summary>
    /// Base of every PDF value. BeforeWrite and AfterWrite report the byte offsets just before and
    /// just after the item's own bytes in the written file.
    /// </summary>
    public abstract class PdfItem
    {
        internal event EventHandler<PdfItemEventArgs> BeforeWrite;

        internal event EventHandler<PdfItemEventArgs> AfterWrite;

        internal void Write(PdfWriter writer)
        {
            BeforeWrite?.Invoke(this, new PdfItemEventArgs { Position = writer.Position });
            WriteValue(writer);
            AfterWrite?.Invoke(this, new PdfItemEventArgs { Position = writer.Position });
        }

        internal abstract void WriteValue(PdfWriter writer);
    }

    /// <summary>
    /// A dictionary or an array, which may stand in the file as an indirect object of its own.
    /// </summary>
    public abstract class PdfObject : PdfItem
    {
        /// <summary>
        /// True when the object is written as "n 0 obj" and referred to as "n 0 R".
        /// </summary>
        internal bool IsIndirect { get; set; }
    }
}
