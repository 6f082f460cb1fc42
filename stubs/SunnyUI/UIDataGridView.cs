// Stand-in for the SunnyUI control library (Sunny.UI.dll): UIDataGridView, a DataGridView
// with SelectedIndex (the current row) and the cosmetic properties the designer sets.
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIDataGridView : DataGridView
    {
        public int RowHeight { get; set; }
        public Color StripeOddColor { get; set; }
        public Rectangle ZoomScaleRect { get; set; }

        // Index of the current row, -1 when there is none. Setting -1 clears the selection;
        // setting a row index makes that row current and selected.
        public int SelectedIndex
        {
            get { return CurrentRow == null ? -1 : CurrentRow.Index; }
            set
            {
                if (value < 0 || value >= Rows.Count)
                {
                    if (Rows.Count > 0) CurrentCell = null;
                    ClearSelection();
                    return;
                }
                DataGridViewRow row = Rows[value];
                DataGridViewCell cell = null;
                foreach (DataGridViewCell c in row.Cells)
                    if (c.Visible) { cell = c; break; }
                if (cell != null) CurrentCell = cell;
                ClearSelection();
                row.Selected = true;
            }
        }

        // Cell text is drawn with Graphics.DrawString, as SunnyUI paints its own grid: Mono's TextRenderer
        // leaves out CJK text taller than the 23-pixel rows the designer files set.
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.Handled || e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            using (SolidBrush brush = new SolidBrush(selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor))
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
                e.Graphics.DrawString(System.Convert.ToString(e.FormattedValue), e.CellStyle.Font, brush, e.CellBounds, format);
            e.Handled = true;
        }
    }
}
