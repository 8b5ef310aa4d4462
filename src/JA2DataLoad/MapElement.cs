using System;
using System.Collections.Generic;

namespace JA2DataLoad
{
    /// <summary>
    /// One cell of a map: its height and six layers (0 land, 1 objects, 2 structures, 3 shadows,
    /// 4 roofs, 5 on-roof).
    /// </summary>
    public class MapElement
    {
        public LevelNode[] pLevelNodes = new LevelNode[6];
        public ushort sHeight;

        public MapElement()
        {
            for (int i = 0; i < pLevelNodes.Length; i++)
                pLevelNodes[i] = new LevelNode();
        }
    }

    /// <summary>
    /// The items of one layer of a cell, in file order.
    /// </summary>
    public class LevelNode
    {
        public class TileIndex
        {
            public byte ubType;
            /// <summary>
            /// 1-based: sub-index 1 is the tile type's sub-image 0.
            /// </summary>
            public UInt16 usTypeSubIndex;

            public TileIndex(byte type, UInt16 subIndex)
            {
                ubType = type;
                usTypeSubIndex = subIndex;
            }
        }

        public List<TileIndex> tileIndexes = new List<TileIndex>();
    }
}
