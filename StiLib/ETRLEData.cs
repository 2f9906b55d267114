using System.Drawing;

namespace StiLib
{
    /// <summary>
    /// The indexed part of an STI file: palette, sub-image headers, ETRLE image data and application data.
    /// </summary>
    public class ETRLEData
    {
        /// <summary>
        /// Set only inside StiLib.
        /// </summary>
        public string FileName { get; internal set; }
        /// <summary>
        /// The counts come from the arrays, so those must be assigned before the counts are read.
        /// </summary>
        public int NumberOfColours { get { return Palette.Length; } }
        public int NumberOfSubImages { get { return SubImages.Length; } }
        public int ImageDataSize { get { return ImageData.Length; } }
        public int AppDataSize { get { return AppData.Length; } }

        public Color[] Palette;
        public SubImageHeader[] SubImages;
        public byte[] ImageData;
        public byte[] AppData;
    }

    public struct SubImageHeader
    {
        public uint DataOffset;
        public uint DataLength;
        public short OffsetX;
        public short OffsetY;
        public ushort Height;
        public ushort Width;
    }
}
