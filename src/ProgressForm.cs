using System.Windows.Forms;

namespace JA2MapViewer
{
    /// <summary>
    /// Shows the progress of a job that runs on another thread; its calls pass to the form's own
    /// thread.
    /// </summary>
    public partial class ProgressForm : Form
    {
        public ProgressForm()
        {
            InitializeComponent();
        }

        public void OperationChanged(string operation)
        {
            BeginInvoke((MethodInvoker)delegate { lblOperation.Text = operation; });
        }

        public void ProcessChanged(int percent)
        {
            BeginInvoke((MethodInvoker)delegate { progressBar1.Value = percent; });
        }

        /// <summary>
        /// Waits until the form is closed, so that a message the job shows next finds it gone.
        /// </summary>
        public void ThreadClose()
        {
            Invoke((MethodInvoker)Close);
        }
    }
}
