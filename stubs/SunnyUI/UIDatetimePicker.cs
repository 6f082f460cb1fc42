// Stand-in for the SunnyUI control library (Sunny.UI.dll): UIDatetimePicker, a date-time
// picker whose Text is the Value as "yyyy-MM-dd HH:mm:ss".
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIDatetimePicker : DateTimePicker
    {
        public const string DefaultFormat = "yyyy-MM-dd HH:mm:ss";

        public UIDatetimePicker()
        {
            Format = DateTimePickerFormat.Custom;
            CustomFormat = DefaultFormat;
        }

        /// <summary>
        /// FillColor and the other properties below are only stored here and change no drawing,
        /// unlike SunnyUI, where FillColor sets the fill.
        /// </summary>
        public Color FillColor { get; set; }
        public int MaxLength { get; set; }
        public int SymbolDropDown { get; set; }
        public int SymbolNormal { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public Rectangle ZoomScaleRect { get; set; }

        public override string Text
        {
            get { return Value.ToString(DefaultFormat, CultureInfo.InvariantCulture); }
            set
            {
                DateTime d;
                if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                    Value = d;
            }
        }
    }
}
