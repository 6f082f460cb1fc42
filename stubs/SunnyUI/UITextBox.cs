// Stand-in for the SunnyUI control library (Sunny.UI.dll): UITextBox, a text box that raises
// DoEnter when the user presses Enter.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UITextBox : TextBox
    {
        // Raised when Enter is pressed in a single-line box.
        public event EventHandler DoEnter;

        public string Watermark { get; set; }
        public bool ShowText { get; set; }
        public int IntValue { get; set; }
        public double DoubleValue { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public Rectangle ZoomScaleRect { get; set; }

        // Enter goes to the box (not to the form's accept button), so DoEnter always fires.
        protected override bool IsInputKey(Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Enter && !Multiline) return true;
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter && !Multiline)
            {
                e.SuppressKeyPress = true;
                DoEnter?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
