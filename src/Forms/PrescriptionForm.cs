/*
 * Displays a patient's name and certificate number from Global.pat in a top panel, above a grid of
 * history prescriptions filling the rest of the window. A caller passes a JSON array to initList,
 * which turns it into a DataTable, binds it to the grid and then relabels the grid's columns.
 */
using Newtonsoft.Json.Linq;
using DordaVik.Forms;
using DordaVik.FormSetter;
using DordaVik.Variables;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DordaVik.Forms
{
    public class PrescriptionForm : Form
    {
        private Sunny.UI.UITextBox txtNo;

        private Sunny.UI.UITextBox txtName;

        private Sunny.UI.UILabel uiLabel2;

        private Sunny.UI.UILabel uiLabel1;

        private Sunny.UI.UIDataGridView dgvHistory;

        private Sunny.UI.UIPanel uiPanel1;

        private GridViewSetter grdSetter = new GridViewSetter();

        private IContainer components = null;

        public PrescriptionForm()
        {
            InitializeComponent();
        }

        private void PrescriptionForm_Load(object sender, EventArgs e)
        {
            txtName.Text = Global.pat.name;
            txtNo.Text = Global.pat.certNO;
        }

        public void initList(JArray joData)
        {
            // Json.NET builds the table's columns from the property names of the array's objects.
            DataTable dt = joData.ToObject<DataTable>();
            dgvHistory.DataSource = dt;
            // Runs after binding, because the grid only creates its columns from the DataTable
            // when DataSource is set.
            grdSetter.SetHeaderTextOfHistoryPrescription(dgvHistory);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.txtNo = new Sunny.UI.UITextBox();
            this.txtName = new Sunny.UI.UITextBox();
            this.uiLabel2 = new Sunny.UI.UILabel();
            this.uiLabel1 = new Sunny.UI.UILabel();
            this.dgvHistory = new Sunny.UI.UIDataGridView();
            this.uiPanel1 = new Sunny.UI.UIPanel();
            ((ISupportInitialize)(this.dgvHistory)).BeginInit();
            this.uiPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtNo
            // 
            this.txtNo.Cursor = Cursors.IBeam;
            this.txtNo.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtNo.Location = new Point(731, 30);
            this.txtNo.Margin = new Padding(4, 5, 4, 5);
            this.txtNo.MinimumSize = new Size(1, 16);
            this.txtNo.Name = "txtNo";
            this.txtNo.ShowText = false;
            this.txtNo.Size = new Size(327, 33);
            this.txtNo.TabIndex = 17;
            this.txtNo.TextAlignment = ContentAlignment.MiddleLeft;
            this.txtNo.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // txtName
            // 
            this.txtName.Cursor = Cursors.IBeam;
            this.txtName.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtName.Location = new Point(228, 30);
            this.txtName.Margin = new Padding(4, 5, 4, 5);
            this.txtName.MinimumSize = new Size(1, 16);
            this.txtName.Name = "txtName";
            this.txtName.ShowText = false;
            this.txtName.Size = new Size(267, 33);
            this.txtName.TabIndex = 16;
            this.txtName.TextAlignment = ContentAlignment.MiddleLeft;
            this.txtName.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiLabel2
            // 
            this.uiLabel2.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel2.Location = new Point(579, 30);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.Size = new Size(130, 33);
            this.uiLabel2.TabIndex = 15;
            this.uiLabel2.Text = "身份证号码";
            this.uiLabel2.TextAlign = ContentAlignment.MiddleRight;
            this.uiLabel2.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiLabel1
            // 
            this.uiLabel1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel1.Location = new Point(64, 30);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Size = new Size(131, 33);
            this.uiLabel1.TabIndex = 14;
            this.uiLabel1.Text = "病人姓名:";
            this.uiLabel1.TextAlign = ContentAlignment.TopRight;
            this.uiLabel1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // dgvHistory
            // 
            this.dgvHistory.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(243, 249, 255);
            this.dgvHistory.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvHistory.BackgroundColor = Color.FromArgb(243, 249, 255);
            this.dgvHistory.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle2.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = Color.White;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dgvHistory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvHistory.ColumnHeadersHeight = 32;
            this.dgvHistory.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(220, 236, 255);
            dataGridViewCellStyle3.SelectionForeColor = Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.dgvHistory.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvHistory.Dock = DockStyle.Fill;
            this.dgvHistory.EnableHeadersVisualStyles = false;
            this.dgvHistory.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dgvHistory.GridColor = Color.FromArgb(104, 173, 255);
            this.dgvHistory.Location = new Point(0, 0);
            this.dgvHistory.Name = "dgvHistory";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = Color.FromArgb(243, 249, 255);
            dataGridViewCellStyle4.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle4.SelectionBackColor = Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle4.SelectionForeColor = Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.dgvHistory.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvHistory.RowHeadersWidth = 62;
            dataGridViewCellStyle5.BackColor = Color.White;
            dataGridViewCellStyle5.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle5.SelectionBackColor = Color.FromArgb(220, 236, 255);
            dataGridViewCellStyle5.SelectionForeColor = Color.FromArgb(48, 48, 48);
            this.dgvHistory.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvHistory.RowTemplate.Height = 23;
            this.dgvHistory.SelectedIndex = -1;
            this.dgvHistory.Size = new Size(1186, 555);
            this.dgvHistory.TabIndex = 18;
            this.dgvHistory.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiPanel1
            // 
            this.uiPanel1.Controls.Add(this.txtName);
            this.uiPanel1.Controls.Add(this.uiLabel1);
            this.uiPanel1.Controls.Add(this.txtNo);
            this.uiPanel1.Controls.Add(this.uiLabel2);
            this.uiPanel1.Dock = DockStyle.Top;
            this.uiPanel1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.uiPanel1.Location = new Point(0, 0);
            this.uiPanel1.Margin = new Padding(4, 5, 4, 5);
            this.uiPanel1.MinimumSize = new Size(1, 1);
            this.uiPanel1.Name = "uiPanel1";
            this.uiPanel1.Size = new Size(1186, 98);
            this.uiPanel1.TabIndex = 19;
            this.uiPanel1.TextAlignment = ContentAlignment.MiddleCenter;
            this.uiPanel1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // PrescriptionForm
            // 
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1186, 555);
            this.Controls.Add(this.dgvHistory);
            this.Controls.Add(this.uiPanel1);
            this.Name = "PrescriptionForm";
            this.Text = "历史处方信息";
            this.Load += new EventHandler(this.PrescriptionForm_Load);
            ((ISupportInitialize)(this.dgvHistory)).EndInit();
            this.uiPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
