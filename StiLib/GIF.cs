using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace StiLib
{
    public static class GIF
    {
        /// <summary>
        /// One frame a GIF image, chosen by foreshortening as IndexedConverter chooses them;
        /// hasLocalPalette tells whether an image of the file carries its own colour table.
        /// </summary>
        public static List<ExtendedBitmap> ConvertGifToBitmaps(string fileName, int foreshortening, out bool hasLocalPalette)
        {
            // The whole file is read a second time for the palette scan.
            hasLocalPalette = HasLocalPalette(File.ReadAllBytes(fileName));
            List<ExtendedBitmap> frames = new List<ExtendedBitmap>();
            using (Image image = Image.FromFile(fileName))
            {
                // The first dimension holds the frames of an animated GIF.
                FrameDimension dimension = new FrameDimension(image.FrameDimensionsList[0]);
                int first, count;
                IndexedConverter.Direction(image.GetFrameCount(dimension), foreshortening, out first, out count);
                // Takes frames first up to first + count - 1.
                for (int i = first; i < first + count; i++)
                {
                    image.SelectActiveFrame(dimension, i);
                    // Copies the active frame, so it outlives the disposed image.
                    frames.Add(new ExtendedBitmap(new Bitmap(image), 0, 0));
                }
            }
            return frames;
        }

        // Walks the blocks after the logical screen descriptor (and its global colour table)
        // up to the trailer, looking at the flags of each image descriptor.
        static bool HasLocalPalette(byte[] gif)
        {
            // 6-byte header plus 7-byte logical screen descriptor. Byte 10 bit 7 flags a global
            // table of 3 << (N + 1) bytes for low bits N; N = 7 gives 768.
            int position = 13;
            if ((gif[10] & 0x80) != 0)
                position += 3 << ((gif[10] & 7) + 1);
            // 0x3B is the trailer.
            while (gif[position] != 0x3B)
            {
                // 0x2C starts an image descriptor, whose byte 9 bit 7 flags a local colour table.
                if (gif[position] == 0x2C)
                {
                    if ((gif[position + 9] & 0x80) != 0)
                        return true;
                    // Skips the 10-byte descriptor and the LZW minimum code size byte.
                    position += 11;
                }
                else
                    position += 2;
                // Data sub-blocks: a length byte, then that many bytes, up to a zero-length block.
                while (gif[position] != 0)
                    position += gif[position] + 1;
                position++;
            }
            return false;
        }
    }
}
