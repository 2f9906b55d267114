/*
 * Parses the 64-byte header of an STI image at a given file offset and keeps the file name and
 * offset, so the converters can reopen the file and seek past the header. A flag bit decides how
 * the 20-byte middle section is read. For an indexed image it becomes a StciIndexed with the
 * palette size and sub-image count. Otherwise it holds the RGB channel masks and depths. Only one
 * of the two is filled, and the other keeps its default.
 */
using System;
using System.IO;
using System.Text;

namespace StiLib
{
    /// <summary>
    /// The 64-byte header of a Jagged Alliance 2 STI ("STCI") file.
    /// </summary>
    public class StciData
    {
        /// <summary>
        /// Flags bit that marks an 8-bit palette image.
        /// </summary>
        public const uint FlagIndexed = 0x08;
        /// <summary>
        /// Palette or pixel data begins this many bytes after Offset.
        /// </summary>
        public const int HeaderSize = 64;

        public StciData(string fileName, long offset)
        {
            FileName = fileName;
            Offset = offset;
            // Each instance opens the file and closes it before returning; BinaryReader reads
            // little-endian.
            using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
            {
                reader.BaseStream.Seek(offset, SeekOrigin.Begin);
                // Four ASCII signature bytes, stored without checking.
                ID = Encoding.ASCII.GetString(reader.ReadBytes(4));
                OriginalSize = reader.ReadUInt32();
                StoredSize = reader.ReadUInt32();
                TransparentValue = reader.ReadUInt32();
                Flags = reader.ReadUInt32();
                Height = reader.ReadUInt16();
                Width = reader.ReadUInt16();
                // 20 bytes read as one block, since their layout depends on the indexed flag
                // checked below.
                byte[] union = reader.ReadBytes(20);
                Depth = reader.ReadByte();
                // Three bytes after the depth are skipped.
                reader.ReadBytes(3);
                AppDataSize = reader.ReadUInt32();

                if ((Flags & FlagIndexed) != 0)
                    _Indexed = new StciIndexed(union);
                else
                {
                    // Four 32-bit masks at 0, 4, 8 and 12, then one depth byte each at 16 to 19.
                    RedMask = BitConverter.ToUInt32(union, 0);
                    GreenMask = BitConverter.ToUInt32(union, 4);
                    BlueMask = BitConverter.ToUInt32(union, 8);
                    AlphaMask = BitConverter.ToUInt32(union, 12);
                    RedDepth = union[16];
                    GreenDepth = union[17];
                    BlueDepth = union[18];
                    AlphaDepth = union[19];
                }
            }
        }

        public string FileName { get; private set; }
        public long Offset { get; private set; }
        public string ID { get; private set; }
        public uint OriginalSize { get; private set; }
        public uint StoredSize { get; private set; }
        public uint TransparentValue { get; private set; }
        public uint Flags { get; private set; }
        public ushort Height { get; private set; }
        public ushort Width { get; private set; }
        public byte Depth { get; private set; }
        public uint AppDataSize { get; private set; }
        public uint RedMask { get; private set; }
        public uint GreenMask { get; private set; }
        public uint BlueMask { get; private set; }
        public uint AlphaMask { get; private set; }
        public byte RedDepth { get; private set; }
        public byte GreenDepth { get; private set; }
        public byte BlueDepth { get; private set; }
        public byte AlphaDepth { get; private set; }

        /// <summary>The indexed part of the header; null for an RGB image.</summary>
        public StciIndexed _Indexed;
    }

    /// <summary>
    /// Header fields of an indexed image, cut from the 20-byte section.
    /// </summary>
    public class StciIndexed
    {
        internal StciIndexed(byte[] union)
        {
            // Colour count at 0, sub-image count at 4, and three depth bytes at 6 to 8; the
            // remaining bytes are not read.
            NumberOfColours = BitConverter.ToUInt32(union, 0);
            NumberOfSubImages = BitConverter.ToUInt16(union, 4);
            RedDepth = union[6];
            GreenDepth = union[7];
            BlueDepth = union[8];
        }

        public uint NumberOfColours { get; private set; }
        public ushort NumberOfSubImages { get; private set; }
        public byte RedDepth { get; private set; }
        public byte GreenDepth { get; private set; }
        public byte BlueDepth { get; private set; }
    }
}
