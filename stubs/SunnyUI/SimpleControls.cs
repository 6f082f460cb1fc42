// Stand-in for the SunnyUI control library (Sunny.UI.dll): the controls DordaVik only styles.
// Each is the matching WinForms control plus the cosmetic properties the designer files set.
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIButton : Button
    {
        public Font TipsFont { get; set; }
        public Rectangle ZoomScaleRect { get; set; }
    }

    public class UILabel : Label
    {
        public Rectangle ZoomScaleRect { get; set; }
    }

    public class UIPanel : Panel
    {
        public ContentAlignment TextAlignment { get; set; }
        public Rectangle ZoomScaleRect { get; set; }
    }

    public class UIGroupBox : GroupBox
    {
        public ContentAlignment TextAlignment { get; set; }
        public Rectangle ZoomScaleRect { get; set; }
    }

    public class UISplitContainer : SplitContainer
    {
        public Rectangle ZoomScaleRect { get; set; }
    }

    public class UITabControl : TabControl
    {
        public string MainPage { get; set; }
        public Font TipsFont { get; set; }
        public Rectangle ZoomScaleRect { get; set; }

        // SunnyUI draws its tabs; with the designer's OwnerDrawFixed the page titles are drawn here.
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                e.Graphics.DrawString(TabPages[e.Index].Text, Font, SystemBrushes.ControlText, e.Bounds, format);
        }
    }

    public class UIContextMenuStrip : ContextMenuStrip
    {
        public Rectangle ZoomScaleRect { get; set; }
    }

    public class UIComboBox : ComboBox
    {
    }

    public class UIRichTextBox : RichTextBox
    {
        public Color FillColor { get; set; }
        public bool ShowText { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public Rectangle ZoomScaleRect { get; set; }
    }
}
