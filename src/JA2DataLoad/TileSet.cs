using System.IO;
using System.Text;

namespace JA2DataLoad
{
    /// <summary>
    /// One tileset of the tileset table (ja2set.dat): its name and one image file name per tile
    /// type.
    /// </summary>
    public class TileSet
    {
        public static int NumOfTileTypes;
        public static TileSet[] TileSets = new TileSet[0];

        public string ZName;
        public string[] TileSurfaceFilenames;

        /// <summary>
        /// Reads the whole table and replaces TileSets and NumOfTileTypes.
        /// </summary>
        public static void Load(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            int count = reader.ReadByte();
            int numOfTileTypes = (int)reader.ReadUInt32();
            TileSet[] tileSets = new TileSet[count];
            for (int i = 0; i < count; i++)
            {
                TileSet ts = new TileSet();
                ts.ZName = ReadString(reader, 32);
                reader.ReadByte(); // ambient id
                ts.TileSurfaceFilenames = new string[numOfTileTypes];
                for (int t = 0; t < numOfTileTypes; t++)
                    ts.TileSurfaceFilenames[t] = ReadString(reader, 32);
                tileSets[i] = ts;
            }
            NumOfTileTypes = numOfTileTypes;
            TileSets = tileSets;
        }

        /// <summary>
        /// A fixed field of length bytes holding ASCII text up to the first NUL.
        /// </summary>
        internal static string ReadString(BinaryReader reader, int length)
        {
            byte[] bytes = reader.ReadBytes(length);
            if (bytes.Length < length)
                throw new EndOfStreamException();
            int end = System.Array.IndexOf(bytes, (byte)0);
            return Encoding.ASCII.GetString(bytes, 0, end < 0 ? length : end);
        }
    }
}
