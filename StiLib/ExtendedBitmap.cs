using System.Drawing;

namespace StiLib
{
    /// <summary>
    /// A frame: its bitmap, its offsets and, for an STI animation, its 16 bytes of application data.
    /// </summary>
    public class ExtendedBitmap
    {
        public ExtendedBitmap(Bitmap bm, int offsetX, int offsetY)
        {
            Bm = bm;
            OffsetX = offsetX;
            OffsetY = offsetY;
        }

        public Bitmap Bm { get; set; }
        public int OffsetX { get; set; }
        public int OffsetY { get; set; }
        public byte[] ApplicationData { get; set; }

        public ExtendedBitmap Clone()
        {
            // The bitmap is copied, but the ApplicationData array is shared with the original.
            ExtendedBitmap clone = new ExtendedBitmap((Bitmap)Bm.Clone(), OffsetX, OffsetY);
            clone.ApplicationData = ApplicationData;
            return clone;
        }
    }
}
