/*
 * Checks map loading, drawing, tileset image lookup and JSD parsing on inputs that the TestFiles
 * helpers build in memory or in temporary files. The load test reads one map under three file
 * versions; the two drawing tests render a 4 × 4 map made by smallMap through draw; the lookup
 * test fills the static TileSet table before a map takes its images.
 */
using System;
using System.Drawing;
using System.IO;
using JA2DataLoad;
using Xunit;

// Tests share the static tileset table and the program's settings.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JA2MapViewer.Tests
{
    public class MapDataTests
    {
        /// <summary>
        /// The expected sub-index 300 survives whole only from version 5.0, minor 26; for the two
        /// older versions the expected 44 is 300 − 256, the low byte alone.
        /// </summary>
        [Theory]
        [InlineData(5.0f, 26, 300)]
        [InlineData(5.0f, 25, 44)]
        [InlineData(3.0f, 0, 44)]
        public void LoadReadsTilesetHeightsAndLayersWithTheObjectsWidthOfTheVersion(float major, byte minor, int objectSubIndex)
        {
            string file = Path.GetTempFileName();
            // As the asserts read them, rows are cell, layer, type, sub-index; cell 161 gets two
            // structures so their order is checked, and 25599 is the last of the 160 × 160 cells.
            File.WriteAllBytes(file, TestFiles.Map(major, minor, 3, new[]
            {
                new[] { 0, 0, 1, 2 }, new[] { 161, 1, 12, 300 }, new[] { 161, 2, 20, 4 }, new[] { 161, 2, 21, 5 }, new[] { 25599, 4, 22, 7 }
            }, 5, 200));
            Map map = new Map(file);
            map.Load();

            Assert.Equal(3, map.TilesetID);
            Assert.Equal(160 * 160, map.Elementes.Length);
            Assert.Equal(200, map.Elementes[5].sHeight);
            Assert.Equal(2, map.Elementes[0].pLevelNodes[0].tileIndexes[0].usTypeSubIndex);
            Assert.Equal(objectSubIndex, map.Elementes[161].pLevelNodes[1].tileIndexes[0].usTypeSubIndex);
            LevelNode structures = map.Elementes[161].pLevelNodes[2];
            Assert.Equal(new[] { 20, 21 }, new[] { (int)structures.tileIndexes[0].ubType, structures.tileIndexes[1].ubType });
            Assert.Equal(7, map.Elementes[25599].pLevelNodes[4].tileIndexes[0].usTypeSubIndex);
            Assert.Empty(map.Elementes[1].pLevelNodes[0].tileIndexes);
            File.Delete(file);
        }

        /// <summary>
        /// Builds the map in memory with one tile object of two sub-images and an empty JsdFile, so
        /// drawing reads no files.
        /// </summary>
        static Map smallMap()
        {
            Map map = new Map(4, 0);
            Map.TileObject tile = new Map.TileObject();
            tile.Sti = new IndexedSTCI();
            tile.Sti.Load(new MemoryStream(TestFiles.Sti(TestFiles.Solid(4, 2, 3, 5, 9), TestFiles.Solid(4, 2, 0, 0, 50))), false);
            tile.Jsd = new JsdFile();
            map.MapTileSet = new[] { tile };
            return map;
        }

        /// <summary>
        /// The white background makes every pixel that no tile covers compare equal to White; only
        /// the tile index flag and the fifth flag vary between calls.
        /// </summary>
        static Bitmap draw(Map map, bool tileIndex, bool layer3)
        {
            Bitmap bmp = new Bitmap(80, 40);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                map.Draw(g, tileIndex, true, true, layer3, true);
            }
            return bmp;
        }

        [Fact]
        public void DrawPutsTheSubImageInTheCellsBoxAndLeavesOutAClearedLayer()
        {
            Map map = smallMap();
            // Cell (column 2, row 2) of a 4 × 4 map has its box at (20, 20).
            map.AddTileItem(0, 10, 0, 1);
            map.AddTileItem(2, 5, 0, 2);
            map.AddTileItem(4, 5, 0, 3);

            Bitmap bmp = draw(map, false, false);

            Assert.Equal(TestFiles.Colour(9), bmp.GetPixel(23, 25).ToArgb());
            Assert.Equal(TestFiles.Colour(9), bmp.GetPixel(26, 26).ToArgb());
            // One pixel left of (23, 25) must stay white, so the image starts exactly where
            // expected, not merely somewhere in the box.
            Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(22, 25).ToArgb());
            // Cell 5 (column 1, row 1): its box at (20, 0) holds the structure only with layer 3.
            Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(20, 0).ToArgb());
            Assert.Equal(TestFiles.Colour(50), draw(map, false, true).GetPixel(20, 0).ToArgb());
        }

        [Fact]
        public void DrawWithTileIndexWritesTheLevelAndHeight()
        {
            Map map = smallMap();
            map.Elementes[10].sHeight = 200;
            Bitmap bmp = draw(map, true, true);

            // No item is added, so on the white bitmap only the written level and height can
            // darken pixels; more than 5 of them right of and below cell 10's box at (20, 20) must
            // be darker than half brightness.
            int dark = 0;
            for (int x = 20; x < 60; x++)
                for (int y = 20; y < 40; y++)
                    if (bmp.GetPixel(x, y).GetBrightness() < 0.5f)
                        dark++;
            Assert.True(dark > 5);
        }

        [Fact]
        public void LoadTileSetImagesTakesTheFolderThenTheArchiveAndFallsBackToTileset0()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(dir, "0"));
            File.WriteAllBytes(Path.Combine(dir, "0", "a.sti"), TestFiles.Sti(TestFiles.Solid(1, 1, 0, 0, 1)));
            string slf = Path.Combine(dir, "tilesets.slf");
            File.WriteAllBytes(slf, TestFiles.Slf(
                Tuple.Create("0\\a.sti", TestFiles.Sti(TestFiles.Solid(1, 1, 0, 0, 1), TestFiles.Solid(1, 1, 0, 0, 1)), (byte)0),
                Tuple.Create("0\\b.sti", TestFiles.Sti(TestFiles.Solid(1, 1, 0, 0, 1), TestFiles.Solid(1, 1, 0, 0, 1), TestFiles.Solid(1, 1, 0, 0, 1)), (byte)0),
                Tuple.Create("0\\b.jsd", TestFiles.Jsd(3, false, 1), (byte)0)));
            // Tileset 0 names a.sti, b.sti and c.sti and the second names no files; the 2 × 2 map
            // below uses tileset 1, so it takes tileset 0's names.
            TileSet.Load(new MemoryStream(TestFiles.Ja2Set(3, new[] { "GENERIC", "a.sti", "b.sti", "c.sti" }, new[] { "OTHER" })));

            Map map = new Map(2, 1);
            map.LoadTileSetImages(dir, slf);

            // a.sti is in the folder with one sub-image and in the archive with two, and the
            // folder copy wins; b.sti comes only from the archive with its JSD; c.sti is nowhere
            // and still yields an empty image and a JSD without structures.
            Assert.Single(map.MapTileSet[0].Sti.SubImages);
            Assert.Equal(3, map.MapTileSet[1].Sti.SubImages.Count);
            Assert.NotNull(map.MapTileSet[1].Jsd.GetStructureByImageNumber(1));
            Assert.Empty(map.MapTileSet[2].Sti.SubImages);
            Assert.Null(map.MapTileSet[2].Jsd.GetStructureByImageNumber(0));

            map.LoadTileSetImages(null, slf);
            Assert.Equal(2, map.MapTileSet[0].Sti.SubImages.Count);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void JsdFileFindsStructuresAndReadsAuxiliaryRecords()
        {
            // The expected values show structures for images 0 and 2 only and three auxiliary
            // records of 1, 2 and 3 frames; image 2's second tile sits at (-1, 2) with flag 1.
            JsdFile jsd = new JsdFile(TestFiles.Jsd(3, true, 0, 2));

            JsdStruct s = jsd.GetStructureByImageNumber(2);
            Assert.Equal(2, s.Tiles.Count);
            Assert.Equal(new[] { -1, 2, 1 }, new[] { (int)s.Tiles[1].XPosRelToBase, s.Tiles[1].YPosRelToBase, s.Tiles[1].Flags });
            Assert.Null(jsd.GetStructureByImageNumber(1));
            Assert.Equal(new[] { 1, 2, 3 }, jsd.Auxilarity.ConvertAll(a => (int)a.NumberOfFrames));

            JsdFile none = new JsdFile(TestFiles.Jsd(2, false));
            Assert.Empty(none.Auxilarity);
            Assert.Null(none.GetStructureByImageNumber(0));
        }
    }
}
