using System;
using System.Drawing;
using System.IO;

namespace JA2DataLoad
{
    /// <summary>
    /// A map: WORLD_SIZE × WORLD_SIZE cells in cell order (row × WORLD_SIZE + column), drawn with
    /// the images of its tileset.
    /// </summary>
    public class Map
    {
        /// <summary>
        /// The image and structure data of one tile type.
        /// </summary>
        public class TileObject
        {
            public IndexedSTCI Sti;
            public JsdFile Jsd;
        }

        /// <summary>
        /// The layers that Draw's four flags stand for: land, objects, structures, roofs.
        /// </summary>
        static readonly int[] drawnLayers = { 0, 1, 2, 4 };

        public string FileName;
        public int TilesetID;
        public int WORLD_SIZE = 160;
        public MapElement[] Elementes;
        TileObject[] mapTileSet;

        public TileObject[] MapTileSet
        {
            get { return mapTileSet; }
            set { mapTileSet = value; }
        }

        /// <summary>
        /// Keeps the file name; Load reads the file.
        /// </summary>
        public Map(string fileName)
        {
            FileName = fileName;
        }

        /// <summary>
        /// An empty size × size world of the given tileset.
        /// </summary>
        public Map(int size, byte tileSetNumber)
        {
            WORLD_SIZE = size;
            TilesetID = tileSetNumber;
            Elementes = newElements(size * size);
        }

        static MapElement[] newElements(int count)
        {
            MapElement[] elements = new MapElement[count];
            for (int i = 0; i < count; i++)
                elements[i] = new MapElement();
            return elements;
        }

        public void Load()
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(FileName)))
            {
                float majorVersion = reader.ReadSingle();
                byte minorVersion = majorVersion >= 4.0f ? reader.ReadByte() : (byte)0;
                reader.ReadUInt32(); // flags
                int tilesetID = reader.ReadInt32();
                reader.ReadUInt32(); // soldier size

                int cells = WORLD_SIZE * WORLD_SIZE;
                MapElement[] elements = newElements(cells);
                foreach (MapElement me in elements)
                    me.sHeight = reader.ReadUInt16();

                // The nibble of each layer's count in a cell's 4 bytes, in layer order.
                int[] shifts = { 0, 8, 12, 16, 20, 24 };
                uint[] counts = new uint[cells];
                for (int i = 0; i < cells; i++)
                    counts[i] = reader.ReadUInt32();

                for (int layer = 0; layer < shifts.Length; layer++)
                    for (int i = 0; i < cells; i++)
                        for (uint k = (counts[i] >> shifts[layer]) & 0xF; k > 0; k--)
                        {
                            byte type = reader.ReadByte();
                            UInt16 subIndex = layer == 1 && minorVersion > 25 ? reader.ReadUInt16() : reader.ReadByte();
                            elements[i].pLevelNodes[layer].tileIndexes.Add(new LevelNode.TileIndex(type, subIndex));
                        }

                TilesetID = tilesetID;
                Elementes = elements;
            }
        }

        public void AddTileItem(int layer, int cell, byte type, UInt16 subIndex)
        {
            Elementes[cell].pLevelNodes[layer].tileIndexes.Add(new LevelNode.TileIndex(type, subIndex));
        }

        /// <summary>
        /// Loads the .sti and .jsd of every tile type of this map's tileset, each from
        /// stiFolder/tileset/file when it exists, else from the archive stiFile; an empty setting
        /// is skipped, and a file found nowhere gives an empty object.
        /// </summary>
        public void LoadTileSetImages(string stiFolder, string stiFile)
        {
            SlfFile slf = null;
            if (!string.IsNullOrEmpty(stiFile) && File.Exists(stiFile))
            {
                slf = new SlfFile(stiFile);
                slf.Load();
            }

            TileObject[] tileObjects = new TileObject[TileSet.NumOfTileTypes];
            for (int t = 0; t < tileObjects.Length; t++)
            {
                // An empty file name takes tileset 0's file, as the tileset grid does.
                string fileName = TileSet.TileSets[TilesetID].TileSurfaceFilenames[t];
                int tileSet = TilesetID;
                if (fileName == string.Empty)
                {
                    fileName = TileSet.TileSets[0].TileSurfaceFilenames[t];
                    tileSet = 0;
                }

                TileObject to = new TileObject();
                to.Sti = new IndexedSTCI();
                byte[] data = readTileFile(stiFolder, slf, tileSet, fileName);
                if (data != null)
                    to.Sti.Load(new MemoryStream(data), false);
                data = readTileFile(stiFolder, slf, tileSet, Path.ChangeExtension(fileName, "jsd"));
                to.Jsd = data != null ? new JsdFile(data) : new JsdFile();
                tileObjects[t] = to;
            }
            MapTileSet = tileObjects;
        }

        static byte[] readTileFile(string stiFolder, SlfFile slf, int tileSet, string fileName)
        {
            if (fileName == string.Empty)
                return null;
            string path = Path.Combine(tileSet.ToString(), fileName);
            if (!string.IsNullOrEmpty(stiFolder) && File.Exists(Path.Combine(stiFolder, path)))
                return File.ReadAllBytes(Path.Combine(stiFolder, path));
            return slf != null ? slf.GetFile(path) : null;
        }

        /// <summary>
        /// Draws the centre rectangle of the map's diamond (WORLD_SIZE·20 × WORLD_SIZE·10) at the
        /// top left: land, objects, structures and roofs, each when its flag is set, then with
        /// tileIndex each cell's level/height.
        /// </summary>
        public void Draw(Graphics g, bool tileIndex, bool layer1, bool layer2, bool layer3, bool layer4)
        {
            bool[] flags = { layer1, layer2, layer3, layer4 };
            for (int l = 0; l < drawnLayers.Length; l++)
            {
                if (!flags[l])
                    continue;
                for (int i = 0; i < Elementes.Length; i++)
                {
                    Point box = cellBox(i);
                    foreach (LevelNode.TileIndex ti in Elementes[i].pLevelNodes[drawnLayers[l]].tileIndexes)
                    {
                        if (ti.ubType >= MapTileSet.Length)
                            continue;
                        IndexedSTCI sti = MapTileSet[ti.ubType].Sti;
                        int s = ti.usTypeSubIndex - 1;
                        if (s < 0 || s >= sti.SubImages.Count || sti.SubImages[s].image == null)
                            continue;
                        IndexedSTCI.SubImage sub = sti.SubImages[s];
                        g.DrawImage(sub.image, box.X + sub.OffsetX, box.Y + sub.OffsetY, sub.Width, sub.Height);
                    }
                }
            }

            if (!tileIndex)
                return;
            using (Font font = new Font(FontFamily.GenericSansSerif, 7, GraphicsUnit.Pixel))
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                for (int i = 0; i < Elementes.Length; i++)
                {
                    Point box = cellBox(i);
                    ushort height = Elementes[i].sHeight;
                    string text = string.Format("{0}/{1}", (height % 256) / 80, height);
                    g.DrawString(text, font, Brushes.Black, new RectangleF(box.X, box.Y, 40, 20), format);
                }
            }
        }

        /// <summary>
        /// The top left of the cell's 40 × 20 box in the picture.
        /// </summary>
        Point cellBox(int cell)
        {
            int c = cell % WORLD_SIZE;
            int r = cell / WORLD_SIZE;
            return new Point((c - r) * 20 + WORLD_SIZE * 10 - 20, (c + r) * 10 - WORLD_SIZE * 5);
        }
    }
}
