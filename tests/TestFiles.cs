/*
 * Builds in-memory byte images of the tile-set list, STCI image, SLF archive, structure and map
 * formats, which the tests then pass to the loaders. Each public builder passes a lambda to write,
 * which runs it against a BinaryWriter over a MemoryStream and returns the bytes. Fixed-width
 * ASCII fields go through text. Colour defines the palette that Sti writes and the tests compare
 * against, so a decoded pixel of index i can be checked against Colour(i). Solid produces
 * sub-image tuples in the form Sti takes.
 */
using System;
using System.IO;
using System.Text;

namespace JA2MapViewer.Tests
{
    /// <summary>
    /// Builds small data files in the formats of ../shared/FORMATS.md.
    /// </summary>
    static class TestFiles
    {
        static byte[] write(Action<BinaryWriter> body)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            body(w);
            // Flush before ToArray so nothing written stays in the writer's buffer.
            w.Flush();
            return ms.ToArray();
        }

        /// <summary>
        /// Writes s as a zero-padded ASCII field of exactly length bytes. For example, "STCI" with
        /// length 4 fills the field with no terminator, while "GENERIC" in 32 bytes leaves 25 zero
        /// bytes. A string longer than length makes GetBytes throw.
        /// </summary>
        static void text(BinaryWriter w, string s, int length)
        {
            byte[] b = new byte[length];
            Encoding.ASCII.GetBytes(s, 0, s.Length, b, 0);
            w.Write(b);
        }

        /// <summary>
        /// Palette colour of index i.
        /// </summary>
        public static int Colour(int i)
        {
            // Red is i, green is 255 - i, blue is i / 2, and the colour is fully opaque, so
            // Colour(200) is (200, 55, 100). Any i outside 0 to 255 makes FromArgb throw.
            return System.Drawing.Color.FromArgb(i, 255 - i, i / 2).ToArgb();
        }

        /// <summary>
        /// The header is a one-byte set count and a uint type count. Each set is a 32-byte name, a
        /// zero byte, then types 32-byte file names taken from ts[1] onward and padded with empty
        /// names. So {"DESERT", "", "d.sti"} with 3 types gives "", "d.sti", "".
        /// </summary>
        public static byte[] Ja2Set(int types, params string[][] tileSets)
        {
            return write(w =>
            {
                w.Write((byte)tileSets.Length);
                w.Write((uint)types);
                foreach (string[] ts in tileSets)
                {
                    text(w, ts[0], 32);
                    w.Write((byte)0);
                    for (int t = 0; t < types; t++)
                        text(w, t + 1 < ts.Length ? ts[t + 1] : "", 32);
                }
            });
        }

        /// <summary>
        /// An indexed ETRLE image; each sub-image is (width, height, offset x, offset y, ETRLE bytes).
        /// </summary>
        public static byte[] Sti(params Tuple<int, int, int, int, byte[]>[] subs)
        {
            return write(w =>
            {
                // stored is the sum of all ETRLE lengths; it fills both of the next two fields.
                int stored = 0;
                foreach (var s in subs)
                    stored += s.Item5.Length;
                // The header is 64 bytes: tag, two size fields, four uints, the sub-image count,
                // 14 padding bytes, the byte 8 and 19 more padding bytes.
                text(w, "STCI", 4);
                w.Write((uint)stored);
                w.Write((uint)stored);
                w.Write(0u);
                w.Write(0x28u);
                w.Write(0u);
                // 256 matches the number of palette entries written below.
                w.Write(256u);
                w.Write((ushort)subs.Length);
                w.Write(new byte[14]);
                w.Write((byte)8);
                w.Write(new byte[19]);
                // The palette is 256 RGB triples (768 bytes) taken from Colour, so index i decodes
                // to Colour(i).
                for (int i = 0; i < 256; i++)
                {
                    System.Drawing.Color c = System.Drawing.Color.FromArgb(Colour(i));
                    w.Write(new byte[] { c.R, c.G, c.B });
                }
                // Each 16-byte record holds the offset from the start of the first sub-image's
                // data, the length, the signed x and y offsets, then height before width. Lengths
                // 9 and 3 give offsets 0 and 9.
                int offset = 0;
                foreach (var s in subs)
                {
                    w.Write((uint)offset);
                    w.Write((uint)s.Item5.Length);
                    w.Write((short)s.Item3);
                    w.Write((short)s.Item4);
                    w.Write((ushort)s.Item2);
                    w.Write((ushort)s.Item1);
                    offset += s.Item5.Length;
                }
                // Data follows the records in the same order, so the record offsets line up.
                foreach (var s in subs)
                    w.Write(s.Item5);
            });
        }

        /// <summary>
        /// One sub-image of width × height filled with palette index colour.
        /// </summary>
        public static Tuple<int, int, int, int, byte[]> Solid(int width, int height, int x, int y, byte colour)
        {
            // Each row is a literal count of width, width copies of colour, and a 0 row end, so
            // Solid(1, 1, 0, 0, 200) gives {1, 200, 0}. A width above 127 would set the high bit
            // that the tests' rows use for skipped runs.
            MemoryStream rows = new MemoryStream();
            for (int r = 0; r < height; r++)
            {
                rows.WriteByte((byte)width);
                for (int c = 0; c < width; c++)
                    rows.WriteByte(colour);
                rows.WriteByte(0);
            }
            return Tuple.Create(width, height, x, y, rows.ToArray());
        }

        /// <summary>
        /// An archive of (name, bytes, state) entries; the file data comes first, then the table.
        /// </summary>
        public static byte[] Slf(params Tuple<string, byte[], byte>[] entries)
        {
            return write(w =>
            {
                // The header is two 256-byte name fields, the entry count twice and 12 zero bytes,
                // 532 bytes in all.
                text(w, "tilesets.slf", 256);
                text(w, "tilesets\\", 256);
                w.Write(entries.Length);
                w.Write(entries.Length);
                w.Write(new byte[12]);
                // Entry data starts right after the 532-byte header, so offsets count from the
                // file start. Lengths 3, 1 and 2 give offsets 532, 535 and 536.
                int offset = 532;
                foreach (var e in entries)
                    w.Write(e.Item2);
                // The table follows all the data. Each 280-byte entry is a 256-byte name, the
                // offset, the length, the state byte and 15 zero bytes.
                foreach (var e in entries)
                {
                    text(w, e.Item1, 256);
                    w.Write((uint)offset);
                    w.Write((uint)e.Item2.Length);
                    w.Write(e.Item3);
                    w.Write(new byte[15]);
                    offset += e.Item2.Length;
                }
            });
        }

        /// <summary>
        /// A structure file: auxiliary records (number of frames = image number + 1) when withAux,
        /// and one structure per entry of structures (its image number), each with two tiles,
        /// the second on the roof at (-1, 2).
        /// </summary>
        public static byte[] Jsd(int images, bool withAux, params int[] structures)
        {
            return write(w =>
            {
                // The 16-byte header holds the tag, image count, structure count, structure data
                // size (80 bytes per structure below), a flags byte, padding, and a ushort that is
                // 1 only when aux records are present.
                text(w, "J2SD", 4);
                w.Write((ushort)images);
                w.Write((ushort)structures.Length);
                w.Write((ushort)(structures.Length * 80));
                // Value 1 marks aux records and value 2 marks structures, so withAux with at least
                // one structure gives 3.
                w.Write((byte)((withAux ? 1 : 0) | (structures.Length > 0 ? 2 : 0)));
                w.Write(new byte[3]);
                w.Write((ushort)(withAux ? 1 : 0));
                if (withAux)
                {
                    for (int i = 0; i < images; i++)
                        w.Write(new byte[] { 0, 1, 0, 0, 0, 0, 0, 0, (byte)(i + 1), 0, 0, 0, 0, 0, 0, 0 });
                    w.Write(new byte[2]);
                }
                foreach (int s in structures)
                {
                    // Each structure is 80 bytes: a 16-byte header whose bytes 8 and 9 hold the
                    // image number, then two 32-byte tiles.
                    w.Write(new byte[] { 10, 20, 30, 2, 0, 0, 0, 0 });
                    w.Write((ushort)s);
                    w.Write(new byte[6]);
                    w.Write((short)0);
                    w.Write(new byte[] { 0, 0 });
                    w.Write(new byte[28]);
                    w.Write((short)0);
                    // 0xFF is -1 as a signed byte, which gives the second tile its (-1, 2)
                    // position.
                    w.Write(new byte[] { 0xFF, 2 });
                    w.Write(new byte[25]);
                    w.Write(new byte[] { 1, 0, 0 });
                }
            });
        }

        /// <summary>
        /// A 160 × 160 map; items are (cell, layer, type, sub-index) and heights (cell, height).
        /// </summary>
        public static byte[] Map(float major, byte minor, int tileSet, int[][] items, params int[] heights)
        {
            const int cells = 160 * 160;
            int[] shifts = { 0, 8, 12, 16, 20, 24 };
            return write(w =>
            {
                // major is written as a float; minor is written only when major is 4.0 or higher.
                w.Write(major);
                if (major >= 4.0f)
                    w.Write(minor);
                w.Write(0u);
                w.Write(tileSet);
                w.Write(0u);
                ushort[] h = new ushort[cells];
                // heights is a flat list of (cell, height) pairs. A later pair for the same cell
                // overwrites an earlier one, and an odd count makes heights[i + 1] throw.
                for (int i = 0; i < heights.Length; i += 2)
                    h[heights[i]] = (ushort)heights[i + 1];
                foreach (ushort x in h)
                    w.Write(x);
                uint[] counts = new uint[cells];
                foreach (int[] it in items)
                    counts[it[0]] += 1u << shifts[it[1]];
                foreach (uint c in counts)
                    w.Write(c);
                // Items are written layer by layer, then cell by cell, keeping the given order
                // within a cell and layer so they match the counts above.
                for (int layer = 0; layer < 6; layer++)
                    for (int cell = 0; cell < cells; cell++)
                        foreach (int[] it in items)
                            if (it[0] == cell && it[1] == layer)
                            {
                                w.Write((byte)it[2]);
                                // Layer-1 sub-indices are ushorts when minor exceeds 25; otherwise
                                // they are single bytes, as on every other layer.
                                if (layer == 1 && minor > 25)
                                    w.Write((ushort)it[3]);
                                else
                                    w.Write((byte)it[3]);
                            }
            });
        }
    }
}
