/*
 * Decodes a PCX file into a bitmap. The size comes from the window fields of the 128-byte header,
 * and each scan line is expanded from runs into a buffer holding all its planes, then mapped to
 * colours. With one plane, each byte is an index into the 768-byte palette at the end of the file;
 * with more planes, red, green and blue come from consecutive plane blocks.
 */
using System;
using System.Drawing;
using System.IO;

namespace StiLib
{
    public static class PCX
    {
        /// <summary>
        /// Reads a run-length encoded PCX image: 8-bit with its 256-colour palette at the end of the file,
        /// or 24-bit in three planes (red, green, blue) a scan line.
        /// </summary>
        public static Bitmap ConvertPcxToBitmap(string fileName)
        {
            byte[] pcx = File.ReadAllBytes(fileName);
            // Xmax minus Xmin plus one, so a window from 0 to 319 gives a width of 320.
            int width = BitConverter.ToUInt16(pcx, 8) - BitConverter.ToUInt16(pcx, 4) + 1;
            int height = BitConverter.ToUInt16(pcx, 10) - BitConverter.ToUInt16(pcx, 6) + 1;
            int planes = pcx[65];
            int bytesPerLine = BitConverter.ToUInt16(pcx, 66);
            // The last 768 bytes of the file hold 256 RGB triples.
            int palette = pcx.Length - 768;
            byte[] line = new byte[planes * bytesPerLine];
            Bitmap bm = new Bitmap(width, height);
            int position = 128;
            for (int y = 0; y < height; y++)
            {
                // Each line decodes planes times bytesPerLine bytes; bytesPerLine may be larger
                // than width, and that padding is decoded but not drawn.
                for (int i = 0; i < line.Length; )
                {
                    byte value = pcx[position++];
                    int count = 1;
                    // Two top bits set mark a run, so 0xC3 repeats the next byte 3 times; any
                    // other byte is one pixel by itself.
                    if ((value & 0xC0) == 0xC0)
                    {
                        count = value & 0x3F;
                        value = pcx[position++];
                    }
                    for (; count > 0; count--)
                        line[i++] = value;
                }
                for (int x = 0; x < width; x++)
                {
                    if (planes == 1)
                        bm.SetPixel(x, y, Color.FromArgb(pcx[palette + 3 * line[x]], pcx[palette + 3 * line[x] + 1], pcx[palette + 3 * line[x] + 2]));
                    else
                        bm.SetPixel(x, y, Color.FromArgb(line[x], line[bytesPerLine + x], line[2 * bytesPerLine + x]));
                }
            }
            return bm;
        }
    }
}
