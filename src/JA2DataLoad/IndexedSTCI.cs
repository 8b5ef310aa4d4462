using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace JA2DataLoad
{
    /// <summary>
    /// An indexed, ETRLE-compressed STCI image file (.sti): a palette and a list of sub-images.
    /// </summary>
    public class IndexedSTCI
    {
        public class SubImage
        {
            internal Bitmap bitmap;

            public short OffsetX;
            public short OffsetY;
            public ushort Height;
            public ushort Width;

            internal SubImage()
            {
            }

            /// <summary>
            /// The decoded picture, transparent where a run skips; null for an empty sub-image.
            /// </summary>
            public Bitmap image
            {
                get { return bitmap; }
            }
        }

        public List<SubImage> SubImages = new List<SubImage>();

        /// <summary>
        /// Reads the file from the stream's position; closes the stream afterwards only when
        /// closeStream is set.
        /// </summary>
        public void Load(Stream stream, bool closeStream)
        {
            BinaryReader reader = new BinaryReader(stream);
            if (TileSet.ReadString(reader, 4) != "STCI")
                throw new InvalidDataException("Not an STCI image");
            reader.ReadUInt32(); // original size
            int storedSize = (int)reader.ReadUInt32();
            reader.ReadUInt32(); // transparent value
            uint flags = reader.ReadUInt32();
            if ((flags & 0x28) != 0x28)
                throw new InvalidDataException("Not an indexed ETRLE STCI image");
            reader.ReadBytes(8); // height, width, number of colours
            int count = reader.ReadUInt16();
            reader.ReadBytes(34); // colour depths, colour depth, application data size, unused

            int[] palette = new int[256];
            for (int i = 0; i < palette.Length; i++)
            {
                byte[] rgb = reader.ReadBytes(3);
                palette[i] = Color.FromArgb(rgb[0], rgb[1], rgb[2]).ToArgb();
            }

            uint[] dataOffsets = new uint[count];
            List<SubImage> subImages = new List<SubImage>();
            for (int i = 0; i < count; i++)
            {
                dataOffsets[i] = reader.ReadUInt32();
                reader.ReadUInt32(); // data length
                SubImage sub = new SubImage();
                sub.OffsetX = reader.ReadInt16();
                sub.OffsetY = reader.ReadInt16();
                sub.Height = reader.ReadUInt16();
                sub.Width = reader.ReadUInt16();
                subImages.Add(sub);
            }
            byte[] data = reader.ReadBytes(storedSize);

            for (int i = 0; i < count; i++)
                subImages[i].bitmap = decode(data, (int)dataOffsets[i], subImages[i].Width, subImages[i].Height, palette);
            SubImages = subImages;

            if (closeStream)
                stream.Close();
        }

        /// <summary>
        /// ETRLE: per row, control bytes up to a 0; the top bit skips that many transparent pixels,
        /// otherwise that many palette indices follow.
        /// </summary>
        static Bitmap decode(byte[] data, int pos, int width, int height, int[] palette)
        {
            if (width == 0 || height == 0)
                return null;
            int[] pixels = new int[width * height];
            for (int y = 0; y < height; y++)
            {
                int x = 0;
                for (int control = data[pos++]; control != 0; control = data[pos++])
                {
                    if ((control & 0x80) != 0)
                        x += control & 0x7F;
                    else
                        for (int k = 0; k < control; k++)
                            pixels[y * width + x++] = palette[data[pos++]];
                }
            }
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            BitmapData bd = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < height; y++)
                Marshal.Copy(pixels, y * width, bd.Scan0 + y * bd.Stride, width);
            bitmap.UnlockBits(bd);
            return bitmap;
        }
    }
}
