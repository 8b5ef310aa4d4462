/*
 * xUnit tests that run the loaders on bytes built by TestFiles: the tile-set list, an ETRLE STCI
 * image decoded through its palette, a non-STCI stream that must be rejected, and SLF lookups.
 * TileSet.Load fills static members, which the first test reads back after loading.
 */
using System;
using System.Drawing;
using System.IO;
using JA2DataLoad;
using Xunit;

namespace JA2MapViewer.Tests
{
    public class TileSetDataTests
    {
        [Fact]
        public void TileSetLoadReadsCountsNamesAndFileNames()
        {
            // The second set lists only one file name for three types, so the remaining entries
            // come back as empty names.
            TileSet.Load(new MemoryStream(TestFiles.Ja2Set(3, new[] { "GENERIC", "a.sti", "b.sti", "c.sti" }, new[] { "DESERT", "", "d.sti" })));

            Assert.Equal(3, TileSet.NumOfTileTypes);
            Assert.Equal(2, TileSet.TileSets.Length);
            Assert.Equal("DESERT", TileSet.TileSets[1].ZName);
            Assert.Equal(new[] { "", "d.sti", "" }, TileSet.TileSets[1].TileSurfaceFilenames);
            // TypeNames is checked apart from the loaded file: it must hold 24 names, with
            // FIRSTOSTRUCT at index 12.
            Assert.Equal(24, TileTypes.TypeNames.Length);
            Assert.Equal("FIRSTOSTRUCT", TileTypes.TypeNames[12]);
        }

        [Fact]
        public void StiDecodesEtrleRowsThroughThePalette()
        {
            // Row 0: skip 1, two literal pixels (5, 6); row 1: one literal (7), then the rest skipped.
            byte[] rows = { 0x81, 2, 5, 6, 0, 1, 7, 0x82, 0 };
            IndexedSTCI sti = new IndexedSTCI();
            sti.Load(new MemoryStream(TestFiles.Sti(Tuple.Create(3, 2, -4, 9, rows), TestFiles.Solid(1, 1, 0, 0, 200))), false);

            Assert.Equal(2, sti.SubImages.Count);
            IndexedSTCI.SubImage sub = sti.SubImages[0];
            // The record stores height before width, so Width 3 and Height 2 show the fields were
            // read in that order.
            Assert.Equal(new[] { -4, 9, 3, 2 }, new[] { (int)sub.OffsetX, sub.OffsetY, sub.Width, sub.Height });
            Bitmap b = sub.image;
            // Skipped pixels are fully transparent, and literal pixels equal Colour(index) because
            // Sti built the palette from it.
            Assert.Equal(0, b.GetPixel(0, 0).A);
            Assert.Equal(TestFiles.Colour(5), b.GetPixel(1, 0).ToArgb());
            Assert.Equal(TestFiles.Colour(6), b.GetPixel(2, 0).ToArgb());
            Assert.Equal(TestFiles.Colour(7), b.GetPixel(0, 1).ToArgb());
            Assert.Equal(0, b.GetPixel(2, 1).A);
            // The second sub-image starts at data offset 9, right after the first sub-image's 9
            // bytes.
            Assert.Equal(TestFiles.Colour(200), sti.SubImages[1].image.GetPixel(0, 0).ToArgb());
        }

        [Fact]
        public void StiRejectsAnotherFile()
        {
            // The input is 64 zero bytes, the same length as the header Sti writes, but without
            // the STCI tag.
            Assert.Throws<InvalidDataException>(() => new IndexedSTCI().Load(new MemoryStream(new byte[64]), false));
        }

        [Fact]
        public void SlfGetFileMatchesCaseAndSeparatorsAndSkipsDeletedEntries()
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, TestFiles.Slf(
                Tuple.Create("0\\Grass.sti", new byte[] { 1, 2, 3 }, (byte)0),
                Tuple.Create("0\\old.sti", new byte[] { 4 }, (byte)1),
                Tuple.Create("1\\tree.sti", new byte[] { 5, 6 }, (byte)0)));
            SlfFile slf = new SlfFile(file);
            slf.Load();

            // A forward slash and upper case still find the entry stored as "0\\Grass.sti".
            Assert.Equal(new byte[] { 1, 2, 3 }, slf.GetFile("0/GRASS.STI"));
            // Path.Combine uses the platform separator, so this lookup must match either
            // separator.
            Assert.Equal(new byte[] { 5, 6 }, slf.GetFile(Path.Combine("1", "tree.sti")));
            // State 1 marks the entry as deleted, so it yields null just like an unknown name.
            Assert.Null(slf.GetFile("0\\old.sti"));
            Assert.Null(slf.GetFile("0\\none.sti"));
            File.Delete(file);
        }
    }
}
