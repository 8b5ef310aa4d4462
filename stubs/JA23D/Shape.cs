// Stand-in for the JA23D 3D renderer, which is not rebuilt here: a shape keeps the tile records
// that it builds, and the records carry only what the viewer sets.
using System.Collections.Generic;
using JA2DataLoad;

namespace JA23D
{
    public abstract class Shape
    {
        List<JsdTileRecord> records = new List<JsdTileRecord>();

        public List<JsdTileRecord> Records
        {
            get { return records; }
        }

        /// <summary>
        /// Makes the program's window and sets App.Form.
        /// </summary>
        public abstract void WindowsForm();

        protected void BuildLists(List<JsdTileRecord> records, object texture, float scale)
        {
            this.records = records;
            App.ResetFramerate();
        }
    }

    public class JsdTileRecord
    {
        public int Heigth;
        public sbyte XPosRelToBase;
        public sbyte YPosRelToBase;
        public bool TileOnRoof;

        public JsdTileRecord Clone()
        {
            return (JsdTileRecord)MemberwiseClone();
        }
    }

    public interface ITilesHolder
    {
        List<JsdTileRecord> Tiles { get; }
    }

    /// <summary>
    /// One tile record per tile of a structure.
    /// </summary>
    public class JsdStructureRecord : ITilesHolder
    {
        List<JsdTileRecord> tiles = new List<JsdTileRecord>();

        public JsdStructureRecord(JsdStruct structure, object owner)
        {
            foreach (JsdStruct.Tile tile in structure.Tiles)
            {
                JsdTileRecord t = new JsdTileRecord();
                t.XPosRelToBase = tile.XPosRelToBase;
                t.YPosRelToBase = tile.YPosRelToBase;
                t.TileOnRoof = (tile.Flags & JsdStruct.Tile.TileOnRoof) != 0;
                tiles.Add(t);
            }
        }

        public List<JsdTileRecord> Tiles
        {
            get { return tiles; }
        }
    }

    /// <summary>
    /// One tile record at the base, for an auxiliary record.
    /// </summary>
    public class JsdAuxilarityRecord : ITilesHolder
    {
        List<JsdTileRecord> tiles = new List<JsdTileRecord>();

        public JsdAuxilarityRecord(AuxObjectData aux, object owner)
        {
            tiles.Add(new JsdTileRecord());
        }

        public List<JsdTileRecord> Tiles
        {
            get { return tiles; }
        }
    }
}
