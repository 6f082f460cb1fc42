// Stand-in for PTControl.dll: DBLookupCombox, a text box with a drop-down grid of the rows of
// a DataTable, filtered as one types; choosing a row raises AfterSelector.
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PTControl
{
    public class DBLookupCombox : UserControl
    {
        public event AfterSelectorEventHandler AfterSelector;

        private readonly TextBox textBox = new TextBox();
        private readonly DataGridView grid = new DataGridView();
        private DataTable dataSource;
        private DataView view;
        private string displayField = "";
        private bool settingText;

        public DBLookupCombox()
        {
            textBox.Location = Point.Empty;
            textBox.TextChanged += TextBox_TextChanged;
            textBox.KeyDown += TextBox_KeyDown;
            textBox.Leave += (s, e) => BeginInvoke(new MethodInvoker(HideIfUnfocused));
            textBox.SizeChanged += (s, e) => { if (Size != textBox.Size) Size = textBox.Size; };
            Controls.Add(textBox);

            grid.Visible = false;
            grid.BindingContext = new BindingContext();
            grid.AutoGenerateColumns = false;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.MultiSelect = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.Width = 400;
            grid.CellClick += (s, e) => { if (e.RowIndex >= 0) Pick(grid.Rows[e.RowIndex]); };
            grid.KeyDown += Grid_KeyDown;
            grid.Leave += (s, e) => BeginInvoke(new MethodInvoker(HideIfUnfocused));
            // A renamed column shows its new name as the header.
            grid.ColumnNameChanged += (s, e) => e.Column.HeaderText = e.Column.Name;
        }

        // The text box and the drop-down grid themselves, for sizing and column titles.
        public TextBox TextBox { get { return textBox; } }
        public DataGridView DataGridView { get { return grid; } }

        // Comma-separated columns shown in the grid (all columns when empty), in this order.
        public string sDisplayField
        {
            get { return displayField; }
            set { displayField = value ?? ""; BuildColumns(); }
        }

        // Grid column (by its Name, or a DataTable column) whose value goes into the text box.
        public string sDisplayMember { get; set; }
        // Comma-separated columns the typed text is looked for in (display fields when empty).
        public string sKeyWords { get; set; }
        // Grid or DataTable column whose value becomes Value after a choice.
        public string sValueMember { get; set; }
        // Filter the rows by the typed text; when false every row is listed.
        public bool RowFilterVisible { get; set; }
        public bool PopupGridAutoSize { get; set; }
        public bool FormattingEnabled { get; set; }
        public string NullValue { get; set; }
        public string SeparatorChar { get; set; }
        // Value of the last choice (sValueMember's cell, else the displayed text).
        public string Value { get; set; }

        public DataTable DataSource
        {
            get { return dataSource; }
            set { dataSource = value; BuildColumns(); }
        }

        public override string Text
        {
            get { return textBox.Text; }
            set { settingText = true; textBox.Text = value; settingText = false; }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (textBox.Width != Width) textBox.Width = Width;
        }

        private void BuildColumns()
        {
            grid.DataSource = null;
            grid.Columns.Clear();
            view = null;
            if (dataSource == null) return;
            foreach (string field in Fields(displayField))
            {
                var col = new DataGridViewTextBoxColumn();
                col.Name = field;
                col.HeaderText = field;
                col.DataPropertyName = field;
                grid.Columns.Add(col);
            }
            view = new DataView(dataSource);
            grid.DataSource = view;
        }

        // The named columns that the DataTable has; all its columns when none are named.
        private string[] Fields(string list)
        {
            string[] names = (list ?? "").Split(',').Select(f => f.Trim()).Where(f => f.Length > 0).ToArray();
            if (names.Length == 0)
                return dataSource.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
            return names.Where(n => dataSource.Columns.Contains(n)).ToArray();
        }

        private void ApplyFilter()
        {
            if (view == null) return;
            string text = textBox.Text.Trim();
            if (!RowFilterVisible || text.Length == 0) { view.RowFilter = ""; return; }
            string[] keys = Fields(string.IsNullOrWhiteSpace(sKeyWords) ? displayField : sKeyWords);
            string like = EscapeLike(text);
            view.RowFilter = string.Join(" OR ",
                keys.Select(k => "CONVERT([" + k + "], 'System.String') LIKE '%" + like + "%'"));
        }

        private static string EscapeLike(string s)
        {
            var sb = new StringBuilder();
            foreach (char c in s)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']') sb.Append('[').Append(c).Append(']');
                else if (c == '\'') sb.Append("''");
                else sb.Append(c);
            }
            return sb.ToString();
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
            if (settingText || view == null) return;
            ApplyFilter();
            ShowGrid();
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (view == null) return;
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                if (!grid.Visible) { ApplyFilter(); ShowGrid(); }
                MoveSelection(e.KeyCode == Keys.Down ? 1 : -1);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter && grid.Visible && grid.CurrentRow != null)
            {
                Pick(grid.CurrentRow);
                e.Handled = e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Escape && grid.Visible)
            {
                HideGrid();
                e.Handled = true;
            }
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && grid.CurrentRow != null)
            {
                Pick(grid.CurrentRow);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                HideGrid();
                textBox.Focus();
                e.Handled = true;
            }
        }

        private void MoveSelection(int step)
        {
            if (grid.Rows.Count == 0) return;
            int i = grid.CurrentRow == null ? (step > 0 ? 0 : grid.Rows.Count - 1) : grid.CurrentRow.Index + step;
            i = Math.Max(0, Math.Min(grid.Rows.Count - 1, i));
            grid.CurrentCell = grid.Rows[i].Cells[0];
            grid.Rows[i].Selected = true;
        }

        // Shows the grid on the form, below the text box, or above it when there is no room.
        private void ShowGrid()
        {
            Control host = FindForm() ?? TopLevelControl ?? Parent;
            if (host == null) return;
            if (grid.Parent != host) host.Controls.Add(grid);
            int rows = Math.Min(Math.Max(grid.Rows.Count, 1), 8);
            int height = grid.ColumnHeadersHeight + rows * grid.RowTemplate.Height + 3;
            if (grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Sum(c => c.Width) > grid.Width - 3)
                height += SystemInformation.HorizontalScrollBarHeight;
            grid.Height = height;
            Point below = host.PointToClient(PointToScreen(new Point(0, textBox.Height)));
            if (below.Y + grid.Height > host.ClientSize.Height && below.Y - textBox.Height - grid.Height >= 0)
                below.Y -= textBox.Height + grid.Height;
            grid.Location = below;
            grid.Visible = true;
            grid.BringToFront();
        }

        private void HideGrid()
        {
            grid.Visible = false;
        }

        private void HideIfUnfocused()
        {
            if (!textBox.Focused && !grid.ContainsFocus) HideGrid();
        }

        private void Pick(DataGridViewRow row)
        {
            HideGrid();
            string shown = Cell(row, sDisplayMember);
            Text = shown ?? (row.Cells.Count > 0 ? Convert.ToString(row.Cells[0].Value) : "");
            Value = Cell(row, sValueMember) ?? Text;
            textBox.Focus();
            textBox.SelectAll();
            AfterSelector?.Invoke(this, new AfterSelectorEventArgs(row));
        }

        // The value of a grid column (by Name) or of a DataTable column, or null.
        private string Cell(DataGridViewRow row, string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (grid.Columns.Contains(name)) return Convert.ToString(row.Cells[name].Value);
            var drv = row.DataBoundItem as DataRowView;
            if (drv != null && drv.Row.Table.Columns.Contains(name)) return Convert.ToString(drv[name]);
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && grid.Parent != this) grid.Dispose();
            base.Dispose(disposing);
        }
    }
}
