/*
 * Records where a PDF item's output begins and ends by hooking its write events.
 */
namespace PdfSharp.Signatures
{
    using PdfSharp.Pdf;
    internal class PositionTracker
    {
        public PdfItem Item { get; private set; }

        public int Start { get; private set; }

        public int End { get; private set; }

        /// <summary>
        /// Must exist before the item is written, else Start and End stay zero.
        /// </summary>
        public PositionTracker(PdfItem item)
        {
            Item = item;
            Item.BeforeWrite += (s, e) => Start = e.Position;
            Item.AfterWrite += (s, e) => End = e.Position;
        }
    }
}
