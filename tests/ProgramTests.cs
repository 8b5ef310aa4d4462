/*
 * Drives MapLoaderMainForm end to end: mainForm points MapLoader.Default at the folder that
 * makeData builds once for the class, sets the JA23D App's model and view, and shows the form.
 * Private fields and handlers are reached by name through field and call, and withDialogs closes
 * each modal dialog a step opens so the test never blocks. Tests change the shared settings, so
 * each one sets what it relies on before making its form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JA23D;
using JA2DataLoad;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace JA2MapViewer.Tests
{
    /// <summary>
    /// The program's jobs, through its forms on data made in a temporary folder: a table of two
    /// tilesets (types t0.sti … t23.sti, and one of empty names), a TILESETS folder, an archive,
    /// and a maps folder with two maps and a broken file.
    /// </summary>
    public class ProgramTests
    {
        static readonly string dir = makeData();

        static string makeData()
        {
            string d = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(d, "TILESETS", "0"));
            Directory.CreateDirectory(Path.Combine(d, "maps"));
            // Index 0 holds the first tileset's name and 1 to 24 the type files t0.sti … t23.sti,
            // matching the 24 given to Ja2Set; each type gets an image of two sub-images and a
            // JSD.
            string[] types = new string[25];
            types[0] = "TEST";
            for (int t = 0; t < 24; t++)
            {
                types[t + 1] = "t" + t + ".sti";
                File.WriteAllBytes(Path.Combine(d, "TILESETS", "0", types[t + 1]), TestFiles.Sti(TestFiles.Solid(4, 2, 0, 0, 1), TestFiles.Solid(4, 2, 0, 0, 2)));
                File.WriteAllBytes(Path.Combine(d, "TILESETS", "0", "t" + t + ".jsd"), TestFiles.Jsd(2, true, 0, 1));
            }
            File.WriteAllBytes(Path.Combine(d, "ja2set.dat"), TestFiles.Ja2Set(24, types, new[] { "EMPTY" }));
            File.WriteAllBytes(Path.Combine(d, "TILESETS.SLF"), TestFiles.Slf(Tuple.Create("0\\t1.sti", TestFiles.Sti(TestFiles.Solid(1, 1, 0, 0, 1)), (byte)0)));
            // With the folder copy gone, t1.sti is found only in the archive, where it has one
            // sub-image.
            File.Delete(Path.Combine(d, "TILESETS", "0", "t1.sti"));
            // Both good maps hold an item on layer 0 of cell 0 and one on layer 2 of cell 161;
            // broken.dat is 50 zero bytes, which the save-all test expects to find named in the
            // log.
            int[][] items = { new[] { 0, 0, 0, 1 }, new[] { 161, 2, 20, 2 } };
            File.WriteAllBytes(Path.Combine(d, "maps", "a.dat"), TestFiles.Map(6.0f, 27, 0, items));
            File.WriteAllBytes(Path.Combine(d, "maps", "b.dat"), TestFiles.Map(6.0f, 27, 0, items));
            File.WriteAllBytes(Path.Combine(d, "maps", "broken.dat"), new byte[50]);
            return d;
        }

        /// <summary>
        /// Reads a non-public instance field of the runtime type; a wrong name makes GetField
        /// return null and the call throw NullReferenceException.
        /// </summary>
        static T field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        static List<Form> dialogs = new List<Form>();

        /// <summary>
        /// Runs action while a timer hands each modal dialog that opens, on any thread, to onDialog,
        /// then closes it; dialogs lists them.
        /// </summary>
        static void withDialogs(Action action, Action<Form> onDialog = null)
        {
            // The static list is cleared first; it also keeps a dialog whose close is still
            // pending from being handled again on the next tick.
            dialogs.Clear();
            // A Windows Forms timer ticks through the message loop of the thread that made it, so
            // it still fires while a ShowDialog inside action is blocking.
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !dialogs.Contains(f)).ToList())
                    {
                        dialogs.Add(f);
                        if (onDialog != null)
                            onDialog(f);
                        // Closing through BeginInvoke runs on the dialog's own thread, after
                        // onDialog's changes such as a DialogResult of OK have been made.
                        f.BeginInvoke(new MethodInvoker(f.Close));
                    }
                };
                timer.Start();
                action();
            }
        }

        static MapLoaderMainForm mainForm()
        {
            MapLoader ml = MapLoader.Default;
            ml.Ja2SetFileName = Path.Combine(dir, "ja2set.dat");
            ml.StiFolderName = Path.Combine(dir, "TILESETS");
            ml.StiFileName = Path.Combine(dir, "TILESETS.SLF");
            ml.MapsFolderName = Path.Combine(dir, "maps");
            ml.Layer1 = ml.Layer2 = ml.Layer3 = ml.Layer4 = true;
            ml.TileIndex = false;
            // These take the place of what App.Run would set, since the tests make the form
            // without running the app.
            App.Model = new MapStructureShape();
            App.View = new Control();
            MapLoaderMainForm form = new MapLoaderMainForm();
            form.Show();
            return form;
        }

        static MapStructureShape shape
        {
            get { return (MapStructureShape)App.Model; }
        }

        [Fact]
        public void StartOpensTheSettingsFirstWhenFoldersAreUnsetThenShowsThreeWindowsAndTheBuiltInTable()
        {
            // With no tileset folder and no table file the constructor opens the settings dialog,
            // so the form is made inside withDialogs; the dialog closes without OK, and the
            // built-in table with GENERIC and 24 types is what gets loaded.
            MapLoader.Default.StiFolderName = null;
            MapLoader.Default.Ja2SetFileName = null;
            App.Model = new MapStructureShape();
            App.View = new Control();
            MapLoaderMainForm form = null;
            withDialogs(() => form = new MapLoaderMainForm());
            form.Show();

            Assert.IsType<MapLoaderSettingFormPG>(Assert.Single(dialogs));
            DockContent[] windows = field<DockPanel>(form, "panel").Contents.Cast<DockContent>().ToArray();
            Assert.Equal(new[] { "Изображение", "Структруа", "Тайлсеты" }, windows.Select(c => c.Text));
            Assert.Equal(new[] { DockState.Document, DockState.DockRight, DockState.DockBottom }, windows.Select(c => c.DockState).ToArray());
            Assert.Contains("Окна", field<MenuStrip>(form, "menuStrip1").Items.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Equal("GENERIC", TileSet.TileSets[0].ZName);
            Assert.Equal(24, TileSet.NumOfTileTypes);
            form.Dispose();
        }

        [Fact]
        public void SettingsDialogEditsEachSettingAndOkSavesThem()
        {
            MapLoaderMainForm form = mainForm();
            string[] names = { "Ja2SetFileName", "StiFolderName", "StiFileName", "MapsFolderName" };
            // The handler is called directly; the callback sets every string setting to a
            // recognisable path, the number and size with their exact types, all layers off and
            // the tile index on, then answers OK.
            withDialogs(() => call(form, "настройкиToolStripMenuItem_Click", form, EventArgs.Empty), dialog =>
            {
                object settings = field<PropertyGrid>(dialog, "propertyGrid1").SelectedObject;
                foreach (string name in names)
                    settings.GetType().GetProperty(name).SetValue(settings, "/saved/" + name);
                settings.GetType().GetProperty("TileSetNumber").SetValue(settings, (byte)1);
                settings.GetType().GetProperty("MapSize").SetValue(settings, 12u);
                object layers = settings.GetType().GetProperty("SelectLayersData").GetValue(settings);
                foreach (string name in new[] { "Layer1", "Layer2", "Layer3", "Layer4" })
                    layers.GetType().GetProperty(name).SetValue(layers, false);
                layers.GetType().GetProperty("TileIndex").SetValue(layers, true);
                dialog.DialogResult = DialogResult.OK;
            });
            form.Dispose();

            // A fresh MapLoader reads what OK saved; values are compared as boxed byte, uint and
            // bool, so a setting saved with another type would fail.
            MapLoader saved = new MapLoader();
            Assert.Equal(names.Select(n => "/saved/" + n), names.Select(n => (string)saved[n]));
            Assert.Equal(new object[] { (byte)1, 12u, false, false, false, false, true },
                new[] { "TileSetNumber", "MapSize", "Layer1", "Layer2", "Layer3", "Layer4", "TileIndex" }.Select(n => saved[n]));
        }

        [Fact]
        public void TilesetGridShowsTheTableOfTheSettingAndOpensImagesFromTheFolderOrTheArchive()
        {
            MapLoaderMainForm form = mainForm();
            DataGridView grid = field<DataGridView>(form, "dgvTileSets");
            Assert.Equal(new[] { "TEST", "EMPTY" }, TileSet.TileSets.Select(t => t.ZName));
            Assert.Equal("t3.sti", grid.Rows[1].Cells[5].FormattedValue);
            Assert.Equal("fourthtexture", grid.Rows[0].Cells[5].FormattedValue);

            // t0.sti of the empty tileset comes from tileset 0's folder; t1.sti only from the archive.
            foreach (int[] cell in new[] { new[] { 2, 2, 2 }, new[] { 3, 1, 1 } })
            {
                call(form, "dgvTileSets_CellDoubleClick", grid, new DataGridViewCellEventArgs(cell[0], cell[1]));
                ImagesForm images = Application.OpenForms.OfType<ImagesForm>().Single();
                Assert.Equal(cell[2], field<DataGridView>(images, "dataGridView1").Rows.Count);
                images.Dispose();
            }
            form.Dispose();
        }

        [Fact]
        public void TilesetsMenuOpensTheTilesetsWindow()
        {
            MapLoaderMainForm form = mainForm();
            field<MenuStrip>(form, "menuStrip1").Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Тайлсеты").PerformClick();

            TilesetsForm tilesets = Application.OpenForms.OfType<TilesetsForm>().Single();
            Assert.Equal("t3.sti", field<DataGridView>(tilesets, "dataGridView1").Rows[1].Cells[5].FormattedValue);
            tilesets.Dispose();
            form.Dispose();
        }

        [Fact]
        public void OpenMapShowsItsPictureAndStructureAndSavesJpegAndBmpBesideIt()
        {
            MapLoaderMainForm form = mainForm();
            string map = Path.Combine(dir, "maps", "a.dat");
            // The save handlers take their output name from ofd1, so it is set to the drawn map to
            // put the files beside it.
            call(form, "drawAndBuildMap", map);
            field<OpenFileDialog>(form, "ofd1").FileName = map;
            call(form, "jPEGToolStripMenuItem_Click", form, EventArgs.Empty);
            call(form, "bMPToolStripMenuItem_Click", form, EventArgs.Empty);

            // 3200 × 1600 is 160 × 20 by 160 × 10, the same 20 by 10 pixels per cell that make the
            // random 10 × 10 map 200 × 100.
            Assert.Equal(new System.Drawing.Size(3200, 1600), field<PictureBox>(form, "pictureBox1").Image.Size);
            // Each of the two items: its structure's two tiles and one auxiliary record.
            Assert.Equal(6, shape.Records.Count);
            Assert.True(File.Exists(Path.ChangeExtension(map, "jpeg")));
            Assert.True(File.Exists(Path.ChangeExtension(map, "bmp")));
            form.Dispose();
        }

        [Fact]
        public void SaveAllWritesEachMapWithTheProgressWindowAndLogsABrokenOne()
        {
            MapLoaderMainForm form = mainForm();
            string log = Path.Combine(dir, "maps", "log.txt");
            // Deleted first so the assert reads only this run's log; File.Delete does nothing when
            // the file is missing.
            File.Delete(log);

            withDialogs(() =>
            {
                call(form, "jPEGToolStripMenuItem1_Click", form, EventArgs.Empty);
                ProgressForm progress = field<ProgressForm>(form, "pForm");
                // Pumps messages for at most 200 × 50 ms, 10 seconds, while the job runs on its
                // own thread, stopping once a dialog has been seen and the progress form is
                // disposed.
                for (int i = 0; i < 200 && (dialogs.Count == 0 || !progress.IsDisposed); i++)
                {
                    System.Threading.Thread.Sleep(50);
                    Application.DoEvents();
                }
            });

            Assert.True(File.Exists(Path.Combine(dir, "maps", "b.jpeg")));
            Assert.Contains("broken.dat", File.ReadAllText(log));
            // The one dialog is the message the job shows at its end; by then the progress form
            // must already be disposed.
            Assert.Single(dialogs);
            Assert.True(field<ProgressForm>(form, "pForm").IsDisposed);
            form.Dispose();
        }

        [Fact]
        public void RandomMapTakesTheTilesetAndSizeOfTheSettings()
        {
            MapLoaderMainForm form = mainForm();
            MapLoader.Default.MapSize = 10;
            MapLoader.Default.TileSetNumber = 0;
            call(form, "случайнаяToolStripMenuItem_Click", form, EventArgs.Empty);

            Assert.Equal(new System.Drawing.Size(200, 100), field<PictureBox>(form, "pictureBox1").Size);
            Assert.Equal(100, shape.Map.Elementes.Length);
            Assert.All(shape.Map.Elementes, e => Assert.InRange(e.pLevelNodes[0].tileIndexes[1].ubType, 2, 4));
            form.Dispose();
        }

        [Fact]
        public void WindowsMenuHidesShowsLocksAndRestoresTheDefaultLayout()
        {
            MapLoaderMainForm form = mainForm();
            ToolStripMenuItem menu = field<MenuStrip>(form, "menuStrip1").Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Окна");
            Func<string, ToolStripMenuItem> item = text => menu.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
            DockContent[] windows = field<DockPanel>(form, "panel").Contents.Cast<DockContent>().ToArray();

            // Clicking a window's item hides it and clicking again shows it again; the first
            // window stays visible throughout.
            item("Структруа").PerformClick();
            item("Тайлсеты").PerformClick();
            Assert.Equal(new[] { false, true, true }, windows.Select(w => w.IsHidden));
            item("Тайлсеты").PerformClick();
            Assert.False(windows[2].IsHidden);
            item("Все").PerformClick();
            Assert.False(windows[1].IsHidden);

            // Locking turns off end-user docking on all three windows; the default-layout item
            // then docks the floated third window back at the bottom.
            item("Закрепить").PerformClick();
            Assert.All(windows, w => Assert.False(w.AllowEndUserDocking));
            windows[2].DockState = DockState.Float;
            item("По умолчанию").PerformClick();
            Assert.Equal(DockState.DockBottom, windows[2].DockState);
            form.Dispose();
        }

        [Fact]
        public void BuildMapTakesTheFlaggedLayersButShadowsWithLevelsRoofsAndCentredPositions()
        {
            Map map = new Map(160, 0);
            Map.TileObject tile = new Map.TileObject();
            tile.Sti = new IndexedSTCI();
            // Image 0: a tile at the base and one on the roof at (-1, 2).
            tile.Jsd = new JsdFile(TestFiles.Jsd(1, false, 0));
            map.MapTileSet = new[] { tile };
            // Items go on layers 0, 3 and 4 at cells 0, 5 and 420; cell 420 is row 2, column 100
            // of the 160 columns, with height 200.
            map.AddTileItem(0, 0, 0, 1);
            map.AddTileItem(3, 5, 0, 1);
            map.AddTileItem(4, 2 * 160 + 100, 0, 1);
            map.Elementes[2 * 160 + 100].sHeight = 200;
            MapStructureShape built = new MapStructureShape();
            built.Map = map;

            built.BuildMap(true, true, true, true);
            // Positions are column − 80 and row − 80 plus the tile's offset: cell 0 gives (-80,
            // -80) and its roof tile (-81, -78), cell 420 gives (20, -78) and (19, -76). Height
            // 200 becomes 2, both layer-4 tiles are marked on the roof, and the layer-3 item on
            // cell 5 adds nothing.
            Assert.Equal(new[] { "-80,-80,0,False", "-81,-78,0,True", "20,-78,2,True", "19,-76,2,True" },
                built.Records.Select(r => string.Format("{0},{1},{2},{3}", r.XPosRelToBase, r.YPosRelToBase, r.Heigth, r.TileOnRoof)));
            // Turning the first flag off drops cell 0's item and leaves the two records of the
            // layer-4 item.
            built.BuildMap(false, true, true, true);
            Assert.Equal(2, built.Records.Count);
        }
    }
}
