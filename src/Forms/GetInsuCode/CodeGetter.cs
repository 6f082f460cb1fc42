/*
 * Modal lookup that asks its host for matching rows and hands back the code and name of the row
 * the user picks. Building it with a key fills the search box and lays out the grid's Code and
 * Name columns. Pressing Enter runs Search, which raises GetData with the key and then binds
 * whatever dt holds at that moment. OK, or a double-click on a data row, copies the current row
 * into code and name and sets DialogResult to OK, while Cancel just closes and leaves code and
 * name as they were.
 */
using DordaVik.Forms.Setters.GetInsuCode;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DordaVik.Forms.GetInsuCode
{
    /// <summary>
    /// Keyword lookup dialog. The host fills dt from its GetData handler, and a double-click
    /// or OK returns the picked row through code and name.
    /// </summary>
    public class CodeGetter : Form
    {
        private Sunny.UI.UIPanel uiPanel1;
        private Sunny.UI.UITextBox edt_SearchKey;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UIPanel uiPanel3;
        private Sunny.UI.UIButton btnCancel;
        private Sunny.UI.UIButton btnOk;
        private Sunny.UI.UIPanel uiPanel2;
        private Sunny.UI.UIDataGridView dbAdmdvs;
        private IContainer components = null;

        /// <summary>
        /// Search reads this right after GetData returns, so a handler must assign it before
        /// returning; a handler that leaves it unchanged causes the previous table to be bound
        /// again.
        /// </summary>
        public DataTable dt { get; set; }
        public string code { get; set; }
        public string name { get; set; }
        public event MyDelegate GetData;

        public CodeGetter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 检索界面的构造函数
        /// </summary>
        /// <param name="key">查询关键字</param>
        public CodeGetter(string key)
        {
            InitializeComponent();
            this.edt_SearchKey.Text = key;
            GridViewSetter grdVwSt = new GridViewSetter();
            grdVwSt.SetAdmdvsData(dbAdmdvs);
        }

        /// <summary>
        /// 查询方法
        /// </summary>
        /// <param name="sKey"></param>
        public void Search(string sKey)
        {
            // Only slot 0 is filled, with the text box's current text; slots 1 and 2 stay null.
            object[] obj = new object[3];
            obj[0] = edt_SearchKey.Text;
            GetData.Invoke(obj);

            dbAdmdvs.DataSource = dt;
        }

        /// <summary>
        /// 根据选中的行获得医疗机构编码，并且传回
        /// </summary>
        private void SelectAdmIndex()
        {
            // With no data row current (no search yet, nothing found, or the empty new row) nothing
            // is picked.
            if (dbAdmdvs.CurrentRow == null || dbAdmdvs.CurrentRow.IsNewRow) return;
            int index = dbAdmdvs.CurrentRow.Index;
    
            // Cells are looked up by column name, so these names must match the columns
            // SetAdmdvsData creates; a null cell value becomes an empty string.
            code = dbAdmdvs.Rows[index].Cells["Code"].Value?.ToString() ?? "";
            name = dbAdmdvs.Rows[index].Cells["Name"].Value?.ToString() ?? "";
            this.DialogResult = DialogResult.OK;

        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            SelectAdmIndex();
        }

        private void dbAdmdvs_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on a column header, e.g. to resize a column, picks nothing.
            if (e.RowIndex < 0) return;
            SelectAdmIndex();
        }

        private void edt_SearchKey_DoEnter(object sender, EventArgs e)
        {
            Search(this.edt_SearchKey.Text);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.uiPanel1 = new Sunny.UI.UIPanel();
            this.edt_SearchKey = new Sunny.UI.UITextBox();
            this.uiLabel1 = new Sunny.UI.UILabel();
            this.uiPanel3 = new Sunny.UI.UIPanel();
            this.btnCancel = new Sunny.UI.UIButton();
            this.btnOk = new Sunny.UI.UIButton();
            this.uiPanel2 = new Sunny.UI.UIPanel();
            this.dbAdmdvs = new Sunny.UI.UIDataGridView();
            this.uiPanel1.SuspendLayout();
            this.uiPanel3.SuspendLayout();
            this.uiPanel2.SuspendLayout();
            ((ISupportInitialize)(this.dbAdmdvs)).BeginInit();
            this.SuspendLayout();
            // 
            // uiPanel1
            // 
            this.uiPanel1.Controls.Add(this.edt_SearchKey);
            this.uiPanel1.Controls.Add(this.uiLabel1);
            this.uiPanel1.Dock = DockStyle.Top;
            this.uiPanel1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.uiPanel1.Location = new Point(0, 0);
            this.uiPanel1.Margin = new Padding(4, 5, 4, 5);
            this.uiPanel1.MinimumSize = new Size(1, 1);
            this.uiPanel1.Name = "uiPanel1";
            this.uiPanel1.Size = new Size(498, 70);
            this.uiPanel1.TabIndex = 1;
            this.uiPanel1.Text = null;
            this.uiPanel1.TextAlignment = ContentAlignment.MiddleCenter;
            this.uiPanel1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // edt_SearchKey
            // 
            this.edt_SearchKey.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.edt_SearchKey.Cursor = Cursors.IBeam;
            this.edt_SearchKey.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.edt_SearchKey.Location = new Point(160, 23);
            this.edt_SearchKey.Margin = new Padding(4, 5, 4, 5);
            this.edt_SearchKey.MinimumSize = new Size(1, 16);
            this.edt_SearchKey.Name = "edt_SearchKey";
            this.edt_SearchKey.ShowText = false;
            this.edt_SearchKey.Size = new Size(299, 29);
            this.edt_SearchKey.TabIndex = 1;
            this.edt_SearchKey.TextAlignment = ContentAlignment.MiddleLeft;
            this.edt_SearchKey.Watermark = "请输入参保地名称按下Enter键进行查找";
            this.edt_SearchKey.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            this.edt_SearchKey.DoEnter += new EventHandler(this.edt_SearchKey_DoEnter);
            // 
            // uiLabel1
            // 
            this.uiLabel1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel1.Location = new Point(28, 25);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Size = new Size(106, 23);
            this.uiLabel1.TabIndex = 0;
            this.uiLabel1.Text = "查询关键字：";
            this.uiLabel1.TextAlign = ContentAlignment.MiddleLeft;
            this.uiLabel1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiPanel3
            // 
            this.uiPanel3.Controls.Add(this.btnCancel);
            this.uiPanel3.Controls.Add(this.btnOk);
            this.uiPanel3.Dock = DockStyle.Bottom;
            this.uiPanel3.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.uiPanel3.Location = new Point(0, 332);
            this.uiPanel3.Margin = new Padding(4, 5, 4, 5);
            this.uiPanel3.MinimumSize = new Size(1, 1);
            this.uiPanel3.Name = "uiPanel3";
            this.uiPanel3.Size = new Size(498, 51);
            this.uiPanel3.TabIndex = 3;
            this.uiPanel3.Text = null;
            this.uiPanel3.TextAlignment = ContentAlignment.MiddleCenter;
            this.uiPanel3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new Point(368, 7);
            this.btnCancel.MinimumSize = new Size(1, 1);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(95, 35);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取  消";
            this.btnCancel.TipsFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Cursor = Cursors.Hand;
            this.btnOk.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.Location = new Point(245, 7);
            this.btnOk.MinimumSize = new Size(1, 1);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(95, 35);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确  定";
            this.btnOk.TipsFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // uiPanel2
            // 
            this.uiPanel2.Controls.Add(this.dbAdmdvs);
            this.uiPanel2.Dock = DockStyle.Fill;
            this.uiPanel2.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.uiPanel2.Location = new Point(0, 70);
            this.uiPanel2.Margin = new Padding(4, 5, 4, 5);
            this.uiPanel2.MinimumSize = new Size(1, 1);
            this.uiPanel2.Name = "uiPanel2";
            this.uiPanel2.Size = new Size(498, 262);
            this.uiPanel2.TabIndex = 4;
            this.uiPanel2.Text = null;
            this.uiPanel2.TextAlignment = ContentAlignment.MiddleCenter;
            this.uiPanel2.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // dbAdmdvs
            // 
            dataGridViewCellStyle1.BackColor = Color.FromArgb(243, 249, 255);
            this.dbAdmdvs.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dbAdmdvs.BackgroundColor = Color.FromArgb(243, 249, 255);
            this.dbAdmdvs.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle2.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = Color.White;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dbAdmdvs.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dbAdmdvs.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(220, 236, 255);
            dataGridViewCellStyle3.SelectionForeColor = Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.dbAdmdvs.DefaultCellStyle = dataGridViewCellStyle3;
            this.dbAdmdvs.Dock = DockStyle.Fill;
            this.dbAdmdvs.EnableHeadersVisualStyles = false;
            this.dbAdmdvs.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dbAdmdvs.GridColor = Color.FromArgb(104, 173, 255);
            this.dbAdmdvs.Location = new Point(0, 0);
            this.dbAdmdvs.Name = "dbAdmdvs";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = Color.FromArgb(243, 249, 255);
            dataGridViewCellStyle4.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle4.SelectionBackColor = Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle4.SelectionForeColor = Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.dbAdmdvs.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            dataGridViewCellStyle5.BackColor = Color.White;
            dataGridViewCellStyle5.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle5.SelectionBackColor = Color.FromArgb(220, 236, 255);
            dataGridViewCellStyle5.SelectionForeColor = Color.FromArgb(48, 48, 48);
            this.dbAdmdvs.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dbAdmdvs.RowTemplate.Height = 23;
            this.dbAdmdvs.SelectedIndex = -1;
            this.dbAdmdvs.Size = new Size(498, 262);
            this.dbAdmdvs.TabIndex = 0;
            this.dbAdmdvs.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            this.dbAdmdvs.CellDoubleClick += new DataGridViewCellEventHandler(this.dbAdmdvs_CellDoubleClick);
            // 
            // CodeGetter
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(498, 383);
            this.Controls.Add(this.uiPanel2);
            this.Controls.Add(this.uiPanel3);
            this.Controls.Add(this.uiPanel1);
            this.Name = "CodeGetter";
            this.Text = "CodeGetter";
            this.uiPanel1.ResumeLayout(false);
            this.uiPanel3.ResumeLayout(false);
            this.uiPanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.dbAdmdvs)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
