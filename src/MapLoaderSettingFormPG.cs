using System.Windows.Forms;

namespace JA2MapViewer
{
    /// <summary>
    /// The settings dialog: a property grid whose edits go straight to MapLoader.Default; the
    /// caller saves on OK.
    /// </summary>
    public partial class MapLoaderSettingFormPG : Form
    {
        public MapLoaderSettingFormPG()
        {
            InitializeComponent();
            propertyGrid1.SelectedObject = new MapLoaderSettings(MapLoader.Default);
        }
    }
}
