// Stand-in for the SunnyUI control library (Sunny.UI.dll): UIRadioButton, a radio button
// that also reports its new state through ValueChanged.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIRadioButton : RadioButton
    {
        public delegate void OnValueChanged(object sender, bool value);

        // Raised whenever Checked changes, by the user or by code.
        public event OnValueChanged ValueChanged;

        public Rectangle ZoomScaleRect { get; set; }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            ValueChanged?.Invoke(this, Checked);
        }
    }
}
