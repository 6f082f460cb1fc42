/*
 * Scales a form's controls in proportion to the form. controllInitializeSize must run first, while
 * the form is at its design size; it records the client size and, recursively, the bounds and font
 * size of each control not docked Fill. controlAutoSize rescales every recorded control from those
 * originals, so repeated resizes never compound rounding. On its first call for a form it also
 * hooks SizeChanged so later resizes rescale automatically.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DordaVik.Common
{
    /// <summary>
    /// 窗体控件随窗口大小等比缩放：controllInitializeSize 记下窗体与各控件的原始位置、大小、字号，
    /// controlAutoSize 按窗体当前大小与原始大小之比缩放，并在窗体大小改变时再次缩放
    /// </summary>
    public class AutoResizeForm
    {
        private Size formSize;
        private readonly Dictionary<Control, KeyValuePair<Rectangle, float>> original = new Dictionary<Control, KeyValuePair<Rectangle, float>>();
        /// <summary>
        /// Remembers which form already has the SizeChanged handler, so repeated calls for the same
        /// form do not attach it again.
        /// </summary>
        private Form resizing;

        public void controllInitializeSize(Form form)
        {
            formSize = form.ClientSize;
            original.Clear();
            record(form);
        }

        public void controlAutoSize(Form form)
        {
            if (resizing != form)
            {
                resizing = form;
                // 控件随窗口缩放，窗口便不再随控件自动调整大小，否则两者互相触发
                form.AutoSize = false;
                form.SizeChanged += (s, e) => controlAutoSize(form);
            }
            // Avoids dividing by zero when nothing was recorded or the recorded size had a zero
            // side.
            if (formSize.Width == 0 || formSize.Height == 0) return;
            float wScale = (float)form.ClientSize.Width / formSize.Width;
            float hScale = (float)form.ClientSize.Height / formSize.Height;
            foreach (KeyValuePair<Control, KeyValuePair<Rectangle, float>> item in original)
            {
                Rectangle r = item.Value.Key;
                Control c = item.Key;
                // Example: recorded at 800x600 and now 1000x600 gives wScale 1.25 and hScale 1, so
                // a control at (80,60,160,30) becomes (100,60,200,30).
                c.Bounds = new Rectangle((int)(r.X * wScale), (int)(r.Y * hScale), (int)(r.Width * wScale), (int)(r.Height * hScale));
                // Uses the smaller scale so text fits in both directions; in the example above a
                // 9pt font stays 9pt.
                float size = item.Value.Value * System.Math.Min(wScale, hScale);
                // Changes under 0.1pt are skipped so tiny resizes do not keep recreating Font
                // objects.
                if (size > 0 && System.Math.Abs(c.Font.Size - size) > 0.1f)
                {
                    c.Font = new Font(c.Font.FontFamily, size, c.Font.Style);
                }
            }
        }

        private void record(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                // Fill-docked controls are sized by their parent, so only their children are
                // recorded.
                if (c.Dock != DockStyle.Fill)
                {
                    original[c] = new KeyValuePair<Rectangle, float>(c.Bounds, c.Font.Size);
                }
                record(c);
            }
        }
    }
}
