// Stand-in for the SunnyUI control library (Sunny.UI.dll): UIProcessBar, a progress bar
// drawn from Value and Maximum with the percentage in the middle.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIProcessBar : Control
    {
        private int maximum = 100;
        private int value;

        public UIProcessBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            FillColor = Color.FromArgb(235, 243, 255);
        }

        public Color FillColor { get; set; }
        public Rectangle ZoomScaleRect { get; set; }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = Math.Max(1, value); if (this.value > maximum) this.value = maximum; Redraw(); }
        }

        // Kept between 0 and Maximum.
        public int Value
        {
            get { return value; }
            set { this.value = Math.Max(0, Math.Min(maximum, value)); Redraw(); }
        }

        // Paints at once, so a loop on the UI thread still shows its progress;
        // from another thread the repaint is handed to the UI thread.
        private void Redraw()
        {
            if (!IsHandleCreated) return;
            if (InvokeRequired) { BeginInvoke(new MethodInvoker(Redraw)); return; }
            Invalidate();
            Update();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = ClientRectangle;
            using (var back = new SolidBrush(FillColor)) g.FillRectangle(back, r);
            int w = (int)((long)r.Width * value / maximum);
            using (var bar = new SolidBrush(Color.FromArgb(80, 160, 255))) g.FillRectangle(bar, 0, 0, w, r.Height);
            using (var pen = new Pen(Color.FromArgb(80, 160, 255))) g.DrawRectangle(pen, 0, 0, r.Width - 1, r.Height - 1);
            string text = (100.0 * value / maximum).ToString("0.0") + "%";
            TextRenderer.DrawText(g, text, Font, r, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
