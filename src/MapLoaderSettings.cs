/*
 * Exposes a MapLoader's settings to a property grid, where each property reads and writes the
 * loader directly and attributes supply the grid's names, categories, help text and file or folder
 * pickers. The constructor also copies four path settings into static fields. The two file editors
 * read those fields to open their dialogs in the folder of the current file. The static copies
 * keep the values from the latest construction, because the property setters write only to the
 * loader. SelectLayersData groups the layer toggles into one expandable node over the same loader.
 */
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.IO;

namespace JA2MapViewer {
    class MapLoaderSettings {
        MapLoader ml;
        /// <summary>
        /// Static fields are shared by every instance, so the last MapLoaderSettings constructed
        /// decides what the editors see.
        /// </summary>
        public static string _Ja2SetFileName = string.Empty;
        public static string _StiFolderName = string.Empty;
        public static string _StiFileName = string.Empty;
        public static string _MapsFolderName = string.Empty;

        public MapLoaderSettings(MapLoader ml) {
            this.ml = ml;
            // Built over the same loader, so toggles changed in the nested node go straight into
            // it.
            this.selectLayersData = new SelectLayersData(ml);
            _Ja2SetFileName = ml.Ja2SetFileName;
            _StiFolderName = ml.StiFolderName;
            _StiFileName = ml.StiFileName;
            _MapsFolderName = ml.MapsFolderName;
        }

        /// <summary>
        /// The grid sorts categories by name, so the leading digits fix group order: basic paths
        /// first, then display, then random generation.
        /// </summary>
        [DisplayName("Файл Ja2Set.dat")]
        [Editor(typeof(DatFileEditor), typeof(UITypeEditor))]
        [Category("1.Основные настройки")]
        [Description("Если не задан, то загружается стандартный из ресурсов программы.")]
        public string Ja2SetFileName {
            get { return ml.Ja2SetFileName; }
            set { ml.Ja2SetFileName = value; }
        }

        [Description("Надо инициализировать эту настройку и/или настройку \"Файл TILESETS.SLF\".\r\nЕсли определены обе настройки, то ресурсы" +
            " ищуться сначала в папке, а потом в файле.")]
        [Editor(typeof(FolderNameEditor), typeof(UITypeEditor))]
        [Category("1.Основные настройки")]
        [DisplayName("Папка TILESETS")]
        public string StiFolderName {
            get { return ml.StiFolderName; }
            set { ml.StiFolderName = value; }
        }

        [Editor(typeof(SlfFileEditor), typeof(UITypeEditor))]
        [Category("1.Основные настройки")]
        [DisplayName("Файл TILESETS.SLF")]
        [Description("Надо инициализировать эту настройку и/или настройку \"Папка TILESETS\".\r\nЕсли определены обе настройки, то ресурсы" +
            " ищуться сначала в папке, а потом в файле.")]
        public string StiFileName {
            get { return ml.StiFileName; }
            set { ml.StiFileName = value; }
        }

        [Editor(typeof(FolderNameEditor), typeof(UITypeEditor))]
        [Category("1.Основные настройки")]
        [DisplayName("Папка maps")]
        public string MapsFolderName {
            get { return ml.MapsFolderName; }
            set { ml.MapsFolderName = value; }
        }

        SelectLayersData selectLayersData;
        [Description("Отображаемые слои")]
        [DisplayName("Отображаемые слои")]
        [Category("2. Настройки отображения")]
        public SelectLayersData SelectLayersData {
            get { return selectLayersData; }
            set { selectLayersData = value; }
        }

        /// <summary>
        /// A byte takes 0 to 255, and the setter passes any of them on; the description names 0 to
        /// 49 for the standard data file.
        /// </summary>
        [DisplayName("Номер тайлсета")]
        [Category("3.Настройки случайной генерации")]
        [Description("Для стандартного Ja2Set.dat число от 0 до 49.")]
        public byte TileSetNumber {
            get { return ml.TileSetNumber; }
            set { ml.TileSetNumber = value; }
        }

        [DisplayName("Размер карты")]
        [Category("3.Настройки случайной генерации")]
        public uint MapSize {
            get { return ml.MapSize; }
            set { ml.MapSize = value; }
        }
    }

    class DatFileEditor : FileNameEditor {
        protected override void InitializeDialog(OpenFileDialog ofd) {
            // An empty or missing path fails File.Exists, so the dialog keeps its default folder;
            // a stored path of D:\game\Ja2Set.dat would open it in D:\game.
            if (File.Exists(MapLoaderSettings._Ja2SetFileName)) {
                FileInfo fi = new FileInfo(MapLoaderSettings._Ja2SetFileName);
                ofd.InitialDirectory = fi.DirectoryName;
            }
            // Lets the user type a name for a file that does not exist yet.
            ofd.CheckFileExists = false;
            // Filter entries are pairs of label and pattern separated by bars, so this offers two
            // choices: dat files and all files.
            ofd.Filter = "Dat files (*.dat)|*.dat|All files (*.*)|*.*";
        }
    }

    class SlfFileEditor : FileNameEditor {
        protected override void InitializeDialog(OpenFileDialog ofd) {
            if (File.Exists(MapLoaderSettings._StiFileName)) {
                FileInfo fi = new FileInfo(MapLoaderSettings._StiFileName);
                ofd.InitialDirectory = fi.DirectoryName;
            }
            ofd.CheckFileExists = false;
            ofd.Filter = "Slf files (*.slf)|*.slf|All files (*.*)|*.*";
        }
    }

    /// <summary>
    /// ExpandableObjectConverter makes the grid show this object's properties as child rows under a
    /// collapsible node.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    class SelectLayersData {
        MapLoader ml;
        public SelectLayersData(MapLoader ml) {
            this.ml = ml;
        }
        [Description("Отображать слой 1")]
        [DisplayName("Слой 1")]
        public bool Layer1 {
            get { return ml.Layer1; }
            set { ml.Layer1 = value; }
        }

        [Description("Отображать слой 2")]
        [DisplayName("Слой 2")]
        public bool Layer2 {
            get { return ml.Layer2; }
            set { ml.Layer2 = value; }
        }

        [Description("Отображать слой 3")]
        [DisplayName("Слой 3")]
        public bool Layer3 {
            get { return ml.Layer3; }
            set { ml.Layer3 = value; }
        }

        [Description("Отображать слой 4")]
        [DisplayName("Слой 4")]
        public bool Layer4 {
            get { return ml.Layer4; }
            set { ml.Layer4 = value; }
        }

        [Description("Отображать высоты. Формат: (уровень)/(высота)")]
        [DisplayName("Высоты")]
        public bool TileIndex {
            get { return ml.TileIndex; }
            set { ml.TileIndex = value; }
        }

        /// <summary>
        /// An empty string leaves the collapsed node's value cell blank instead of showing the type
        /// name.
        /// </summary>
        public override string ToString() {
            return string.Empty;
        }
    }
}
