/*
 * Reads an SLF archive. Load reads the entry count at offset 512 and the 280-byte entry records
 * stored at the end of the file. It keeps only entries whose state byte is 0, mapping their
 * backslash path to an offset and length. GetFile looks a path up in that table and reopens the
 * archive to read just those bytes. Before Load runs, the table is empty and GetFile returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace JA2DataLoad
{
    /// <summary>
    /// An SLF archive: Load reads its entry table, GetFile reads one file's bytes.
    /// </summary>
    public class SlfFile
    {
        const int HeaderSize = 532;
        const int EntrySize = 280;

        string fileName;
        Dictionary<string, long[]> entries = new Dictionary<string, long[]>(StringComparer.OrdinalIgnoreCase);

        public SlfFile(string fileName)
        {
            this.fileName = fileName;
        }

        public void Load()
        {
            entries.Clear();
            using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
            {
                reader.BaseStream.Position = 512;
                int count = reader.ReadInt32();
                // Checks the minimum length. For example, 3 entries need 532 + 3 × 280 = 1372
                // bytes. The long cast keeps a large count from overflowing int.
                if (reader.BaseStream.Length < HeaderSize + (long)count * EntrySize)
                    throw new InvalidDataException("Broken SLF file: " + fileName);
                // The entry table ends exactly at the end of the file.
                reader.BaseStream.Position = reader.BaseStream.Length - (long)count * EntrySize;
                for (int i = 0; i < count; i++)
                {
                    string name = TileSet.ReadString(reader, 256);
                    uint offset = reader.ReadUInt32();
                    uint length = reader.ReadUInt32();
                    byte state = reader.ReadByte();
                    reader.ReadBytes(15);
                    // Entries with any other state are dropped. When two names are equal after
                    // case folding and slash replacement, the later entry replaces the earlier
                    // one.
                    if (state == 0)
                        entries[name.Replace('/', '\\')] = new long[] { offset, length };
                }
            }
        }

        /// <summary>
        /// The bytes of the file at path, matched without regard to case and with / and \ alike;
        /// null when the archive holds no such file.
        /// </summary>
        public byte[] GetFile(string path)
        {
            long[] entry;
            if (!entries.TryGetValue(path.Replace('/', '\\'), out entry))
                return null;
            using (FileStream fs = File.OpenRead(fileName))
            {
                fs.Position = entry[0];
                byte[] result = new byte[entry[1]];
                // A short read means the entry points past the end of the archive.
                if (fs.Read(result, 0, result.Length) < result.Length)
                    throw new EndOfStreamException();
                return result;
            }
        }
    }
}
