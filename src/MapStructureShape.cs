/*
 * Turns a loaded Map into a list of JSD tile records and hands it to the inherited shape builder.
 * BuildMap walks every map cell on each enabled layer and looks up each tile index's structure and
 * auxiliary data in its tileset's JSD file. addTileToBuildList then shifts those tiles so the map
 * is centered on the origin and applies the cell height and the roof flag. Map must be set before
 * BuildMap is called.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using JA2DataLoad;
using JA23D;

namespace JA2MapViewer
{
    public class MapStructureShape : Shape
    {
        public string MapFileName;
        private Map map;

        public Map Map
        {
            get { return map; }
            set { map = value; }
        }

        /// <summary>
        /// Layers 0, 1, 2 and 4 are switched by the four flags; layer 3 is never drawn.
        /// </summary>
        public void BuildMap(bool drawLand, bool drawObjects, bool drawStructs, bool drawRoof)
        {
            int mapSize = map.WORLD_SIZE;

            List<JsdTileRecord> records = new List<JsdTileRecord>();

            for (int level = 0; level < 5; level++)
            {
                for (int i = 0; i < mapSize; i++)
                {
                    for (int j = 0; j < mapSize; j++)
                    {
                        if (level == 0 && !drawLand)
                        {
                            continue;
                        }

                        if (level == 1 && !drawObjects)
                        {
                            continue;
                        }

                        if (level == 2 && !drawStructs)
                        {
                            continue;
                        }

                        if (level == 3)
                        {
                            continue;
                        }

                        if (level == 4 && !drawRoof)
                        {
                            continue;
                        }

                        // Elements are stored row by row, so i is the column and j the row. They
                        // are passed as (j, i) to match addTileToBuildList's parameter order.
                        MapElement me = map.Elementes[j * mapSize + i];

                        foreach (LevelNode.TileIndex ti in me.pLevelNodes[level].tileIndexes)
                        {
                            // Tile sub-indices are 1-based; subtracting 1 gives the image number
                            // that both JSD lookups use.
                            int currenttileindex = ti.usTypeSubIndex - 1;

                            JsdFile jsd = map.MapTileSet[ti.ubType].Jsd;

                            JsdStruct str = jsd.GetStructureByImageNumber(currenttileindex);

                            if (str != null)
                            {
                                JsdStructureRecord rec = new JsdStructureRecord(str, null);

                                addTileToBuildList(mapSize, records, level, j, i, rec, me.sHeight);
                            }

                            // Auxiliary data is indexed by image number, so an index past the end
                            // of the list means the image has none.
                            if (jsd.Auxilarity.Count > currenttileindex)
                            {
                                AuxObjectData aux = jsd.Auxilarity[currenttileindex];

                                JsdAuxilarityRecord arec = new JsdAuxilarityRecord(aux, null);

                                addTileToBuildList(mapSize, records, level, j, i, arec, me.sHeight);
                            }

                        }
                    }
                }
            }


            BuildLists(records, null, 0.6f);
        }

        private static void addTileToBuildList(int mapSize, List<JsdTileRecord> tiles, int level, int i, int j, ITilesHolder jsdRecord, ushort height)
        {
                       
            for (int k = 0; k < jsdRecord.Tiles.Count; k++)
            {
                JsdTileRecord t = jsdRecord.Tiles[k].Clone();

               
                // A height of 0 leaves the cloned tile's own height. Otherwise the height is
                // reduced mod 256 and divided by 80: 160 gives 2, and 300 gives 44 and then 0.
                if (height > 0)
                {
                    height %= 256;
                    t.Heigth = height / 80;
                }

                // Centers the map on the origin. With a mapSize of 160, column 0 shifts by -80 and
                // column 159 by +79.
                t.XPosRelToBase += (sbyte)(j - mapSize / 2);
                t.YPosRelToBase += (sbyte)(i - mapSize / 2);

                // Only layer 4 gets here with a level above 3, so this marks roof tiles.
                if (level > 3)
                {
                    t.TileOnRoof = true;                    
                }

                tiles.Add(t);
            }
        }


        public override void WindowsForm()
        {
            MapLoaderMainForm mainForm = new MapLoaderMainForm();
            App.Form = mainForm;
            mainForm.Show();
        }
    }
}
