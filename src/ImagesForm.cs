/*
 * Lists each sub-image of an indexed image file in a grid: rows bind to its sub-image list, and
 * cell formatting fills a row number and that sub-image's picture.
 */
using System.Windows.Forms;
using JA2DataLoad;

namespace JA2MapViewer {
    public partial class ImagesForm : Form {
        IndexedSTCI sti;

        public ImagesForm(IndexedSTCI sti) {
            InitializeComponent();
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = sti.SubImages;
            this.sti = sti;
        }

        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            if (e.ColumnIndex == 0) {
                // Row indices start at 0, so row 0 shows as 1.
                e.Value = e.RowIndex + 1;
            }
            if (e.ColumnIndex == 1) {
                e.Value = sti.SubImages[e.RowIndex].image;
            }
        }
    }
}
