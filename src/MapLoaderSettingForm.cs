/*
 * Edits the four loader paths held by MapLoader.Default. The constructor copies them into text
 * boxes, and each browse button overwrites its box only when its dialog returns OK. Only the OK
 * button copies the boxes back, so closing through Cancel leaves MapLoader.Default as it was.
 */
using System;
using System.Windows.Forms;

namespace JA2MapViewer
{
    public partial class MapLoaderSettingForm : Form
    {

        internal MapLoaderSettingForm()
        {
            InitializeComponent();

            tbxSti.Text = MapLoader.Default.StiFolderName;
            tbxMaps.Text = MapLoader.Default.MapsFolderName;
            tbxJa2Set.Text = MapLoader.Default.Ja2SetFileName;
            tbxStiFile.Text = MapLoader.Default.StiFileName;
        }

        private void btnSti_Click(object sender, EventArgs e)
        {
            if (fbdSti.ShowDialog() == DialogResult.OK)
            {
                tbxSti.Text = fbdSti.SelectedPath;
            }
        }

        private void btnMaps_Click(object sender, EventArgs e)
        {
            if (fbdMaps.ShowDialog() == DialogResult.OK)
            {
                tbxMaps.Text = fbdMaps.SelectedPath;
            }
        }

        private void btnJa2Set_Click(object sender, EventArgs e)
        {
            if (ofd1.ShowDialog() == DialogResult.OK)
            {
                tbxJa2Set.Text = ofd1.FileName;
            }
        }

        /// <summary>
        /// Shares ofd1 with the ja2set.dat button; the chosen file goes only into the TILESETS.SLF
        /// box.
        /// </summary>
        private void btnStiFile_Click(object sender, EventArgs e)
        {
            if (ofd1.ShowDialog() == DialogResult.OK)
            {
                tbxStiFile.Text = ofd1.FileName;
            }
        }

        /// <summary>
        /// The designer gives this button DialogResult.OK, so the form closes after this handler
        /// runs. The text is stored exactly as typed, and nothing checks that the paths exist.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            MapLoader.Default.StiFolderName = tbxSti.Text;
            MapLoader.Default.MapsFolderName = tbxMaps.Text;
            MapLoader.Default.Ja2SetFileName = tbxJa2Set.Text;
            MapLoader.Default.StiFileName = tbxStiFile.Text;
        }
    }
}
