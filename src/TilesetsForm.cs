/*
 * Shows a read-only grid of every tileset against every tile type and opens a tileset image on
 * double-click. The constructor adds one column per tile type after the number and name columns,
 * plus one row per tileset. CellFormatting computes each cell's value on demand. Row 0 is a header
 * of type names, so row r shows tileset r - 1 and column c shows file index c - 2. Double-clicking
 * a file cell loads its STI image, either from a loose file or from the SLF archive.
 */
using System;
using System.Windows.Forms;
using System.IO;
using JA2DataLoad;

namespace JA2MapViewer
{
    public partial class TilesetsForm : Form
    {
        public TilesetsForm()
        {
            InitializeComponent();

            dataGridView1.AutoGenerateColumns = false;

            for (int i = 0; i < TileSet.NumOfTileTypes; i++)
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.HeaderText = i.ToString();
                col.Width = 80;
                dataGridView1.Columns.Add(col);
            }

            dataGridView1.Rows.Add(JA2DataLoad.TileSet.TileSets.Length);
        }

        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex > 0)
            {
                e.Value = e.RowIndex - 1;
            }

            if (e.ColumnIndex == 1)
            {
                if (e.RowIndex > 0)
                {
                    e.Value = JA2DataLoad.TileSet.TileSets[e.RowIndex - 1].ZName;
                }
                else
                {
                    e.Value = "Tile types";
                }
            }

            if (e.ColumnIndex > 1)
            {
                if (e.RowIndex > 0)
                {
                    e.Value = JA2DataLoad.TileSet.TileSets[e.RowIndex - 1].TileSurfaceFilenames[e.ColumnIndex - 2];
                }
                else
                {
                    // TypeNames may be shorter than the number of type columns; any extra header
                    // cells get no value.
                    if (TileTypes.TypeNames.Length > e.ColumnIndex - 2)
                    {
                        e.Value = TileTypes.TypeNames[e.ColumnIndex - 2].ToLower();
                    }
                }
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 2 || e.RowIndex < 1)
            {
                return;
            }

            string fileName = TileSet.TileSets[e.RowIndex - 1].TileSurfaceFilenames[e.ColumnIndex - 2];
            int tileSetIndex = e.RowIndex - 1;

            // An empty file name falls back to the same file index in tileset 0. tileSetIndex
            // follows, so both the path and the window title use tileset 0.
            if (fileName == string.Empty)
            {
                fileName = TileSet.TileSets[0].TileSurfaceFilenames[e.ColumnIndex - 2];
                tileSetIndex = 0;
            }

            string stiFile = Path.Combine(MapLoader.Default.StiFolderName, tileSetIndex.ToString());
            stiFile = Path.Combine(stiFile, fileName);

            IndexedSTCI sti = new IndexedSTCI();

            if (File.Exists(stiFile))
            {
                using (FileStream fs = new FileStream(stiFile, FileMode.Open, FileAccess.Read))
                {
                    sti.Load(fs, false);
                }
            }
            else if (File.Exists(MapLoader.Default.StiFileName))
            {
                SlfFile slf = new SlfFile(MapLoader.Default.StiFileName);

                slf.Load();

                stiFile = Path.Combine(tileSetIndex.ToString(), fileName);

                byte[] data = slf.GetFile(stiFile);

                if (data != null)
                {
                    using (MemoryStream ms = new MemoryStream(data))
                    {
                        sti.Load(ms, false);
                    }
                }
                else
                {
                    MessageBox.Show(string.Format("Не могу найти {0}", stiFile));
                }                
            }
            
            // The image form is shown even when neither source had the file, with sti left as
            // newly constructed.
            ImagesForm f = new ImagesForm(sti);
            f.Text = string.Format("tileset - {0}, file index - {1}", tileSetIndex, e.ColumnIndex - 2);
            f.Show();            
        }

    }
}
