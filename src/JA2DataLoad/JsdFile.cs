/*
 * Parses the structure data that sits beside a tile type's image file from an in-memory byte
 * array. The constructor reads a 16-byte header, then the auxiliary block if flag bit 0x01 is set,
 * then the structure block if bit 0x02 is set. The structure block always comes after the
 * auxiliary block and its tile-location table. Each structure record carries its own list of tile
 * records. GetStructureByImageNumber searches the parsed structures in file order.
 */
using System.Collections.Generic;
using System.IO;

namespace JA2DataLoad
{
    /// <summary>
    /// The structure data (.jsd) beside a tile type's .sti: auxiliary records in image order and
    /// structures by image number.
    /// </summary>
    public class JsdFile
    {
        /// <summary>
        /// Holds one record per image, in image order, but only when flag bit 0x01 is set;
        /// otherwise it stays empty.
        /// </summary>
        public List<AuxObjectData> Auxilarity = new List<AuxObjectData>();
        /// <summary>
        /// Filled only when flag bit 0x02 is set, so a file without that bit makes every lookup
        /// return null.
        /// </summary>
        List<JsdStruct> structures = new List<JsdStruct>();

        /// <summary>
        /// An empty file, for a tile type that has no .jsd.
        /// </summary>
        public JsdFile()
        {
        }

        public JsdFile(byte[] data)
        {
            // Nothing checks lengths ahead of time, so truncated data makes a BinaryReader read
            // throw EndOfStreamException partway through.
            BinaryReader reader = new BinaryReader(new MemoryStream(data));
            if (TileSet.ReadString(reader, 4) != "J2SD")
                throw new InvalidDataException("Not a JSD file");
            int numberOfImages = reader.ReadUInt16();
            int numberOfStructures = reader.ReadUInt16();
            reader.ReadUInt16(); // structure data size
            byte flags = reader.ReadByte();
            // Three unused bytes. They bring the header to 16 bytes: 4 for the tag, 2 + 2 + 2 for
            // the counts and size, 1 for the flags, 3 unused and 2 for the tile-location count.
            reader.ReadBytes(3);
            int numberOfTileLocations = reader.ReadUInt16();
            if ((flags & 0x01) != 0)
            {
                for (int i = 0; i < numberOfImages; i++)
                    Auxilarity.Add(new AuxObjectData(reader));
                // The tile-location table is 2 bytes per entry and is skipped, not kept. For
                // example, 10 locations skip 20 bytes. Without this skip the structure block would
                // be read out of alignment.
                reader.ReadBytes(numberOfTileLocations * 2);
            }
            if ((flags & 0x02) != 0)
                for (int i = 0; i < numberOfStructures; i++)
                    structures.Add(new JsdStruct(reader));
        }

        /// <summary>
        /// A linear scan where the first match wins. It returns null when no structure has that
        /// number, including for an empty JsdFile.
        /// </summary>
        public JsdStruct GetStructureByImageNumber(int imageNumber)
        {
            foreach (JsdStruct s in structures)
                if (s.StructureNumber == imageNumber)
                    return s;
            return null;
        }
    }

    public class AuxObjectData
    {
        public byte WallOrientation;
        public byte NumberOfTiles;
        public ushort TileLocationIndex;
        public byte CurrentFrame;
        public byte NumberOfFrames;
        public byte Flags;

        /// <summary>
        /// Each record is 16 bytes: 1 + 1 + 2, then 3 skipped, then 1 + 1 + 1, then 6 skipped.
        /// </summary>
        internal AuxObjectData(BinaryReader reader)
        {
            WallOrientation = reader.ReadByte();
            NumberOfTiles = reader.ReadByte();
            TileLocationIndex = reader.ReadUInt16();
            reader.ReadBytes(3);
            CurrentFrame = reader.ReadByte();
            NumberOfFrames = reader.ReadByte();
            Flags = reader.ReadByte();
            reader.ReadBytes(6);
        }
    }

    public class JsdStruct
    {
        public class Tile
        {
            public const byte TileOnRoof = 0x01;

            public short PosRelToBase;
            public sbyte XPosRelToBase;
            public sbyte YPosRelToBase;
            public byte[] Shape;
            public byte Flags;
            public byte VehicleHitLocation;
        }

        public byte Armour;
        public byte HitPoints;
        public byte Density;
        public uint Flags;
        /// <summary>
        /// The 0-based image number that the structure belongs to.
        /// </summary>
        public ushort StructureNumber;
        public byte WallOrientation;
        public sbyte DestructionPartner;
        public sbyte PartnerDelta;
        public sbyte ZTileOffsetX;
        public sbyte ZTileOffsetY;
        public List<Tile> Tiles = new List<Tile>();

        /// <summary>
        /// The fixed part is 16 bytes, including one skipped byte. Each tile adds 32 bytes: 2 + 1 +
        /// 1 + 25 + 1 + 1 + 1 skipped. For example, a structure with 2 tiles takes 16 + 64 = 80
        /// bytes.
        /// </summary>
        internal JsdStruct(BinaryReader reader)
        {
            Armour = reader.ReadByte();
            HitPoints = reader.ReadByte();
            Density = reader.ReadByte();
            // A single byte, so a structure has 0 to 255 tiles; with 0 the tile loop never runs.
            int numberOfTiles = reader.ReadByte();
            Flags = reader.ReadUInt32();
            StructureNumber = reader.ReadUInt16();
            WallOrientation = reader.ReadByte();
            DestructionPartner = reader.ReadSByte();
            PartnerDelta = reader.ReadSByte();
            ZTileOffsetX = reader.ReadSByte();
            ZTileOffsetY = reader.ReadSByte();
            reader.ReadByte();
            for (int i = 0; i < numberOfTiles; i++)
            {
                Tile tile = new Tile();
                tile.PosRelToBase = reader.ReadInt16();
                tile.XPosRelToBase = reader.ReadSByte();
                tile.YPosRelToBase = reader.ReadSByte();
                tile.Shape = reader.ReadBytes(25);
                tile.Flags = reader.ReadByte();
                tile.VehicleHitLocation = reader.ReadByte();
                reader.ReadByte();
                Tiles.Add(tile);
            }
        }
    }
}
