// Stand-in for the JA23D 3D renderer, which is not rebuilt here: the view only paints how many
// tile records the model was handed.
using System.Drawing;
using System.Windows.Forms;

namespace JA23D
{
    public static class App
    {
        public static Shape Model;
        public static Control View;
        public static Form Form;

        /// <summary>
        /// Makes the view, lets the model make its window (App.Form), and runs the message loop.
        /// </summary>
        public static void Run(Shape model)
        {
            Model = model;
            View = new ShapeView();
            model.WindowsForm();
            Application.Run(Form);
        }

        public static void ResetFramerate()
        {
            if (View != null)
                View.Invalidate();
        }

        class ShapeView : Control
        {
            public ShapeView()
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                int count = Model != null ? Model.Records.Count : 0;
                e.Graphics.DrawString(string.Format("{0} tile records", count), Font, Brushes.Black, 4, 4);
            }
        }
    }
}
