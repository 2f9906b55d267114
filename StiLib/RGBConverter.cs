/*
 * Reads an uncompressed 16-bit STI image pixel by pixel after the header and scales each colour
 * channel, found by its mask, to 0 to 255. Alpha is ignored and both offsets are zero.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace StiLib
{
    /// <summary>
    /// Reads the 16-bit RGB image of an STI file, its colours laid out by the header's masks.
    /// </summary>
    public static class RGBConverter
    {
        public static ExtendedBitmap GetBitmap(StciData si)
        {
            Bitmap bm = new Bitmap(si.Width, si.Height, PixelFormat.Format32bppArgb);
            using (BinaryReader reader = new BinaryReader(File.OpenRead(si.FileName)))
            {
                reader.BaseStream.Seek(si.Offset + StciData.HeaderSize, SeekOrigin.Begin);
                for (int y = 0; y < si.Height; y++)
                    for (int x = 0; x < si.Width; x++)
                    {
                        uint pixel = reader.ReadUInt16();
                        bm.SetPixel(x, y, Color.FromArgb(channel(pixel, si.RedMask), channel(pixel, si.GreenMask), channel(pixel, si.BlueMask)));
                    }
            }
            return new ExtendedBitmap(bm, 0, 0);
        }

        static int channel(uint pixel, uint mask)
        {
            // A channel with no mask is 0.
            if (mask == 0)
                return 0;
            uint value = pixel & mask;
            // Shifts value and mask down together until the lowest bit of the mask is set.
            for (; (mask & 1) == 0; mask >>= 1)
                value >>= 1;
            // A green mask of 0x07E0 becomes 0x3F, so a field of 32 gives 32 * 255 / 63 = 129.
            return (int)(value * 255 / mask);
        }
    }
}
