/*
 * The main window of a map viewer: it loads a map file, draws it into a 3200x1600 bitmap shown in
 * a scrolling picture box, and hands the same map to the structure view behind App.Model. The
 * constructor docks the panels, loads tileset definitions from the configured file or from an
 * embedded resource, and then sizes the tileset grid from them. getMapImage serves both the
 * single-map open on the UI thread and the batch JPEG export on a worker thread. It therefore
 * takes a lock per map file and a lock per tileset, and shares one cache of loaded tileset images.
 * The form can also build a random map, and double-clicking a cell in the tileset grid opens that
 * tile file's images.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using JA23D;
using System.IO;
using JA2DataLoad;
using WeifenLuo.WinFormsUI;
using DockManager;
using System.Threading;
using System.Diagnostics;
using JA2MapViewer.Properties;
using System.Reflection;

namespace JA2MapViewer
{
	public partial class MapLoaderMainForm : Form
	{
		ProgressForm pForm;
		/// <summary>
		/// One lock object per tileset, indexed by TilesetID. It is sized only after TileSet.Load
		/// in the constructor.
		/// </summary>
		Object[] tileSetLockers;
		/// <summary>
		/// Lock objects keyed by map file name, created on first use inside getMapImage while
		/// holding lock(this).
		/// </summary>
		Dictionary<string, Object> mapLockers;
		/// <summary>
		/// Assigned in generateRandomMapExample. addRandomTileObject needs it to be set before it
		/// runs.
		/// </summary>
		Random random;
		/// <summary>
		/// Loaded tile image arrays keyed by TilesetID, reused by every later map with the same ID,
		/// whether opened singly or exported in the batch.
		/// </summary>
		private Dictionary<int,Map.TileObject[]> tileCache=new Dictionary<int,Map.TileObject[]>();

		/// <summary>
		/// Casts App.Model on every read, so it throws if the model is not a MapStructureShape.
		/// </summary>
		private MapStructureShape shape
		{
			get { return (MapStructureShape)App.Model; }
		}

		public MapLoaderMainForm()
		{
			InitializeComponent();
			panel.BringToFront(); 
			pictureBox1.Size = new Size(3200, 1600);

			App.View.Dock = DockStyle.Fill;
			pStructure.Controls.Add(App.View);
			if (File.Exists(Path.Combine(Application.StartupPath,"Layout.user.config")))
			{
				dockManager = new DockContentManager(panel, this, true, () => Assembly.GetAssembly(GetType()).GetManifestResourceStream(GetType(), "Layout.user.config"));
			}
			else
				dockManager = new DockContentManager(panel, this, true, () => new MemoryStream(Properties.Resources.Layout_user));
			dockManager.AddControl(pImage, "Image", "Изображение");
			dockManager.AddControl(pStructure, "Structure", "Структруа");
			dockManager.AddControl(dgvTileSets, "Tilesets", "Тайлсеты");

			menuStrip1.Items.Add(dockManager.GenerateMenu("Окна", "Все", "Закрепить", "По умолчанию"));

			// This runs before InitialDirectory is read below, so folders chosen in the dialog are
			// used at once; they are saved only when the dialog returns OK.
			if (MapLoader.Default.StiFolderName == null || MapLoader.Default.MapsFolderName == null)
				настройкиToolStripMenuItem_Click(this, EventArgs.Empty);

			ofd1.InitialDirectory = MapLoader.Default.MapsFolderName;

			if (MapLoader.Default.Ja2SetFileName != null && File.Exists(MapLoader.Default.Ja2SetFileName))
			{
				using (FileStream fs = new FileStream(MapLoader.Default.Ja2SetFileName, FileMode.Open, FileAccess.Read))
					TileSet.Load(fs);
			}
			else
			{
				TileSet.Load(new MemoryStream(Resources.ja2set));
			}

			// Grid columns 0 and 1 are the designer's number and name columns, so tile type t ends
			// up in column t+2. The formatting and double-click handlers subtract 2 for that
			// reason.
			for (int i = 0; i < TileSet.NumOfTileTypes; i++)
			{
				DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
				col.HeaderText = i.ToString();
				col.Width = 80;
				dgvTileSets.Columns.Add(col);
			}
			// Row 0 is used as a header of type names, so tileset k appears in row k+1.
			dgvTileSets.Rows.Add(TileSet.TileSets.Length);

			tileSetLockers = new Object[TileSet.TileSets.Length];
			for (int i = 0; i < tileSetLockers.Length;i++)
				tileSetLockers[i] = new Object();
			mapLockers = new Dictionary<string, Object>();
		}

		~MapLoaderMainForm()
		{
			Dispose(false);
		}

		void Form_Activated(object sender, EventArgs e)
		{
			App.ResetFramerate();
		}

		void Form_SizeChanged(object sender, EventArgs e)
		{
			App.ResetFramerate();
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			pictureBox1.Size = new Size(3200, 1600);
		}

		private void pictureBox1_Paint(object sender, PaintEventArgs e)
		{
		}

		private void настройкиToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MapLoaderSettingFormPG msf = new MapLoaderSettingFormPG();
			if (msf.ShowDialog() == DialogResult.OK)
				MapLoader.Default.Save();
		}

		/// <summary>
		/// Any failure in loading, drawing or building is shown with its stack trace, and the
		/// previous image stays in place.
		/// </summary>
		private void открытьToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (ofd1.ShowDialog() == DialogResult.OK)		
			{
				try
				{
					drawAndBuildMap(ofd1.FileName);
				}
				catch (Exception ex)
				{
					StringBuilder sb = new StringBuilder();
					sb.AppendLine("Ошибка при загрузке карты");
					sb.AppendLine(ofd1.FileName);
					sb.AppendLine(ex.Message);
					sb.AppendLine(ex.StackTrace);
					MessageBox.Show(sb.ToString());
				}
			}
		}

		/// <summary>
		/// The new image is set before the old one is disposed, so the picture box never holds a
		/// disposed image. The structure view gets the map only after getMapImage has loaded it and
		/// its tileset.
		/// </summary>
		private void drawAndBuildMap(string fileName)
		{
			Map map = new Map(fileName);
			MapLoader ml = MapLoader.Default;
			
			Image old = pictureBox1.Image;
			pictureBox1.Image = getMapImage(map, ml);
			if (old != null)
				old.Dispose();

			shape.Map = map; 

			shape.BuildMap(ml.Layer1, ml.Layer2, ml.Layer3, ml.Layer4);
		}

		/// <summary>
		/// Lock order is per-map, then per-tileset, then tileCache, and no step takes them in
		/// another order.
		/// </summary>
		private Bitmap getMapImage(Map map, MapLoader ml)
		{
			Bitmap result = new Bitmap(3200, 1600);
			
			// Locking on this guards every use of mapLockers, so two threads never insert the same
			// file name twice and never read it while another thread adds.
			Object mapLocker;
			lock (this)
			{
				if (!mapLockers.ContainsKey(map.FileName))
					mapLockers.Add(map.FileName, new Object());
				mapLocker = mapLockers[map.FileName];
			}
			
			// Two threads loading the same file name run Load one after the other.
			lock (mapLocker)
			{
				map.Load();
			}
			
			// The per-tileset lock makes only one thread load a tileset's images; later maps with
			// that TilesetID reuse the cached array. Drawing also stays inside this lock, so maps
			// sharing a tileset draw one at a time. The cache itself is shared by all tilesets, so
			// each use of it also locks tileCache.
			lock (tileSetLockers[map.TilesetID])
			{
				Map.TileObject[] cached;
				lock (tileCache)
					tileCache.TryGetValue(map.TilesetID, out cached);
				if (cached != null)
					map.MapTileSet = cached; 
				else
				{
					map.LoadTileSetImages(ml.StiFolderName, ml.StiFileName);
					lock (tileCache)
						tileCache.Add(map.TilesetID, map.MapTileSet);
				}
								
				using (Graphics g = Graphics.FromImage(result))
				{
					g.Clear(Color.White);
					map.Draw(g, ml.TileIndex, ml.Layer1, ml.Layer2, ml.Layer3, ml.Layer4);
				}
			}
			
			return result;
		}

		/// <summary>
		/// Writes next to the last opened map by swapping the extension; for example maps\A9.dat
		/// becomes maps\A9.jpeg.
		/// </summary>
		private void jPEGToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string pictureFileName = Path.ChangeExtension(ofd1.FileName, "jpeg");
			pictureBox1.Image.Save(pictureFileName, System.Drawing.Imaging.ImageFormat.Jpeg);
		}

		private void bMPToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string pictureFileName = Path.ChangeExtension(ofd1.FileName, "bmp");
			pictureBox1.Image.Save(pictureFileName, System.Drawing.Imaging.ImageFormat.Bmp);
		}

		/// <summary>
		/// The export runs on its own thread so the UI keeps responding while pForm shows progress.
		/// </summary>
		private void jPEGToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			pForm = new ProgressForm();
			pForm.Show();
			Thread t = new Thread(new ThreadStart(saveAllToJpeg));
			t.Start();
		}

		void saveAllToJpeg()
		{
			string[] maps=Directory.GetFiles(MapLoader.Default.MapsFolderName, "*.dat");

			bool isError=false;
			int i = 0;
			foreach (string str in maps)
			{
				if (pForm != null && pForm.Visible)
				{
					pForm.OperationChanged("Save: " + str);
					// Progress is reported before map i is saved. With 4 maps the values are 0,
					// 25, 50 and 75, and the form is closed after the loop rather than set to 100.
					pForm.ProcessChanged(100 * i / maps.Length);
				}
				
				try
				{
					saveMap(str);
				}
				catch (Exception ex)
				{
					// A failed map is appended to log.txt, and the loop goes on with the next
					// file.
					isError = true;
					string logFileName = Path.Combine(ofd1.InitialDirectory, "log.txt");
					try
					{
						using (FileStream fs = new FileStream(logFileName, FileMode.Append))
						{
							using (StreamWriter sw = new StreamWriter(fs))
							{
								StringBuilder sb = new StringBuilder();
								sb.AppendLine("Ошибка при загрузке карты");
								sb.AppendLine(str);
								sb.AppendLine(ex.Message);
								sb.AppendLine(ex.StackTrace);
								sw.WriteLine(sb.ToString());
							}
						}
					}
					catch (Exception exc)
					{
						StringBuilder sb = new StringBuilder();
						sb.AppendLine("Не могу создать или открыть лог-файл");
						sb.AppendLine(exc.Message);
						sb.AppendLine(exc.StackTrace);
						MessageBox.Show(sb.ToString());
					}
				}
				
				i++;
			}
			
			if (pForm != null && pForm.Visible)
				pForm.ThreadClose();
			
			if (isError)
				MessageBox.Show("Во время сохранения были ошибки. Смотрите файл log.txt");
		}

		/// <summary>
		/// Each map gets its own Bitmap, which is disposed once the JPEG has been written next to
		/// the .dat file.
		/// </summary>
		void saveMap(object mapFileName)
		{
			Map map = new Map((string)mapFileName);
			
			MapLoader ml = MapLoader.Default;
			using (Bitmap bmp = getMapImage(map, ml))
			{
				string pictureFileName = Path.ChangeExtension((string)mapFileName, "jpeg");
				bmp.Save(pictureFileName, System.Drawing.Imaging.ImageFormat.Jpeg);
			}
		}

		private void тайлсетыToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TilesetsForm tsf = new TilesetsForm();
			tsf.Show();
		}

		/// <summary>
		/// Row 0 is a header row: column 1 reads "Tile types" and columns from 2 up show lowercase
		/// type names, as far as TypeNames reaches. For row r&gt;0 and column c&gt;=2, the cell
		/// shows TileSets[r-1].TileSurfaceFilenames[c-2]; for example, row 3, column 5 shows
		/// tileset 2, file 3.
		/// </summary>
		private void dgvTileSets_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.ColumnIndex == 0 && e.RowIndex>0)
				e.Value = e.RowIndex-1;

			if (e.ColumnIndex == 1)
				if (e.RowIndex > 0)
					e.Value = TileSet.TileSets[e.RowIndex-1].ZName;
				else
					e.Value = "Tile types";
			
			if (e.ColumnIndex > 1)
			{
				if (e.RowIndex > 0)
				{
					e.Value = TileSet.TileSets[e.RowIndex-1].TileSurfaceFilenames[e.ColumnIndex-2];
				}
				else
				{
					if (TileTypes.TypeNames.Length > e.ColumnIndex-2)
						e.Value = TileTypes.TypeNames[e.ColumnIndex - 2].ToLower();
				}
			}
		}

		private void dgvTileSets_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex >= 2 && e.RowIndex > 0 )
			{
				string fn = TileSet.TileSets[e.RowIndex-1].TileSurfaceFilenames[e.ColumnIndex - 2];
				int tsi = e.RowIndex - 1;
				// An empty name falls back to tileset 0's file of the same type, and the title
				// then shows tileset 0.
				if (fn == string.Empty)
				{
					fn = TileSet.TileSets[0].TileSurfaceFilenames[e.ColumnIndex - 2];
					tsi = 0;
				}
				
				string tsname = Path.Combine(MapLoader.Default.StiFolderName, tsi.ToString());
				tsname = Path.Combine(tsname, fn);
				IndexedSTCI sti = new IndexedSTCI();
				if (File.Exists(tsname))
				{
					using (FileStream fs = new FileStream(tsname, FileMode.Open, FileAccess.Read))
						sti.Load(fs, false);
				}
				else
				{
					if (File.Exists(MapLoader.Default.StiFileName))
					{
						SlfFile f = new SlfFile(MapLoader.Default.StiFileName);
						f.Load();
						tsname = Path.Combine(tsi.ToString(), fn);
						byte[] data = f.GetFile(tsname);
						if (data != null)
						{
							using (MemoryStream ms = new MemoryStream(data))
								sti.Load(ms, false);
						}
						else
							MessageBox.Show(string.Format("Не могу найти {0}",tsname));
					}
				}
				
				ImagesForm imgf = new ImagesForm(sti);
				imgf.Text = string.Format("tileset - {0}, file index - {1}",tsi,e.ColumnIndex-2);
				imgf.Show();
			}
		}

		/// <summary>
		/// Random.Next excludes its upper bound, so (2, 5) picks file 2, 3 or 4. The sub-image
		/// index starts at 1, and Next(1, 1) returns 1. A file with no sub-images falls back to
		/// file 0, sub-image 1.
		/// </summary>
		void addRandomTileObject(Map map, int firstFileIndex, int lastTileIndex, int tileSetNumber, int layerNumber, int tileNumber)
		{
			Byte fi =(Byte) random.Next(firstFileIndex, lastTileIndex);
			IndexedSTCI sti = map.MapTileSet[fi].Sti;
			if (sti.SubImages.Count > 0)
			{
				UInt16 ti =(UInt16) random.Next(1, sti.SubImages.Count);
				map.AddTileItem(layerNumber, tileNumber, fi,ti);
			}
			else
			{
				map.AddTileItem(layerNumber, tileNumber, 0, 1);
			}
		}

		/// <summary>
		/// Every cell gets tile (0, 1) on layer 0, then a random file from 2 to 4 on layer 0.
		/// Next(0, 39) gives 0 to 38, so cells where i%40 is 39 never get a layer 1 object; layer 2
		/// is tried only when layer 1 was not chosen.
		/// </summary>
		Map generateRandomMapExample(int size, Byte tileSetNumber)
		{
			Map result = new Map(size,tileSetNumber);
			result.LoadTileSetImages(MapLoader.Default.StiFolderName, MapLoader.Default.StiFileName);
			
			random = new Random(DateTime.Now.Millisecond);
			for (int i = 0; i < size * size; i++)
			{
                result.AddTileItem(0, i, 0, 1);
                addRandomTileObject(result, 2, 5,tileSetNumber, 0, i);
                                
				if (random.Next(0, 39) == i % 40)
				{
					addRandomTileObject(result, 15, 17, tileSetNumber,1, i);
				}
				else
				if (random.Next(0, 29) == i % 30)
				{
					addRandomTileObject(result, 20, 23, tileSetNumber,2, i);
				}
			}
			return result;
		}

		private void случайнаяToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MapLoader ml = MapLoader.Default;
			int size = (int)ml.MapSize;
			Map map = generateRandomMapExample(size, ml.TileSetNumber);
 			// The bitmap is 40 by 20 pixels per map cell in each direction; for size 10 it is
 			// 400x200.
 			Bitmap bmp = new Bitmap(size*40, size*20);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.White);			
				map.Draw(g, ml.TileIndex,ml.Layer1,ml.Layer2,ml.Layer3,ml.Layer4);
			}

			shape.Map = map;
			shape.BuildMap(ml.Layer1,ml.Layer2,ml.Layer3,ml.Layer4);

			// Subtracts half the bitmap in each direction, so for size 10 the picture box is
			// 200x100.
			pictureBox1.Size = new Size(bmp.Size.Width - size * 20, bmp.Size.Height - size * 10);

			pictureBox1.Image = bmp;
		}
	}
}
