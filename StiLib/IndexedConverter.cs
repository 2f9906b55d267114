/*
 * Reads the palette, sub-image headers, compressed data and application data of an indexed STI
 * image into an ETRLEData, then decodes the sub-images chosen by a foreshortening into bitmaps
 * with their offsets. LoadIndexedImageData runs first, because ConvertEtrleDataToBitmaps works
 * only on what it read. Direction maps a foreshortening to a range of frames, and Decode expands
 * one sub-image's runs into a 32-bit ARGB bitmap whose untouched pixels stay transparent. Each
 * decoded frame may also get a 16-byte slot of application data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace StiLib
{
    /// <summary>
    /// Reads the indexed (8-bit, ETRLE compressed) images of an STI file.
    /// </summary>
    public static class IndexedConverter
    {
        /// <summary>
        /// Bytes of application data for each sub-image.
        /// </summary>
        const int ApplicationDataSize = 16;

        public static ETRLEData LoadIndexedImageData(StciData si)
        {
            ETRLEData data = new ETRLEData();
            data.FileName = si.FileName;
            using (BinaryReader reader = new BinaryReader(File.OpenRead(si.FileName)))
            {
                // The palette starts right after the 64-byte header of the image at si.Offset.
                reader.BaseStream.Seek(si.Offset + StciData.HeaderSize, SeekOrigin.Begin);
                data.Palette = new Color[si._Indexed.NumberOfColours];
                for (int i = 0; i < data.Palette.Length; i++)
                {
                    // Three bytes each, in red, green, blue order; the colour is fully opaque.
                    byte[] rgb = reader.ReadBytes(3);
                    data.Palette[i] = Color.FromArgb(rgb[0], rgb[1], rgb[2]);
                }

                // Each header is 16 little-endian bytes: offset, length, X, Y, height and width,
                // in that order.
                data.SubImages = new SubImageHeader[si._Indexed.NumberOfSubImages];
                for (int i = 0; i < data.SubImages.Length; i++)
                {
                    data.SubImages[i].DataOffset = reader.ReadUInt32();
                    data.SubImages[i].DataLength = reader.ReadUInt32();
                    data.SubImages[i].OffsetX = reader.ReadInt16();
                    data.SubImages[i].OffsetY = reader.ReadInt16();
                    data.SubImages[i].Height = reader.ReadUInt16();
                    data.SubImages[i].Width = reader.ReadUInt16();
                }

                // StoredSize is the length of the compressed data, which follows the headers
                // directly.
                data.ImageData = reader.ReadBytes((int)si.StoredSize);
                data.AppData = reader.ReadBytes((int)si.AppDataSize);
            }
            return data;
        }

        /// <summary>
        /// The frames that a foreshortening keeps: all for 0; for 1 to 8 only that direction,
        /// the k-th of the eight equal parts of an animation file.
        /// </summary>
        internal static void Direction(int frames, int foreshortening, out int first, out int count)
        {
            first = 0;
            count = frames;
            if (foreshortening > 0)
            {
                // Integer division: 20 frames give count 2, and foreshortening 3 then starts at 4,
                // so frames 4 and 5; the 4 leftover frames are never chosen, and fewer than 8
                // frames give count 0 and no frames.
                count /= 8;
                first = count * (foreshortening - 1);
            }
        }

        /// <summary>Decodes the sub-images of the direction that foreshortening chooses.</summary>
        public static List<ExtendedBitmap> ConvertEtrleDataToBitmaps(ETRLEData data, int foreshortening)
        {
            int first, count;
            Direction(data.SubImages.Length, foreshortening, out first, out count);

            List<ExtendedBitmap> bitmaps = new List<ExtendedBitmap>();
            for (int i = first; i < first + count; i++)
            {
                SubImageHeader header = data.SubImages[i];
                ExtendedBitmap exBm = new ExtendedBitmap(Decode(data, header), header.OffsetX, header.OffsetY);
                // Only sub-images whose whole 16-byte slot lies inside AppData get application
                // data; the others keep null.
                if (data.AppData.Length >= (i + 1) * ApplicationDataSize)
                {
                    exBm.ApplicationData = new byte[ApplicationDataSize];
                    // Slot i starts at i times 16 using the absolute index, so direction 3 of a
                    // 40-frame file takes frames 10 to 14 and slots 10 to 14.
                    Array.Copy(data.AppData, i * ApplicationDataSize, exBm.ApplicationData, 0, ApplicationDataSize);
                }
                bitmaps.Add(exBm);
            }
            return bitmaps;
        }

        // ETRLE, row by row: a byte with the high bit set skips (byte & 0x7F) transparent pixels,
        // another is the count of the palette indices that follow, and 0 ends the row.
        static Bitmap Decode(ETRLEData data, SubImageHeader header)
        {
            Bitmap bm = new Bitmap(header.Width, header.Height, PixelFormat.Format32bppArgb);
            // DataOffset counts from the start of ImageData.
            int position = (int)header.DataOffset;
            for (int y = 0; y < header.Height; y++)
            {
                int x = 0;
                // Codes are read until a 0 ends the row, and position carries on into the next
                // row.
                for (byte code = data.ImageData[position++]; code != 0; code = data.ImageData[position++])
                {
                    if ((code & 0x80) != 0)
                    {
                        // For example, 0x85 skips 5 pixels.
                        x += code & 0x7F;
                        continue;
                    }
                    for (; code > 0; code--, x++)
                    {
                        byte index = data.ImageData[position++];
                        // Palette index 0 is left unset, so those pixels stay transparent in the
                        // new bitmap.
                        if (index != 0)
                            bm.SetPixel(x, y, data.Palette[index]);
                    }
                }
            }
            return bm;
        }
    }
}
