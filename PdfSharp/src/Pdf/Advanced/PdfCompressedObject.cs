/*
 * Records which containing object holds an object, and at what index, for debugging output.
 */
namespace PdfSharp.Pdf.Advanced
{
    class PdfCompressedObject
    {

        public int ObjectId { get; private set; }
        internal int ContainingObjectId { get; private set; }
        internal int IndexInContainer { get; private set; }

        public PdfCompressedObject(int objectId, int containerId, int containerIndex)
        {
            this.ObjectId = objectId;
            this.ContainingObjectId = containerId;
            this.IndexInContainer = containerIndex;
        }

        public override string ToString()
        {
            // Prints the id with a fixed 0, then the container and index, so ids 5, 12 and index 3
            // give "[5 0] <- [12 #3]".
            return "[" + this.ObjectId + " 0] <- [" + this.ContainingObjectId + " #" + this.IndexInContainer + "]";
        }
    }
}
