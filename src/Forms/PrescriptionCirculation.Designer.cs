#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

#endregion

namespace DordaVik.Forms
{
#pragma warning disable

    /// <summary>
    /// 处方流转
    /// </summary>
    public partial class PrescriptionCirculation : Form
    {
        /// <summary>
        /// A new Font is created on every call, so no two controls share a Font instance.
        /// </summary>
        private static Font CreateYaHeiFont(float size)
        {
            // Charset 134 is the GDI GB2312 character set, so Chinese text renders in this face.
            return new Font("微软雅黑", size, FontStyle.Regular, GraphicsUnit.Point, 134);
        }

        /// <summary>
        /// 统一的表格外观
        /// </summary>
        private static void ApplyGridStyle(UIDataGridView grid)
        {
            // Hides the trailing blank row users could otherwise type into.
            grid.AllowUserToAddRows = false;
            // Alternate rows use the same pale blue as the empty grid background.
            grid.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle
            {
                BackColor = Color.FromArgb(243, 249, 255)
            };
            grid.BackgroundColor = Color.FromArgb(243, 249, 255);
            grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            grid.ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                BackColor = Color.FromArgb(80, 160, 255),
                Font = CreateYaHeiFont(12F),
                ForeColor = Color.White,
                SelectionBackColor = Color.FromArgb(80, 160, 255),
                SelectionForeColor = SystemColors.HighlightText,
                WrapMode = DataGridViewTriState.True
            };
            // Header cells wrap, and AutoSize grows the header row so long wrapped titles stay
            // fully visible.
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                BackColor = Color.White,
                Font = CreateYaHeiFont(12F),
                ForeColor = Color.FromArgb(48, 48, 48),
                SelectionBackColor = Color.FromArgb(220, 236, 255),
                SelectionForeColor = Color.FromArgb(48, 48, 48),
                WrapMode = DataGridViewTriState.False
            };
            // Without this, WinForms paints headers with the system theme and ignores the header
            // BackColor and ForeColor set above.
            grid.EnableHeadersVisualStyles = false;
            grid.Font = CreateYaHeiFont(12F);
            grid.GridColor = Color.FromArgb(104, 173, 255);
            grid.RowHeadersDefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                BackColor = Color.FromArgb(243, 249, 255),
                Font = CreateYaHeiFont(12F),
                ForeColor = Color.FromArgb(48, 48, 48),
                SelectionBackColor = Color.FromArgb(80, 160, 255),
                SelectionForeColor = Color.FromArgb(48, 48, 48),
                WrapMode = DataGridViewTriState.True
            };
            grid.RowsDefaultCellStyle = new DataGridViewCellStyle
            {
                BackColor = Color.White,
                Font = CreateYaHeiFont(12F),
                ForeColor = Color.FromArgb(48, 48, 48),
                SelectionBackColor = Color.FromArgb(220, 236, 255),
                SelectionForeColor = Color.FromArgb(48, 48, 48)
            };
            grid.RowTemplate.Height = 23;
            grid.SelectedIndex = -1;
            grid.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
        }

        /// <summary>
        /// Every container is suspended, and every grid put in BeginInit, before its properties are
        /// set. All are resumed or ended only at the end, so layout runs once.
        /// </summary>
        private void InitializeComponent()
        {
            tc_Main = new UITabControl();
            tb_PresUpload = new TabPage();
            gb_HISInsuReg = new UIGroupBox();
            dgv_HISRegInfo = new UIDataGridView();
            gb_Prescription = new UIGroupBox();
            dgv_PrescriptionInfo = new UIDataGridView();
            uiPanel1 = new UIPanel();
            btnElcSign = new UIButton();
            uiLabel2 = new UILabel();
            uiLabel1 = new UILabel();
            dtED = new UIDatetimePicker();
            dtST = new UIDatetimePicker();
            tb_CertNo = new UITextBox();
            btnGetInfo = new UIButton();
            btnUpload_Pre = new UIButton();
            btnClose = new UIButton();
            btnPresUpload = new UIButton();
            tb_CancelPres = new TabPage();
            uiPanel2 = new UIPanel();
            cbx_DocInfo = new PTControl.DBLookupCombox();
            label4 = new Label();
            rtb_CancelReason = new UIRichTextBox();
            rg_type = new UIRadioButtonGroup();
            uiLabel3 = new UILabel();
            uiLabel4 = new UILabel();
            dt_Et = new UIDatetimePicker();
            dt_St = new UIDatetimePicker();
            tb_CertnoQuery = new UITextBox();
            btnQuery = new UIButton();
            uiButton3 = new UIButton();
            btnCancel = new UIButton();
            dgv_Master = new UIDataGridView();
            tb_PresToExaInfo = new TabPage();
            uiGroupBox2 = new UIGroupBox();
            uiGroupBox1 = new UIGroupBox();
            dgv_PresUploadInfo = new UIDataGridView();
            uiPanel3 = new UIPanel();
            uiLabel5 = new UILabel();
            uiLabel6 = new UILabel();
            dt_ET_Process = new UIDatetimePicker();
            dt_ST_Process = new UIDatetimePicker();
            uiTextBox1 = new UITextBox();
            btn_QueryUploadInfo = new UIButton();
            uiButton4 = new UIButton();
            uiButton5 = new UIButton();
            tb_PresInfo = new TabPage();
            uiGroupBox4 = new UIGroupBox();
            uiTabControl2 = new UITabControl();
            tp_PresMain = new TabPage();
            dgv_Main_tb = new UIDataGridView();
            tp_DetlList = new TabPage();
            dgv_DetlList_tb = new UIDataGridView();
            tp_Otpinfo = new TabPage();
            dgv_Otpinfo_tb = new UIDataGridView();
            tp_DiseList = new TabPage();
            dgv_DiseList_tb = new UIDataGridView();
            uiGroupBox3 = new UIGroupBox();
            dgv_PresPreChekInfo = new UIDataGridView();
            uiPanel4 = new UIPanel();
            uiLabel7 = new UILabel();
            uiLabel8 = new UILabel();
            dt_ET_PPC = new UIDatetimePicker();
            dt_ST_PPC = new UIDatetimePicker();
            tb_PresCertNo = new UITextBox();
            tb_QueryPresPreCheck = new UIButton();
            uiButton6 = new UIButton();
            btn_InsuQuery = new UIButton();
            tb_QueryDrug = new TabPage();
            uiPanel5 = new UIPanel();
            uiLabel9 = new UILabel();
            tbHiRxno = new UITextBox();
            btnQueryRxInfo = new UIButton();
            btnClose_5 = new UIButton();
            btnQueryDrugStoreInfo = new UIButton();
            gbRxInfo = new UIGroupBox();
            dgvRxDetail = new UIDataGridView();
            gbStoreAndDrug = new UIGroupBox();
            uiTabControl1 = new UITabControl();
            tabPage1 = new TabPage();
            dgvStore = new UIDataGridView();
            tabPage2 = new TabPage();
            dgvInventory = new UIDataGridView();
            btnQueryStoreDrug = new UIButton();
            uiLabel10 = new UILabel();
            tbPageNum = new UITextBox();
            uiLabel11 = new UILabel();
            tbPageSize = new UITextBox();
            uiTabControl3 = new UITabControl();
            tpAuthResult = new TabPage();
            tpTakeDrugResult = new TabPage();
            dgv_PresAuditResults = new UIDataGridView();
            btnTakeDrug = new UIButton();
            dgvTakeDrugResult = new UIDataGridView();
            panel1 = new Panel();
            uiLabel12 = new UILabel();
            tbHiRxNO_3 = new UITextBox();
            uiLabel13 = new UILabel();
            tbSettlTime_3 = new UITextBox();
            uiLabel14 = new UILabel();
            tbRxStateCode = new UITextBox();
            label111 = new UILabel();
            tbRxStateName_3 = new UITextBox();
            uiLabel16 = new UILabel();
            tbRxUseStateNO_3 = new UITextBox();
            uiLabel17 = new UILabel();
            tbRxUseStateName_3 = new UITextBox();
            tc_Main.SuspendLayout();
            tb_PresUpload.SuspendLayout();
            gb_HISInsuReg.SuspendLayout();
            ((ISupportInitialize)dgv_HISRegInfo).BeginInit();
            gb_Prescription.SuspendLayout();
            ((ISupportInitialize)dgv_PrescriptionInfo).BeginInit();
            uiPanel1.SuspendLayout();
            tb_CancelPres.SuspendLayout();
            uiPanel2.SuspendLayout();
            ((ISupportInitialize)dgv_Master).BeginInit();
            tb_PresToExaInfo.SuspendLayout();
            uiGroupBox2.SuspendLayout();
            uiGroupBox1.SuspendLayout();
            ((ISupportInitialize)dgv_PresUploadInfo).BeginInit();
            uiPanel3.SuspendLayout();
            tb_PresInfo.SuspendLayout();
            uiGroupBox4.SuspendLayout();
            uiTabControl2.SuspendLayout();
            tp_PresMain.SuspendLayout();
            ((ISupportInitialize)dgv_Main_tb).BeginInit();
            tp_DetlList.SuspendLayout();
            ((ISupportInitialize)dgv_DetlList_tb).BeginInit();
            tp_Otpinfo.SuspendLayout();
            ((ISupportInitialize)dgv_Otpinfo_tb).BeginInit();
            tp_DiseList.SuspendLayout();
            ((ISupportInitialize)dgv_DiseList_tb).BeginInit();
            uiGroupBox3.SuspendLayout();
            ((ISupportInitialize)dgv_PresPreChekInfo).BeginInit();
            uiPanel4.SuspendLayout();
            tb_QueryDrug.SuspendLayout();
            uiPanel5.SuspendLayout();
            gbRxInfo.SuspendLayout();
            ((ISupportInitialize)dgvRxDetail).BeginInit();
            gbStoreAndDrug.SuspendLayout();
            uiTabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            ((ISupportInitialize)dgvStore).BeginInit();
            tabPage2.SuspendLayout();
            ((ISupportInitialize)dgvInventory).BeginInit();
            uiTabControl3.SuspendLayout();
            tpAuthResult.SuspendLayout();
            tpTakeDrugResult.SuspendLayout();
            ((ISupportInitialize)dgv_PresAuditResults).BeginInit();
            ((ISupportInitialize)dgvTakeDrugResult).BeginInit();
            panel1.SuspendLayout();
            this.SuspendLayout();

            // tc_Main
            tc_Main.Controls.Add(tb_PresUpload);
            tc_Main.Controls.Add(tb_CancelPres);
            tc_Main.Controls.Add(tb_PresToExaInfo);
            tc_Main.Controls.Add(tb_PresInfo);
            tc_Main.Controls.Add(tb_QueryDrug);
            tc_Main.Dock = DockStyle.Fill;
            tc_Main.DrawMode = TabDrawMode.OwnerDrawFixed;
            tc_Main.Font = CreateYaHeiFont(12F);
            tc_Main.ItemSize = new Size(180, 40);
            tc_Main.Location = new Point(0, 0);
            tc_Main.MainPage = "";
            tc_Main.Name = "tc_Main";
            tc_Main.SelectedIndex = 0;
            tc_Main.Size = new Size(1434, 744);
            tc_Main.SizeMode = TabSizeMode.Fixed;
            tc_Main.TabIndex = 0;
            tc_Main.TipsFont = CreateYaHeiFont(9F);
            tc_Main.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // tb_PresUpload
            tb_PresUpload.Controls.Add(gb_HISInsuReg);
            tb_PresUpload.Controls.Add(gb_Prescription);
            tb_PresUpload.Controls.Add(uiPanel1);
            tb_PresUpload.Location = new Point(0, 40);
            tb_PresUpload.Name = "tb_PresUpload";
            tb_PresUpload.Size = new Size(1434, 704);
            tb_PresUpload.TabIndex = 0;
            tb_PresUpload.Text = "电子处方上传";
            tb_PresUpload.UseVisualStyleBackColor = true;

            // gb_HISInsuReg
            gb_HISInsuReg.Controls.Add(dgv_HISRegInfo);
            gb_HISInsuReg.Dock = DockStyle.Fill;
            gb_HISInsuReg.Font = CreateYaHeiFont(12F);
            gb_HISInsuReg.Location = new Point(0, 0);
            gb_HISInsuReg.Margin = new Padding(4, 5, 4, 5);
            gb_HISInsuReg.MinimumSize = new Size(1, 1);
            gb_HISInsuReg.Name = "gb_HISInsuReg";
            gb_HISInsuReg.Padding = new Padding(0, 32, 0, 0);
            gb_HISInsuReg.Size = new Size(1434, 323);
            gb_HISInsuReg.TabIndex = 9;
            gb_HISInsuReg.Text = "HIS就诊信息（点击查看处方明细）";
            gb_HISInsuReg.TextAlignment = ContentAlignment.MiddleCenter;
            gb_HISInsuReg.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // dgv_HISRegInfo
            ApplyGridStyle(dgv_HISRegInfo);
            dgv_HISRegInfo.Dock = DockStyle.Fill;
            dgv_HISRegInfo.Location = new Point(0, 32);
            dgv_HISRegInfo.Name = "dgv_HISRegInfo";
            dgv_HISRegInfo.Size = new Size(1434, 291);
            dgv_HISRegInfo.TabIndex = 4;
            dgv_HISRegInfo.CellClick += new DataGridViewCellEventHandler(dgv_HISRegInfo_CellClick);

            // gb_Prescription
            gb_Prescription.Controls.Add(dgv_PrescriptionInfo);
            gb_Prescription.Dock = DockStyle.Bottom;
            gb_Prescription.Font = CreateYaHeiFont(12F);
            gb_Prescription.Location = new Point(0, 323);
            gb_Prescription.Margin = new Padding(4, 5, 4, 5);
            gb_Prescription.MinimumSize = new Size(1, 1);
            gb_Prescription.Name = "gb_Prescription";
            gb_Prescription.Padding = new Padding(0, 32, 0, 0);
            gb_Prescription.Size = new Size(1434, 298);
            gb_Prescription.TabIndex = 6;
            gb_Prescription.Text = "处方信息";
            gb_Prescription.TextAlignment = ContentAlignment.MiddleCenter;
            gb_Prescription.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // dgv_PrescriptionInfo
            ApplyGridStyle(dgv_PrescriptionInfo);
            dgv_PrescriptionInfo.Dock = DockStyle.Fill;
            dgv_PrescriptionInfo.Location = new Point(0, 32);
            dgv_PrescriptionInfo.Name = "dgv_PrescriptionInfo";
            dgv_PrescriptionInfo.Size = new Size(1434, 266);
            dgv_PrescriptionInfo.TabIndex = 5;
            dgv_PrescriptionInfo.CellContentClick += new DataGridViewCellEventHandler(dgv_PrescriptionInfo_CellContentClick);

            // uiPanel1
            uiPanel1.Controls.Add(btnElcSign);
            uiPanel1.Controls.Add(uiLabel2);
            uiPanel1.Controls.Add(uiLabel1);
            uiPanel1.Controls.Add(dtED);
            uiPanel1.Controls.Add(dtST);
            uiPanel1.Controls.Add(tb_CertNo);
            uiPanel1.Controls.Add(btnGetInfo);
            uiPanel1.Controls.Add(btnUpload_Pre);
            uiPanel1.Controls.Add(btnClose);
            uiPanel1.Controls.Add(btnPresUpload);
            uiPanel1.Dock = DockStyle.Bottom;
            uiPanel1.Font = CreateYaHeiFont(12F);
            uiPanel1.Location = new Point(0, 621);
            uiPanel1.Margin = new Padding(4, 5, 4, 5);
            uiPanel1.MinimumSize = new Size(1, 1);
            uiPanel1.Name = "uiPanel1";
            uiPanel1.Size = new Size(1434, 83);
            uiPanel1.TabIndex = 0;
            uiPanel1.Text = null;
            uiPanel1.TextAlignment = ContentAlignment.MiddleCenter;
            uiPanel1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // btnElcSign
            btnElcSign.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnElcSign.Cursor = Cursors.Hand;
            btnElcSign.Font = CreateYaHeiFont(12F);
            btnElcSign.Location = new Point(1101, 11);
            btnElcSign.MinimumSize = new Size(1, 1);
            btnElcSign.Name = "btnElcSign";
            btnElcSign.Size = new Size(107, 62);
            btnElcSign.TabIndex = 40;
            btnElcSign.Text = "3.电子签名";
            btnElcSign.TipsFont = CreateYaHeiFont(9F);
            btnElcSign.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnElcSign.Click += new EventHandler(btnElcSign_Click);

            // uiLabel2
            uiLabel2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLabel2.Font = CreateYaHeiFont(12F);
            uiLabel2.Location = new Point(309, 11);
            uiLabel2.Name = "uiLabel2";
            uiLabel2.Size = new Size(90, 23);
            uiLabel2.TabIndex = 39;
            uiLabel2.Text = "身份证号：";
            uiLabel2.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel2.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // uiLabel1
            uiLabel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLabel1.Font = CreateYaHeiFont(12F);
            uiLabel1.Location = new Point(16, 11);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Size = new Size(90, 23);
            uiLabel1.TabIndex = 38;
            uiLabel1.Text = "查询时间：";
            uiLabel1.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // dtED
            dtED.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            dtED.FillColor = Color.White;
            dtED.Font = CreateYaHeiFont(12F);
            dtED.Location = new Point(109, 44);
            dtED.Margin = new Padding(4, 5, 4, 5);
            dtED.MaxLength = 19;
            dtED.MinimumSize = new Size(63, 0);
            dtED.Name = "dtED";
            dtED.Padding = new Padding(0, 0, 30, 2);
            dtED.Size = new Size(183, 29);
            dtED.SymbolDropDown = 61555;
            dtED.SymbolNormal = 61555;
            dtED.TabIndex = 37;
            dtED.Text = "2023-06-15 00:00:00";
            dtED.TextAlignment = ContentAlignment.MiddleLeft;
            dtED.Value = new DateTime(2023, 6, 15, 0, 0, 0, 0);
            dtED.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // dtST
            dtST.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            dtST.FillColor = Color.White;
            dtST.Font = CreateYaHeiFont(12F);
            dtST.Location = new Point(109, 9);
            dtST.Margin = new Padding(4, 5, 4, 5);
            dtST.MaxLength = 19;
            dtST.MinimumSize = new Size(63, 0);
            dtST.Name = "dtST";
            dtST.Padding = new Padding(0, 0, 30, 2);
            dtST.Size = new Size(183, 29);
            dtST.SymbolDropDown = 61555;
            dtST.SymbolNormal = 61555;
            dtST.TabIndex = 36;
            dtST.Text = "2023-06-14 00:00:00";
            dtST.TextAlignment = ContentAlignment.MiddleLeft;
            dtST.Value = new DateTime(2023, 6, 14, 0, 0, 0, 0);
            dtST.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // tb_CertNo
            tb_CertNo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tb_CertNo.Cursor = Cursors.IBeam;
            tb_CertNo.Font = CreateYaHeiFont(12F);
            tb_CertNo.Location = new Point(307, 44);
            tb_CertNo.Margin = new Padding(4, 5, 4, 5);
            tb_CertNo.MinimumSize = new Size(1, 16);
            tb_CertNo.Name = "tb_CertNo";
            tb_CertNo.ShowText = false;
            tb_CertNo.Size = new Size(175, 29);
            tb_CertNo.TabIndex = 30;
            tb_CertNo.TextAlignment = ContentAlignment.MiddleLeft;
            tb_CertNo.Watermark = "请输入身份证号";
            tb_CertNo.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // btnGetInfo
            btnGetInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnGetInfo.Cursor = Cursors.Hand;
            btnGetInfo.Font = CreateYaHeiFont(12F);
            btnGetInfo.Location = new Point(499, 11);
            btnGetInfo.MinimumSize = new Size(1, 1);
            btnGetInfo.Name = "btnGetInfo";
            btnGetInfo.Size = new Size(111, 62);
            btnGetInfo.TabIndex = 29;
            btnGetInfo.Text = "1.查  询";
            btnGetInfo.TipsFont = CreateYaHeiFont(9F);
            btnGetInfo.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnGetInfo.Click += new EventHandler(btnReadCard_Click);

            // btnUpload_Pre
            btnUpload_Pre.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnUpload_Pre.Cursor = Cursors.Hand;
            btnUpload_Pre.Font = CreateYaHeiFont(12F);
            btnUpload_Pre.Location = new Point(991, 11);
            btnUpload_Pre.MinimumSize = new Size(1, 1);
            btnUpload_Pre.Name = "btnUpload_Pre";
            btnUpload_Pre.Size = new Size(107, 62);
            btnUpload_Pre.TabIndex = 2;
            btnUpload_Pre.Text = "2.预核验";
            btnUpload_Pre.TipsFont = CreateYaHeiFont(9F);
            btnUpload_Pre.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnUpload_Pre.Click += new EventHandler(btnUpload_Pre_Click);

            // btnClose
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.Cursor = Cursors.Hand;
            btnClose.Font = CreateYaHeiFont(12F);
            btnClose.Location = new Point(1321, 11);
            btnClose.MinimumSize = new Size(1, 1);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(107, 62);
            btnClose.TabIndex = 1;
            btnClose.Text = "退    出";
            btnClose.TipsFont = CreateYaHeiFont(9F);
            btnClose.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnClose.Click += new EventHandler(btnClose_Click);

            // btnPresUpload
            btnPresUpload.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnPresUpload.Cursor = Cursors.Hand;
            btnPresUpload.Font = CreateYaHeiFont(12F);
            btnPresUpload.Location = new Point(1211, 11);
            btnPresUpload.MinimumSize = new Size(1, 1);
            btnPresUpload.Name = "btnPresUpload";
            btnPresUpload.Size = new Size(107, 62);
            btnPresUpload.TabIndex = 0;
            btnPresUpload.Text = "4.确认上传";
            btnPresUpload.TipsFont = CreateYaHeiFont(9F);
            btnPresUpload.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnPresUpload.Click += new EventHandler(btnPresUpload_Click);

            // tb_CancelPres
            tb_CancelPres.Controls.Add(dgv_Master);
            tb_CancelPres.Controls.Add(uiPanel2);
            tb_CancelPres.Location = new Point(0, 40);
            tb_CancelPres.Name = "tb_CancelPres";
            tb_CancelPres.Size = new Size(1434, 704);
            tb_CancelPres.TabIndex = 1;
            tb_CancelPres.Text = "电子处方撤销";
            tb_CancelPres.UseVisualStyleBackColor = true;

            // uiPanel2
            uiPanel2.Controls.Add(cbx_DocInfo);
            uiPanel2.Controls.Add(label4);
            uiPanel2.Controls.Add(rtb_CancelReason);
            uiPanel2.Controls.Add(rg_type);
            uiPanel2.Controls.Add(uiLabel3);
            uiPanel2.Controls.Add(uiLabel4);
            uiPanel2.Controls.Add(dt_Et);
            uiPanel2.Controls.Add(dt_St);
            uiPanel2.Controls.Add(tb_CertnoQuery);
            uiPanel2.Controls.Add(btnQuery);
            uiPanel2.Controls.Add(uiButton3);
            uiPanel2.Controls.Add(btnCancel);
            uiPanel2.Dock = DockStyle.Bottom;
            uiPanel2.Font = CreateYaHeiFont(12F);
            uiPanel2.Location = new Point(0, 603);
            uiPanel2.Margin = new Padding(4, 5, 4, 5);
            uiPanel2.MinimumSize = new Size(1, 1);
            uiPanel2.Name = "uiPanel2";
            uiPanel2.Size = new Size(1434, 101);
            uiPanel2.TabIndex = 7;
            uiPanel2.Text = null;
            uiPanel2.TextAlignment = ContentAlignment.MiddleCenter;
            uiPanel2.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // cbx_DocInfo
            cbx_DocInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cbx_DocInfo.FormattingEnabled = true;
            cbx_DocInfo.Location = new Point(649, 7);
            cbx_DocInfo.Name = "cbx_DocInfo";
            cbx_DocInfo.NullValue = "";
            cbx_DocInfo.PopupGridAutoSize = false;
            cbx_DocInfo.RowFilterVisible = false;
            cbx_DocInfo.sDisplayField = "";
            cbx_DocInfo.sDisplayMember = "";
            cbx_DocInfo.SeparatorChar = "|";
            cbx_DocInfo.Size = new Size(230, 29);
            cbx_DocInfo.sKeyWords = "";
            cbx_DocInfo.sValueMember = "";
            cbx_DocInfo.TabIndex = 43;
            cbx_DocInfo.Value = "";
            cbx_DocInfo.AfterSelector += new PTControl.AfterSelectorEventHandler(cbx_DocInfo_AfterSelector);

            // label4
            label4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label4.AutoSize = true;
            label4.ForeColor = SystemColors.InfoText;
            label4.Location = new Point(552, 11);
            label4.Margin = new Padding(4, 0, 4, 0);
            label4.Name = "label4";
            label4.Size = new Size(90, 21);
            label4.TabIndex = 42;
            label4.Text = "撤销医师：";

            // rtb_CancelReason
            rtb_CancelReason.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            rtb_CancelReason.FillColor = Color.White;
            rtb_CancelReason.Font = CreateYaHeiFont(12F);
            rtb_CancelReason.Location = new Point(552, 37);
            rtb_CancelReason.Margin = new Padding(4, 5, 4, 5);
            rtb_CancelReason.MinimumSize = new Size(1, 1);
            rtb_CancelReason.Name = "rtb_CancelReason";
            rtb_CancelReason.Padding = new Padding(2);
            rtb_CancelReason.ShowText = false;
            rtb_CancelReason.Size = new Size(328, 58);
            rtb_CancelReason.TabIndex = 41;
            rtb_CancelReason.Text = "请输入撤销原因";
            rtb_CancelReason.TextAlignment = ContentAlignment.MiddleCenter;
            rtb_CancelReason.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // rg_type
            rg_type.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            rg_type.ColumnCount = 2;
            rg_type.Font = CreateYaHeiFont(12F);
            rg_type.Items.AddRange(new object[] { "全部", "已上传", "已撤销" });
            rg_type.ItemSize = new Size(100, 35);
            rg_type.Location = new Point(321, 1);
            rg_type.Margin = new Padding(4, 5, 4, 5);
            rg_type.MinimumSize = new Size(1, 1);
            rg_type.Name = "rg_type";
            rg_type.Padding = new Padding(0, 32, 0, 0);
            rg_type.Size = new Size(222, 95);
            rg_type.TabIndex = 40;
            rg_type.Text = "上传状态";
            rg_type.TextAlignment = ContentAlignment.MiddleCenter;
            rg_type.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // uiLabel3
            uiLabel3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLabel3.Font = CreateYaHeiFont(12F);
            uiLabel3.Location = new Point(17, 70);
            uiLabel3.Name = "uiLabel3";
            uiLabel3.Size = new Size(90, 23);
            uiLabel3.TabIndex = 39;
            uiLabel3.Text = "身份证号：";
            uiLabel3.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // uiLabel4
            uiLabel4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLabel4.Font = CreateYaHeiFont(12F);
            uiLabel4.Location = new Point(17, 10);
            uiLabel4.Name = "uiLabel4";
            uiLabel4.Size = new Size(90, 23);
            uiLabel4.TabIndex = 38;
            uiLabel4.Text = "查询时间：";
            uiLabel4.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel4.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // dt_Et
            dt_Et.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            dt_Et.FillColor = Color.White;
            dt_Et.Font = CreateYaHeiFont(12F);
            dt_Et.Location = new Point(113, 37);
            dt_Et.Margin = new Padding(4, 5, 4, 5);
            dt_Et.MaxLength = 19;
            dt_Et.MinimumSize = new Size(63, 0);
            dt_Et.Name = "dt_Et";
            dt_Et.Padding = new Padding(0, 0, 30, 2);
            dt_Et.Size = new Size(198, 29);
            dt_Et.SymbolDropDown = 61555;
            dt_Et.SymbolNormal = 61555;
            dt_Et.TabIndex = 37;
            dt_Et.Text = "2023-06-15 00:00:00";
            dt_Et.TextAlignment = ContentAlignment.MiddleLeft;
            dt_Et.Value = new DateTime(2023, 6, 15, 0, 0, 0, 0);
            dt_Et.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // dt_St
            dt_St.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            dt_St.FillColor = Color.White;
            dt_St.Font = CreateYaHeiFont(12F);
            dt_St.Location = new Point(113, 7);
            dt_St.Margin = new Padding(4, 5, 4, 5);
            dt_St.MaxLength = 19;
            dt_St.MinimumSize = new Size(63, 0);
            dt_St.Name = "dt_St";
            dt_St.Padding = new Padding(0, 0, 30, 2);
            dt_St.Size = new Size(198, 29);
            dt_St.SymbolDropDown = 61555;
            dt_St.SymbolNormal = 61555;
            dt_St.TabIndex = 36;
            dt_St.Text = "2023-06-14 00:00:00";
            dt_St.TextAlignment = ContentAlignment.MiddleLeft;
            dt_St.Value = new DateTime(2023, 6, 14, 0, 0, 0, 0);
            dt_St.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // tb_CertnoQuery
            tb_CertnoQuery.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tb_CertnoQuery.Cursor = Cursors.IBeam;
            tb_CertnoQuery.Font = CreateYaHeiFont(12F);
            tb_CertnoQuery.Location = new Point(113, 67);
            tb_CertnoQuery.Margin = new Padding(4, 5, 4, 5);
            tb_CertnoQuery.MinimumSize = new Size(1, 16);
            tb_CertnoQuery.Name = "tb_CertnoQuery";
            tb_CertnoQuery.ShowText = false;
            tb_CertnoQuery.Size = new Size(198, 29);
            tb_CertnoQuery.TabIndex = 30;
            tb_CertnoQuery.TextAlignment = ContentAlignment.MiddleLeft;
            tb_CertnoQuery.Watermark = "请输入身份证号";
            tb_CertnoQuery.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // btnQuery
            btnQuery.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnQuery.Cursor = Cursors.Hand;
            btnQuery.Font = CreateYaHeiFont(12F);
            btnQuery.Location = new Point(1093, 13);
            btnQuery.MinimumSize = new Size(1, 1);
            btnQuery.Name = "btnQuery";
            btnQuery.Size = new Size(114, 75);
            btnQuery.TabIndex = 29;
            btnQuery.Text = "查  询";
            btnQuery.TipsFont = CreateYaHeiFont(9F);
            btnQuery.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnQuery.Click += new EventHandler(btnQuery_Click);

            // uiButton3
            uiButton3.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            uiButton3.Cursor = Cursors.Hand;
            uiButton3.Font = CreateYaHeiFont(12F);
            uiButton3.Location = new Point(1323, 13);
            uiButton3.MinimumSize = new Size(1, 1);
            uiButton3.Name = "uiButton3";
            uiButton3.Size = new Size(106, 75);
            uiButton3.TabIndex = 1;
            uiButton3.Text = "退    出";
            uiButton3.TipsFont = CreateYaHeiFont(9F);
            uiButton3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            uiButton3.Click += new EventHandler(btnClose_Click);

            // btnCancel
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Cursor = Cursors.Hand;
            btnCancel.Font = CreateYaHeiFont(12F);
            btnCancel.Location = new Point(1208, 13);
            btnCancel.MinimumSize = new Size(1, 1);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(114, 75);
            btnCancel.TabIndex = 0;
            btnCancel.Text = "确认撤销";
            btnCancel.TipsFont = CreateYaHeiFont(9F);
            btnCancel.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnCancel.Click += new EventHandler(btnCancel_Click);

            // dgv_Master
            ApplyGridStyle(dgv_Master);
            dgv_Master.Dock = DockStyle.Fill;
            dgv_Master.Location = new Point(0, 0);
            dgv_Master.Name = "dgv_Master";
            dgv_Master.Size = new Size(1434, 704);
            dgv_Master.TabIndex = 6;

            // tb_PresToExaInfo
            tb_PresToExaInfo.Controls.Add(uiGroupBox2);
            tb_PresToExaInfo.Controls.Add(uiGroupBox1);
            tb_PresToExaInfo.Controls.Add(uiPanel3);
            tb_PresToExaInfo.Location = new Point(0, 40);
            tb_PresToExaInfo.Name = "tb_PresToExaInfo";
            tb_PresToExaInfo.Size = new Size(1434, 704);
            tb_PresToExaInfo.TabIndex = 3;
            tb_PresToExaInfo.Text = "电子处方审核结果查询";
            tb_PresToExaInfo.UseVisualStyleBackColor = true;

            // uiGroupBox2
            uiGroupBox2.Controls.Add(uiTabControl3);
            uiGroupBox2.Dock = DockStyle.Fill;
            uiGroupBox2.Font = CreateYaHeiFont(12F);
            uiGroupBox2.Location = new Point(0, 310);
            uiGroupBox2.Margin = new Padding(4, 5, 4, 5);
            uiGroupBox2.MinimumSize = new Size(1, 1);
            uiGroupBox2.Name = "uiGroupBox2";
            uiGroupBox2.Padding = new Padding(0, 32, 0, 0);
            uiGroupBox2.Size = new Size(1434, 306);
            uiGroupBox2.TabIndex = 11;
            uiGroupBox2.Text = "处方审核结果&取药结果";
            uiGroupBox2.TextAlignment = ContentAlignment.MiddleCenter;
            uiGroupBox2.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // uiGroupBox1
            uiGroupBox1.Controls.Add(dgv_PresUploadInfo);
            uiGroupBox1.Dock = DockStyle.Top;
            uiGroupBox1.Font = CreateYaHeiFont(12F);
            uiGroupBox1.Location = new Point(0, 0);
            uiGroupBox1.Margin = new Padding(4, 5, 4, 5);
            uiGroupBox1.MinimumSize = new Size(1, 1);
            uiGroupBox1.Name = "uiGroupBox1";
            uiGroupBox1.Padding = new Padding(0, 32, 0, 0);
            uiGroupBox1.Size = new Size(1434, 310);
            uiGroupBox1.TabIndex = 10;
            uiGroupBox1.Text = "电子处方上传记录";
            uiGroupBox1.TextAlignment = ContentAlignment.MiddleCenter;
            uiGroupBox1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // dgv_PresUploadInfo
            ApplyGridStyle(dgv_PresUploadInfo);
            dgv_PresUploadInfo.Dock = DockStyle.Fill;
            dgv_PresUploadInfo.Location = new Point(0, 32);
            dgv_PresUploadInfo.Name = "dgv_PresUploadInfo";
            dgv_PresUploadInfo.Size = new Size(1434, 278);
            dgv_PresUploadInfo.TabIndex = 11;

            // uiPanel3
            uiPanel3.Controls.Add(btnTakeDrug);
            uiPanel3.Controls.Add(uiLabel5);
            uiPanel3.Controls.Add(uiLabel6);
            uiPanel3.Controls.Add(dt_ET_Process);
            uiPanel3.Controls.Add(dt_ST_Process);
            uiPanel3.Controls.Add(uiTextBox1);
            uiPanel3.Controls.Add(btn_QueryUploadInfo);
            uiPanel3.Controls.Add(uiButton4);
            uiPanel3.Controls.Add(uiButton5);
            uiPanel3.Dock = DockStyle.Bottom;
            uiPanel3.Font = CreateYaHeiFont(12F);
            uiPanel3.Location = new Point(0, 616);
            uiPanel3.Margin = new Padding(4, 5, 4, 5);
            uiPanel3.MinimumSize = new Size(1, 1);
            uiPanel3.Name = "uiPanel3";
            uiPanel3.Size = new Size(1434, 88);
            uiPanel3.TabIndex = 8;
            uiPanel3.Text = null;
            uiPanel3.TextAlignment = ContentAlignment.MiddleCenter;
            uiPanel3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // uiLabel5
            uiLabel5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLabel5.Font = CreateYaHeiFont(12F);
            uiLabel5.Location = new Point(494, 35);
            uiLabel5.Name = "uiLabel5";
            uiLabel5.Size = new Size(90, 23);
            uiLabel5.TabIndex = 39;
            uiLabel5.Text = "身份证号：";
            uiLabel5.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel5.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // uiLabel6
            uiLabel6.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLabel6.Font = CreateYaHeiFont(12F);
            uiLabel6.Location = new Point(16, 35);
            uiLabel6.Name = "uiLabel6";
            uiLabel6.Size = new Size(90, 23);
            uiLabel6.TabIndex = 38;
            uiLabel6.Text = "查询时间：";
            uiLabel6.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel6.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // dt_ET_Process
            dt_ET_Process.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            dt_ET_Process.FillColor = Color.White;
            dt_ET_Process.Font = CreateYaHeiFont(12F);
            dt_ET_Process.Location = new Point(296, 33);
            dt_ET_Process.Margin = new Padding(4, 5, 4, 5);
            dt_ET_Process.MaxLength = 19;
            dt_ET_Process.MinimumSize = new Size(63, 0);
            dt_ET_Process.Name = "dt_ET_Process";
            dt_ET_Process.Padding = new Padding(0, 0, 30, 2);
            dt_ET_Process.Size = new Size(183, 29);
            dt_ET_Process.SymbolDropDown = 61555;
            dt_ET_Process.SymbolNormal = 61555;
            dt_ET_Process.TabIndex = 37;
            dt_ET_Process.Text = "2023-06-15 00:00:00";
            dt_ET_Process.TextAlignment = ContentAlignment.MiddleLeft;
            dt_ET_Process.Value = new DateTime(2023, 6, 15, 0, 0, 0, 0);
            dt_ET_Process.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // dt_ST_Process
            dt_ST_Process.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            dt_ST_Process.FillColor = Color.White;
            dt_ST_Process.Font = CreateYaHeiFont(12F);
            dt_ST_Process.Location = new Point(111, 33);
            dt_ST_Process.Margin = new Padding(4, 5, 4, 5);
            dt_ST_Process.MaxLength = 19;
            dt_ST_Process.MinimumSize = new Size(63, 0);
            dt_ST_Process.Name = "dt_ST_Process";
            dt_ST_Process.Padding = new Padding(0, 0, 30, 2);
            dt_ST_Process.Size = new Size(183, 29);
            dt_ST_Process.SymbolDropDown = 61555;
            dt_ST_Process.SymbolNormal = 61555;
            dt_ST_Process.TabIndex = 36;
            dt_ST_Process.Text = "2023-06-14 00:00:00";
            dt_ST_Process.TextAlignment = ContentAlignment.MiddleLeft;
            dt_ST_Process.Value = new DateTime(2023, 6, 14, 0, 0, 0, 0);
            dt_ST_Process.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // uiTextBox1
            uiTextBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiTextBox1.Cursor = Cursors.IBeam;
            uiTextBox1.Font = CreateYaHeiFont(12F);
            uiTextBox1.Location = new Point(586, 33);
            uiTextBox1.Margin = new Padding(4, 5, 4, 5);
            uiTextBox1.MinimumSize = new Size(1, 16);
            uiTextBox1.Name = "uiTextBox1";
            uiTextBox1.ShowText = false;
            uiTextBox1.Size = new Size(183, 29);
            uiTextBox1.TabIndex = 30;
            uiTextBox1.TextAlignment = ContentAlignment.MiddleLeft;
            uiTextBox1.Watermark = "请输入身份证号";
            uiTextBox1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // btn_QueryUploadInfo
            btn_QueryUploadInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            btn_QueryUploadInfo.Cursor = Cursors.Hand;
            btn_QueryUploadInfo.Font = CreateYaHeiFont(12F);
            btn_QueryUploadInfo.Location = new Point(792, 11);
            btn_QueryUploadInfo.MinimumSize = new Size(1, 1);
            btn_QueryUploadInfo.Name = "btn_QueryUploadInfo";
            btn_QueryUploadInfo.Size = new Size(189, 65);
            btn_QueryUploadInfo.TabIndex = 29;
            btn_QueryUploadInfo.Text = "1.电子处方上传记录查询";
            btn_QueryUploadInfo.TipsFont = CreateYaHeiFont(9F);
            btn_QueryUploadInfo.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btn_QueryUploadInfo.Click += new EventHandler(btn_QueryUploadInfo_Click);

            // uiButton4
            uiButton4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            uiButton4.Cursor = Cursors.Hand;
            uiButton4.Font = CreateYaHeiFont(12F);
            uiButton4.Location = new Point(1322, 11);
            uiButton4.MinimumSize = new Size(1, 1);
            uiButton4.Name = "uiButton4";
            uiButton4.Size = new Size(106, 66);
            uiButton4.TabIndex = 1;
            uiButton4.Text = "退    出";
            uiButton4.TipsFont = CreateYaHeiFont(9F);
            uiButton4.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            uiButton4.Click += new EventHandler(btnClose_Click);

            // uiButton5
            uiButton5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            uiButton5.Cursor = Cursors.Hand;
            uiButton5.Font = CreateYaHeiFont(12F);
            uiButton5.Location = new Point(1094, 11);
            uiButton5.MinimumSize = new Size(1, 1);
            uiButton5.Name = "uiButton5";
            uiButton5.Size = new Size(226, 32);
            uiButton5.TabIndex = 0;
            uiButton5.Text = "选中上传记录查询审核结果";
            uiButton5.TipsFont = CreateYaHeiFont(9F);
            uiButton5.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            uiButton5.Click += new EventHandler(uiButton5_Click);

            // tb_PresInfo
            tb_PresInfo.Controls.Add(uiGroupBox4);
            tb_PresInfo.Controls.Add(uiGroupBox3);
            tb_PresInfo.Controls.Add(uiPanel4);
            tb_PresInfo.Location = new Point(0, 40);
            tb_PresInfo.Name = "tb_PresInfo";
            tb_PresInfo.Size = new Size(1434, 704);
            tb_PresInfo.TabIndex = 2;
            tb_PresInfo.Text = "电子处方信息查询";
            tb_PresInfo.UseVisualStyleBackColor = true;

            // uiGroupBox4
            uiGroupBox4.Controls.Add(uiTabControl2);
            uiGroupBox4.Dock = DockStyle.Fill;
            uiGroupBox4.Font = CreateYaHeiFont(12F);
            uiGroupBox4.Location = new Point(0, 268);
            uiGroupBox4.Margin = new Padding(4, 5, 4, 5);
            uiGroupBox4.MinimumSize = new Size(1, 1);
            uiGroupBox4.Name = "uiGroupBox4";
            uiGroupBox4.Padding = new Padding(0, 32, 0, 0);
            uiGroupBox4.Size = new Size(1434, 348);
            uiGroupBox4.TabIndex = 11;
            uiGroupBox4.Text = "医保电子处方中心返回信息";
            uiGroupBox4.TextAlignment = ContentAlignment.MiddleCenter;
            uiGroupBox4.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // uiTabControl2
            uiTabControl2.Controls.Add(tp_PresMain);
            uiTabControl2.Controls.Add(tp_DetlList);
            uiTabControl2.Controls.Add(tp_Otpinfo);
            uiTabControl2.Controls.Add(tp_DiseList);
            uiTabControl2.Dock = DockStyle.Fill;
            uiTabControl2.DrawMode = TabDrawMode.OwnerDrawFixed;
            uiTabControl2.Font = CreateYaHeiFont(12F);
            uiTabControl2.ItemSize = new Size(150, 40);
            uiTabControl2.Location = new Point(0, 32);
            uiTabControl2.MainPage = "";
            uiTabControl2.Name = "uiTabControl2";
            uiTabControl2.SelectedIndex = 0;
            uiTabControl2.Size = new Size(1434, 316);
            uiTabControl2.SizeMode = TabSizeMode.Fixed;
            uiTabControl2.TabIndex = 0;
            uiTabControl2.TipsFont = CreateYaHeiFont(9F);
            uiTabControl2.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // tp_PresMain
            tp_PresMain.Controls.Add(dgv_Main_tb);
            tp_PresMain.Location = new Point(0, 40);
            tp_PresMain.Name = "tp_PresMain";
            tp_PresMain.Size = new Size(1434, 276);
            tp_PresMain.TabIndex = 0;
            tp_PresMain.Text = "处方信息";
            tp_PresMain.UseVisualStyleBackColor = true;

            // dgv_Main_tb
            ApplyGridStyle(dgv_Main_tb);
            dgv_Main_tb.Dock = DockStyle.Fill;
            dgv_Main_tb.Location = new Point(0, 0);
            dgv_Main_tb.Name = "dgv_Main_tb";
            dgv_Main_tb.Size = new Size(1434, 276);
            dgv_Main_tb.TabIndex = 1;

            // tp_DetlList
            tp_DetlList.Controls.Add(dgv_DetlList_tb);
            tp_DetlList.Location = new Point(0, 40);
            tp_DetlList.Name = "tp_DetlList";
            tp_DetlList.Size = new Size(1434, 276);
            tp_DetlList.TabIndex = 1;
            tp_DetlList.Text = "处方明细信息";
            tp_DetlList.UseVisualStyleBackColor = true;

            // dgv_DetlList_tb
            ApplyGridStyle(dgv_DetlList_tb);
            dgv_DetlList_tb.Dock = DockStyle.Fill;
            dgv_DetlList_tb.Location = new Point(0, 0);
            dgv_DetlList_tb.Name = "dgv_DetlList_tb";
            dgv_DetlList_tb.Size = new Size(1434, 276);
            dgv_DetlList_tb.TabIndex = 1;

            // tp_Otpinfo
            tp_Otpinfo.Controls.Add(dgv_Otpinfo_tb);
            tp_Otpinfo.Location = new Point(0, 40);
            tp_Otpinfo.Name = "tp_Otpinfo";
            tp_Otpinfo.Size = new Size(200, 0);
            tp_Otpinfo.TabIndex = 2;
            tp_Otpinfo.Text = "就诊信息";
            tp_Otpinfo.UseVisualStyleBackColor = true;

            // dgv_Otpinfo_tb
            ApplyGridStyle(dgv_Otpinfo_tb);
            dgv_Otpinfo_tb.Dock = DockStyle.Fill;
            dgv_Otpinfo_tb.Location = new Point(0, 0);
            dgv_Otpinfo_tb.Name = "dgv_Otpinfo_tb";
            dgv_Otpinfo_tb.Size = new Size(200, 0);
            dgv_Otpinfo_tb.TabIndex = 1;

            // tp_DiseList
            tp_DiseList.Controls.Add(dgv_DiseList_tb);
            tp_DiseList.Location = new Point(0, 40);
            tp_DiseList.Name = "tp_DiseList";
            tp_DiseList.Size = new Size(200, 0);
            tp_DiseList.TabIndex = 3;
            tp_DiseList.Text = "诊断信息";
            tp_DiseList.UseVisualStyleBackColor = true;

            // dgv_DiseList_tb
            ApplyGridStyle(dgv_DiseList_tb);
            dgv_DiseList_tb.Dock = DockStyle.Fill;
            dgv_DiseList_tb.Location = new Point(0, 0);
            dgv_DiseList_tb.Name = "dgv_DiseList_tb";
            dgv_DiseList_tb.Size = new Size(200, 0);
            dgv_DiseList_tb.TabIndex = 1;

            // uiGroupBox3
            uiGroupBox3.Controls.Add(dgv_PresPreChekInfo);
            uiGroupBox3.Dock = DockStyle.Top;
            uiGroupBox3.Font = CreateYaHeiFont(12F);
            uiGroupBox3.Location = new Point(0, 0);
            uiGroupBox3.Margin = new Padding(4, 5, 4, 5);
            uiGroupBox3.MinimumSize = new Size(1, 1);
            uiGroupBox3.Name = "uiGroupBox3";
            uiGroupBox3.Padding = new Padding(0, 32, 0, 0);
            uiGroupBox3.Size = new Size(1434, 268);
            uiGroupBox3.TabIndex = 10;
            uiGroupBox3.Text = "电子处方预核验信息（包含未上传和已上传电子处方）";
            uiGroupBox3.TextAlignment = ContentAlignment.MiddleCenter;
            uiGroupBox3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // dgv_PresPreChekInfo
            ApplyGridStyle(dgv_PresPreChekInfo);
            dgv_PresPreChekInfo.Dock = DockStyle.Fill;
            dgv_PresPreChekInfo.Location = new Point(0, 32);
            dgv_PresPreChekInfo.Name = "dgv_PresPreChekInfo";
            dgv_PresPreChekInfo.Size = new Size(1434, 236);
            dgv_PresPreChekInfo.TabIndex = 0;

            // uiPanel4
            uiPanel4.Controls.Add(uiLabel7);
            uiPanel4.Controls.Add(uiLabel8);
            uiPanel4.Controls.Add(dt_ET_PPC);
            uiPanel4.Controls.Add(dt_ST_PPC);
            uiPanel4.Controls.Add(tb_PresCertNo);
            uiPanel4.Controls.Add(tb_QueryPresPreCheck);
            uiPanel4.Controls.Add(uiButton6);
            uiPanel4.Controls.Add(btn_InsuQuery);
            uiPanel4.Dock = DockStyle.Bottom;
            uiPanel4.Font = CreateYaHeiFont(12F);
            uiPanel4.Location = new Point(0, 616);
            uiPanel4.Margin = new Padding(4, 5, 4, 5);
            uiPanel4.MinimumSize = new Size(1, 1);
            uiPanel4.Name = "uiPanel4";
            uiPanel4.Size = new Size(1434, 88);
            uiPanel4.TabIndex = 9;
            uiPanel4.Text = null;
            uiPanel4.TextAlignment = ContentAlignment.MiddleCenter;
            uiPanel4.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // uiLabel7
            uiLabel7.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLabel7.Font = CreateYaHeiFont(12F);
            uiLabel7.Location = new Point(308, 11);
            uiLabel7.Name = "uiLabel7";
            uiLabel7.Size = new Size(90, 23);
            uiLabel7.TabIndex = 39;
            uiLabel7.Text = "身份证号：";
            uiLabel7.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel7.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // uiLabel8
            uiLabel8.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLabel8.Font = CreateYaHeiFont(12F);
            uiLabel8.Location = new Point(14, 11);
            uiLabel8.Name = "uiLabel8";
            uiLabel8.Size = new Size(90, 23);
            uiLabel8.TabIndex = 38;
            uiLabel8.Text = "查询时间：";
            uiLabel8.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel8.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // dt_ET_PPC
            dt_ET_PPC.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            dt_ET_PPC.FillColor = Color.White;
            dt_ET_PPC.Font = CreateYaHeiFont(12F);
            dt_ET_PPC.Location = new Point(109, 50);
            dt_ET_PPC.Margin = new Padding(4, 5, 4, 5);
            dt_ET_PPC.MaxLength = 19;
            dt_ET_PPC.MinimumSize = new Size(63, 0);
            dt_ET_PPC.Name = "dt_ET_PPC";
            dt_ET_PPC.Padding = new Padding(0, 0, 30, 2);
            dt_ET_PPC.Size = new Size(183, 29);
            dt_ET_PPC.SymbolDropDown = 61555;
            dt_ET_PPC.SymbolNormal = 61555;
            dt_ET_PPC.TabIndex = 37;
            dt_ET_PPC.Text = "2023-06-15 00:00:00";
            dt_ET_PPC.TextAlignment = ContentAlignment.MiddleLeft;
            dt_ET_PPC.Value = new DateTime(2023, 6, 15, 0, 0, 0, 0);
            dt_ET_PPC.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // dt_ST_PPC
            dt_ST_PPC.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            dt_ST_PPC.FillColor = Color.White;
            dt_ST_PPC.Font = CreateYaHeiFont(12F);
            dt_ST_PPC.Location = new Point(109, 11);
            dt_ST_PPC.Margin = new Padding(4, 5, 4, 5);
            dt_ST_PPC.MaxLength = 19;
            dt_ST_PPC.MinimumSize = new Size(63, 0);
            dt_ST_PPC.Name = "dt_ST_PPC";
            dt_ST_PPC.Padding = new Padding(0, 0, 30, 2);
            dt_ST_PPC.Size = new Size(183, 29);
            dt_ST_PPC.SymbolDropDown = 61555;
            dt_ST_PPC.SymbolNormal = 61555;
            dt_ST_PPC.TabIndex = 36;
            dt_ST_PPC.Text = "2023-06-14 00:00:00";
            dt_ST_PPC.TextAlignment = ContentAlignment.MiddleLeft;
            dt_ST_PPC.Value = new DateTime(2023, 6, 14, 0, 0, 0, 0);
            dt_ST_PPC.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // tb_PresCertNo
            tb_PresCertNo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tb_PresCertNo.Cursor = Cursors.IBeam;
            tb_PresCertNo.Font = CreateYaHeiFont(12F);
            tb_PresCertNo.Location = new Point(307, 50);
            tb_PresCertNo.Margin = new Padding(4, 5, 4, 5);
            tb_PresCertNo.MinimumSize = new Size(1, 16);
            tb_PresCertNo.Name = "tb_PresCertNo";
            tb_PresCertNo.ShowText = false;
            tb_PresCertNo.Size = new Size(183, 29);
            tb_PresCertNo.TabIndex = 30;
            tb_PresCertNo.TextAlignment = ContentAlignment.MiddleLeft;
            tb_PresCertNo.Watermark = "请输入身份证号";
            tb_PresCertNo.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // tb_QueryPresPreCheck
            tb_QueryPresPreCheck.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            tb_QueryPresPreCheck.Cursor = Cursors.Hand;
            tb_QueryPresPreCheck.Font = CreateYaHeiFont(12F);
            tb_QueryPresPreCheck.Location = new Point(505, 13);
            tb_QueryPresPreCheck.MinimumSize = new Size(1, 1);
            tb_QueryPresPreCheck.Name = "tb_QueryPresPreCheck";
            tb_QueryPresPreCheck.Size = new Size(144, 66);
            tb_QueryPresPreCheck.TabIndex = 29;
            tb_QueryPresPreCheck.Text = "1.预核验记录查询";
            tb_QueryPresPreCheck.TipsFont = CreateYaHeiFont(9F);
            tb_QueryPresPreCheck.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            tb_QueryPresPreCheck.Click += new EventHandler(tb_QueryPresPreCheck_Click);

            // uiButton6
            uiButton6.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            uiButton6.Cursor = Cursors.Hand;
            uiButton6.Font = CreateYaHeiFont(12F);
            uiButton6.Location = new Point(1322, 11);
            uiButton6.MinimumSize = new Size(1, 1);
            uiButton6.Name = "uiButton6";
            uiButton6.Size = new Size(106, 66);
            uiButton6.TabIndex = 1;
            uiButton6.Text = "退    出";
            uiButton6.TipsFont = CreateYaHeiFont(9F);
            uiButton6.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            uiButton6.Click += new EventHandler(btnClose_Click);

            // btn_InsuQuery
            btn_InsuQuery.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            btn_InsuQuery.Cursor = Cursors.Hand;
            btn_InsuQuery.Font = CreateYaHeiFont(12F);
            btn_InsuQuery.Location = new Point(1038, 11);
            btn_InsuQuery.MinimumSize = new Size(1, 1);
            btn_InsuQuery.Name = "btn_InsuQuery";
            btn_InsuQuery.Size = new Size(281, 66);
            btn_InsuQuery.TabIndex = 0;
            btn_InsuQuery.Text = "2.选中预核验信息查电子处方详细信息";
            btn_InsuQuery.TipsFont = CreateYaHeiFont(9F);
            btn_InsuQuery.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btn_InsuQuery.Click += new EventHandler(btn_InsuQuery_Click);

            // tb_QueryDrug
            tb_QueryDrug.Controls.Add(gbStoreAndDrug);
            tb_QueryDrug.Controls.Add(gbRxInfo);
            tb_QueryDrug.Controls.Add(uiPanel5);
            tb_QueryDrug.Location = new Point(0, 40);
            tb_QueryDrug.Name = "tb_QueryDrug";
            tb_QueryDrug.Size = new Size(1434, 704);
            tb_QueryDrug.TabIndex = 4;
            tb_QueryDrug.Text = "查询药店&药品信息";
            tb_QueryDrug.UseVisualStyleBackColor = true;

            // uiPanel5
            uiPanel5.Controls.Add(uiLabel11);
            uiPanel5.Controls.Add(tbPageSize);
            uiPanel5.Controls.Add(uiLabel10);
            uiPanel5.Controls.Add(tbPageNum);
            uiPanel5.Controls.Add(btnQueryStoreDrug);
            uiPanel5.Controls.Add(uiLabel9);
            uiPanel5.Controls.Add(tbHiRxno);
            uiPanel5.Controls.Add(btnQueryRxInfo);
            uiPanel5.Controls.Add(btnClose_5);
            uiPanel5.Controls.Add(btnQueryDrugStoreInfo);
            uiPanel5.Dock = DockStyle.Bottom;
            uiPanel5.Font = CreateYaHeiFont(12F);
            uiPanel5.Location = new Point(0, 616);
            uiPanel5.Margin = new Padding(4, 5, 4, 5);
            uiPanel5.MinimumSize = new Size(1, 1);
            uiPanel5.Name = "uiPanel5";
            uiPanel5.Size = new Size(1434, 88);
            uiPanel5.TabIndex = 10;
            uiPanel5.Text = null;
            uiPanel5.TextAlignment = ContentAlignment.MiddleCenter;
            uiPanel5.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // uiLabel9
            uiLabel9.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLabel9.Font = CreateYaHeiFont(12F);
            uiLabel9.Location = new Point(3, 29);
            uiLabel9.Name = "uiLabel9";
            uiLabel9.Size = new Size(114, 23);
            uiLabel9.TabIndex = 39;
            uiLabel9.Text = "医保处方号：";
            uiLabel9.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel9.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // tbHiRxno
            tbHiRxno.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tbHiRxno.Cursor = Cursors.IBeam;
            tbHiRxno.DoubleValue = 1E+29D;
            tbHiRxno.Font = CreateYaHeiFont(12F);
            tbHiRxno.Location = new Point(115, 29);
            tbHiRxno.Margin = new Padding(4, 5, 4, 5);
            tbHiRxno.MinimumSize = new Size(1, 16);
            tbHiRxno.Name = "tbHiRxno";
            tbHiRxno.ShowText = false;
            tbHiRxno.Size = new Size(269, 29);
            tbHiRxno.TabIndex = 30;
            tbHiRxno.Text = "100000000000000000000000000000";
            tbHiRxno.TextAlignment = ContentAlignment.MiddleLeft;
            tbHiRxno.Watermark = "请输入身份证号";
            tbHiRxno.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // btnQueryRxInfo
            btnQueryRxInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            btnQueryRxInfo.Cursor = Cursors.Hand;
            btnQueryRxInfo.Font = CreateYaHeiFont(12F);
            btnQueryRxInfo.Location = new Point(847, 11);
            btnQueryRxInfo.MinimumSize = new Size(1, 1);
            btnQueryRxInfo.Name = "btnQueryRxInfo";
            btnQueryRxInfo.Size = new Size(144, 66);
            btnQueryRxInfo.TabIndex = 29;
            btnQueryRxInfo.Text = "1.查询该处方信息";
            btnQueryRxInfo.TipsFont = CreateYaHeiFont(9F);
            btnQueryRxInfo.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnQueryRxInfo.Click += new EventHandler(btnQueryRxInfo_Click);

            // btnClose_5
            btnClose_5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose_5.Cursor = Cursors.Hand;
            btnClose_5.Font = CreateYaHeiFont(12F);
            btnClose_5.Location = new Point(1322, 11);
            btnClose_5.MinimumSize = new Size(1, 1);
            btnClose_5.Name = "btnClose_5";
            btnClose_5.Size = new Size(106, 66);
            btnClose_5.TabIndex = 1;
            btnClose_5.Text = "退    出";
            btnClose_5.TipsFont = CreateYaHeiFont(9F);
            btnClose_5.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnClose_5.Click += new EventHandler(btnClose_5_Click);

            // btnQueryDrugStoreInfo
            btnQueryDrugStoreInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            btnQueryDrugStoreInfo.Cursor = Cursors.Hand;
            btnQueryDrugStoreInfo.Font = CreateYaHeiFont(12F);
            btnQueryDrugStoreInfo.Location = new Point(997, 11);
            btnQueryDrugStoreInfo.MinimumSize = new Size(1, 1);
            btnQueryDrugStoreInfo.Name = "btnQueryDrugStoreInfo";
            btnQueryDrugStoreInfo.Size = new Size(146, 66);
            btnQueryDrugStoreInfo.TabIndex = 0;
            btnQueryDrugStoreInfo.Text = "2.查询药店信息";
            btnQueryDrugStoreInfo.TipsFont = CreateYaHeiFont(9F);
            btnQueryDrugStoreInfo.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnQueryDrugStoreInfo.Click += new EventHandler(btnQueryDrugStoreInfo_Click);

            // gbRxInfo
            gbRxInfo.Controls.Add(dgvRxDetail);
            gbRxInfo.Dock = DockStyle.Top;
            gbRxInfo.Font = CreateYaHeiFont(12F);
            gbRxInfo.Location = new Point(0, 0);
            gbRxInfo.Margin = new Padding(4, 5, 4, 5);
            gbRxInfo.MinimumSize = new Size(1, 1);
            gbRxInfo.Name = "gbRxInfo";
            gbRxInfo.Padding = new Padding(0, 32, 0, 0);
            gbRxInfo.Size = new Size(1434, 268);
            gbRxInfo.TabIndex = 11;
            gbRxInfo.Text = "处方信息";
            gbRxInfo.TextAlignment = ContentAlignment.MiddleCenter;
            gbRxInfo.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // dgvRxDetail
            ApplyGridStyle(dgvRxDetail);
            dgvRxDetail.Dock = DockStyle.Fill;
            dgvRxDetail.Location = new Point(0, 32);
            dgvRxDetail.Name = "dgvRxDetail";
            dgvRxDetail.Size = new Size(1434, 236);
            dgvRxDetail.TabIndex = 0;

            // gbStoreAndDrug
            gbStoreAndDrug.Controls.Add(uiTabControl1);
            gbStoreAndDrug.Dock = DockStyle.Fill;
            gbStoreAndDrug.Font = CreateYaHeiFont(12F);
            gbStoreAndDrug.Location = new Point(0, 268);
            gbStoreAndDrug.Margin = new Padding(4, 5, 4, 5);
            gbStoreAndDrug.MinimumSize = new Size(1, 1);
            gbStoreAndDrug.Name = "gbStoreAndDrug";
            gbStoreAndDrug.Padding = new Padding(0, 32, 0, 0);
            gbStoreAndDrug.Size = new Size(1434, 348);
            gbStoreAndDrug.TabIndex = 12;
            gbStoreAndDrug.Text = "药店&库存信息";
            gbStoreAndDrug.TextAlignment = ContentAlignment.MiddleCenter;
            gbStoreAndDrug.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // uiTabControl1
            uiTabControl1.Controls.Add(tabPage1);
            uiTabControl1.Controls.Add(tabPage2);
            uiTabControl1.Dock = DockStyle.Fill;
            uiTabControl1.DrawMode = TabDrawMode.OwnerDrawFixed;
            uiTabControl1.Font = CreateYaHeiFont(12F);
            uiTabControl1.ItemSize = new Size(150, 40);
            uiTabControl1.Location = new Point(0, 32);
            uiTabControl1.MainPage = "";
            uiTabControl1.Name = "uiTabControl1";
            uiTabControl1.SelectedIndex = 0;
            uiTabControl1.Size = new Size(1434, 316);
            uiTabControl1.SizeMode = TabSizeMode.Fixed;
            uiTabControl1.TabIndex = 0;
            uiTabControl1.TipsFont = CreateYaHeiFont(9F);
            uiTabControl1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // tabPage1
            tabPage1.Controls.Add(dgvStore);
            tabPage1.Location = new Point(0, 40);
            tabPage1.Name = "tabPage1";
            tabPage1.Size = new Size(1434, 276);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "药店信息";
            tabPage1.UseVisualStyleBackColor = true;

            // dgvStore
            ApplyGridStyle(dgvStore);
            dgvStore.Dock = DockStyle.Fill;
            dgvStore.Location = new Point(0, 0);
            dgvStore.Name = "dgvStore";
            dgvStore.Size = new Size(1434, 276);
            dgvStore.TabIndex = 1;

            // tabPage2
            tabPage2.Controls.Add(dgvInventory);
            tabPage2.Location = new Point(0, 40);
            tabPage2.Name = "tabPage2";
            tabPage2.Size = new Size(1434, 276);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "库存信息";
            tabPage2.UseVisualStyleBackColor = true;

            // dgvInventory
            ApplyGridStyle(dgvInventory);
            dgvInventory.Dock = DockStyle.Fill;
            dgvInventory.Location = new Point(0, 0);
            dgvInventory.Name = "dgvInventory";
            dgvInventory.Size = new Size(1434, 276);
            dgvInventory.TabIndex = 1;

            // btnQueryStoreDrug
            btnQueryStoreDrug.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            btnQueryStoreDrug.Cursor = Cursors.Hand;
            btnQueryStoreDrug.Font = CreateYaHeiFont(12F);
            btnQueryStoreDrug.Location = new Point(1149, 11);
            btnQueryStoreDrug.MinimumSize = new Size(1, 1);
            btnQueryStoreDrug.Name = "btnQueryStoreDrug";
            btnQueryStoreDrug.Size = new Size(146, 66);
            btnQueryStoreDrug.TabIndex = 40;
            btnQueryStoreDrug.Text = "3.查询药店药品库存";
            btnQueryStoreDrug.TipsFont = CreateYaHeiFont(9F);
            btnQueryStoreDrug.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnQueryStoreDrug.Click += new EventHandler(btnQueryStoreDrug_Click);

            // uiLabel10
            uiLabel10.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLabel10.Font = CreateYaHeiFont(12F);
            uiLabel10.Location = new Point(439, 9);
            uiLabel10.Name = "uiLabel10";
            uiLabel10.Size = new Size(64, 23);
            uiLabel10.TabIndex = 42;
            uiLabel10.Text = "页码：";
            uiLabel10.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel10.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // tbPageNum
            tbPageNum.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tbPageNum.Cursor = Cursors.IBeam;
            tbPageNum.DoubleValue = 1D;
            tbPageNum.Font = CreateYaHeiFont(12F);
            tbPageNum.IntValue = 1;
            tbPageNum.Location = new Point(510, 8);
            tbPageNum.Margin = new Padding(4, 5, 4, 5);
            tbPageNum.MinimumSize = new Size(1, 16);
            tbPageNum.Name = "tbPageNum";
            tbPageNum.ShowText = false;
            tbPageNum.Size = new Size(77, 29);
            tbPageNum.TabIndex = 41;
            tbPageNum.Text = "1";
            tbPageNum.TextAlignment = ContentAlignment.MiddleLeft;
            tbPageNum.Watermark = "请输入身份证号";
            tbPageNum.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // uiLabel11
            uiLabel11.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLabel11.Font = CreateYaHeiFont(12F);
            uiLabel11.Location = new Point(405, 44);
            uiLabel11.Name = "uiLabel11";
            uiLabel11.Size = new Size(98, 23);
            uiLabel11.TabIndex = 44;
            uiLabel11.Text = "分页大小：";
            uiLabel11.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel11.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // tbPageSize
            tbPageSize.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tbPageSize.Cursor = Cursors.IBeam;
            tbPageSize.DoubleValue = 20D;
            tbPageSize.Font = CreateYaHeiFont(12F);
            tbPageSize.IntValue = 20;
            tbPageSize.Location = new Point(510, 43);
            tbPageSize.Margin = new Padding(4, 5, 4, 5);
            tbPageSize.MinimumSize = new Size(1, 16);
            tbPageSize.Name = "tbPageSize";
            tbPageSize.ShowText = false;
            tbPageSize.Size = new Size(77, 29);
            tbPageSize.TabIndex = 43;
            tbPageSize.Text = "20";
            tbPageSize.TextAlignment = ContentAlignment.MiddleLeft;
            tbPageSize.Watermark = "请输入身份证号";
            tbPageSize.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // uiTabControl3
            uiTabControl3.Controls.Add(tpAuthResult);
            uiTabControl3.Controls.Add(tpTakeDrugResult);
            uiTabControl3.Dock = DockStyle.Fill;
            uiTabControl3.DrawMode = TabDrawMode.OwnerDrawFixed;
            uiTabControl3.Font = CreateYaHeiFont(12F);
            uiTabControl3.ItemSize = new Size(150, 40);
            uiTabControl3.Location = new Point(0, 32);
            uiTabControl3.MainPage = "";
            uiTabControl3.Name = "uiTabControl3";
            uiTabControl3.SelectedIndex = 0;
            uiTabControl3.Size = new Size(1434, 274);
            uiTabControl3.SizeMode = TabSizeMode.Fixed;
            uiTabControl3.TabIndex = 0;
            uiTabControl3.TipsFont = CreateYaHeiFont(9F);
            uiTabControl3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // tpAuthResult
            tpAuthResult.Controls.Add(dgv_PresAuditResults);
            tpAuthResult.Location = new Point(0, 40);
            tpAuthResult.Name = "tpAuthResult";
            tpAuthResult.Size = new Size(1434, 234);
            tpAuthResult.TabIndex = 0;
            tpAuthResult.Text = "审核结果";
            tpAuthResult.UseVisualStyleBackColor = true;

            // tpTakeDrugResult
            tpTakeDrugResult.Controls.Add(dgvTakeDrugResult);
            tpTakeDrugResult.Controls.Add(panel1);
            tpTakeDrugResult.Location = new Point(0, 40);
            tpTakeDrugResult.Name = "tpTakeDrugResult";
            tpTakeDrugResult.Size = new Size(1434, 234);
            tpTakeDrugResult.TabIndex = 1;
            tpTakeDrugResult.Text = "取药结果";
            tpTakeDrugResult.UseVisualStyleBackColor = true;

            // dgv_PresAuditResults
            ApplyGridStyle(dgv_PresAuditResults);
            dgv_PresAuditResults.Dock = DockStyle.Fill;
            dgv_PresAuditResults.Location = new Point(0, 0);
            dgv_PresAuditResults.Name = "dgv_PresAuditResults";
            dgv_PresAuditResults.Size = new Size(1434, 234);
            dgv_PresAuditResults.TabIndex = 13;

            // btnTakeDrug
            btnTakeDrug.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            btnTakeDrug.Cursor = Cursors.Hand;
            btnTakeDrug.Font = CreateYaHeiFont(12F);
            btnTakeDrug.Location = new Point(1094, 49);
            btnTakeDrug.MinimumSize = new Size(1, 1);
            btnTakeDrug.Name = "btnTakeDrug";
            btnTakeDrug.Size = new Size(226, 32);
            btnTakeDrug.TabIndex = 40;
            btnTakeDrug.Text = "选中上传记录查询取药结果";
            btnTakeDrug.TipsFont = CreateYaHeiFont(9F);
            btnTakeDrug.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnTakeDrug.Click += new EventHandler(btnTakeDrug_Click);

            // dgvTakeDrugResult
            ApplyGridStyle(dgvTakeDrugResult);
            dgvTakeDrugResult.Dock = DockStyle.Bottom;
            dgvTakeDrugResult.Location = new Point(0, 105);
            dgvTakeDrugResult.Name = "dgvTakeDrugResult";
            dgvTakeDrugResult.Size = new Size(1434, 129);
            dgvTakeDrugResult.TabIndex = 14;

            // panel1
            panel1.Controls.Add(uiLabel17);
            panel1.Controls.Add(tbRxUseStateName_3);
            panel1.Controls.Add(uiLabel16);
            panel1.Controls.Add(tbRxUseStateNO_3);
            panel1.Controls.Add(label111);
            panel1.Controls.Add(tbRxStateName_3);
            panel1.Controls.Add(uiLabel14);
            panel1.Controls.Add(tbRxStateCode);
            panel1.Controls.Add(uiLabel13);
            panel1.Controls.Add(tbSettlTime_3);
            panel1.Controls.Add(uiLabel12);
            panel1.Controls.Add(tbHiRxNO_3);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(1434, 100);
            panel1.TabIndex = 16;

            // uiLabel12
            uiLabel12.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLabel12.Font = CreateYaHeiFont(12F);
            uiLabel12.Location = new Point(16, 15);
            uiLabel12.Name = "uiLabel12";
            uiLabel12.Size = new Size(144, 23);
            uiLabel12.TabIndex = 41;
            uiLabel12.Text = "医保处方编号：";
            uiLabel12.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel12.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // tbHiRxNO_3
            tbHiRxNO_3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tbHiRxNO_3.Cursor = Cursors.IBeam;
            tbHiRxNO_3.Font = CreateYaHeiFont(12F);
            tbHiRxNO_3.Location = new Point(182, 13);
            tbHiRxNO_3.Margin = new Padding(4, 5, 4, 5);
            tbHiRxNO_3.MinimumSize = new Size(1, 16);
            tbHiRxNO_3.Name = "tbHiRxNO_3";
            tbHiRxNO_3.ShowText = false;
            tbHiRxNO_3.Size = new Size(261, 29);
            tbHiRxNO_3.TabIndex = 40;
            tbHiRxNO_3.TextAlignment = ContentAlignment.MiddleLeft;
            tbHiRxNO_3.Watermark = "请输入身份证号";
            tbHiRxNO_3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // uiLabel13
            uiLabel13.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLabel13.Font = CreateYaHeiFont(12F);
            uiLabel13.Location = new Point(16, 52);
            uiLabel13.Name = "uiLabel13";
            uiLabel13.Size = new Size(144, 23);
            uiLabel13.TabIndex = 43;
            uiLabel13.Text = "结算时间：";
            uiLabel13.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel13.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // tbSettlTime_3
            tbSettlTime_3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tbSettlTime_3.Cursor = Cursors.IBeam;
            tbSettlTime_3.Font = CreateYaHeiFont(12F);
            tbSettlTime_3.Location = new Point(182, 52);
            tbSettlTime_3.Margin = new Padding(4, 5, 4, 5);
            tbSettlTime_3.MinimumSize = new Size(1, 16);
            tbSettlTime_3.Name = "tbSettlTime_3";
            tbSettlTime_3.ShowText = false;
            tbSettlTime_3.Size = new Size(261, 29);
            tbSettlTime_3.TabIndex = 42;
            tbSettlTime_3.TextAlignment = ContentAlignment.MiddleLeft;
            tbSettlTime_3.Watermark = "请输入身份证号";
            tbSettlTime_3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // uiLabel14
            uiLabel14.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLabel14.Font = CreateYaHeiFont(12F);
            uiLabel14.Location = new Point(965, 15);
            uiLabel14.Margin = new Padding(3, 0, 1, 0);
            uiLabel14.Name = "uiLabel14";
            uiLabel14.Size = new Size(163, 23);
            uiLabel14.TabIndex = 45;
            uiLabel14.Text = "医保处方状态编码：";
            uiLabel14.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel14.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // tbRxStateCode
            tbRxStateCode.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tbRxStateCode.Cursor = Cursors.IBeam;
            tbRxStateCode.Font = CreateYaHeiFont(12F);
            tbRxStateCode.Location = new Point(1181, 9);
            tbRxStateCode.Margin = new Padding(4, 5, 4, 5);
            tbRxStateCode.MinimumSize = new Size(1, 16);
            tbRxStateCode.Name = "tbRxStateCode";
            tbRxStateCode.ShowText = false;
            tbRxStateCode.Size = new Size(183, 29);
            tbRxStateCode.TabIndex = 44;
            tbRxStateCode.TextAlignment = ContentAlignment.MiddleLeft;
            tbRxStateCode.Watermark = "请输入身份证号";
            tbRxStateCode.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // label111
            label111.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label111.Font = CreateYaHeiFont(12F);
            label111.Location = new Point(969, 59);
            label111.Name = "label111";
            label111.Size = new Size(159, 23);
            label111.TabIndex = 47;
            label111.Text = "医保处方状态名称：";
            label111.TextAlign = ContentAlignment.MiddleLeft;
            label111.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // tbRxStateName_3
            tbRxStateName_3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tbRxStateName_3.Cursor = Cursors.IBeam;
            tbRxStateName_3.Font = CreateYaHeiFont(12F);
            tbRxStateName_3.Location = new Point(1181, 59);
            tbRxStateName_3.Margin = new Padding(4, 5, 4, 5);
            tbRxStateName_3.MinimumSize = new Size(1, 16);
            tbRxStateName_3.Name = "tbRxStateName_3";
            tbRxStateName_3.ShowText = false;
            tbRxStateName_3.Size = new Size(183, 29);
            tbRxStateName_3.TabIndex = 46;
            tbRxStateName_3.TextAlignment = ContentAlignment.MiddleLeft;
            tbRxStateName_3.Watermark = "请输入身份证号";
            tbRxStateName_3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // uiLabel16
            uiLabel16.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLabel16.Font = CreateYaHeiFont(12F);
            uiLabel16.Location = new Point(514, 19);
            uiLabel16.Name = "uiLabel16";
            uiLabel16.Size = new Size(158, 23);
            uiLabel16.TabIndex = 49;
            uiLabel16.Text = "处方使用状态编号：";
            uiLabel16.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel16.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // tbRxUseStateNO_3
            tbRxUseStateNO_3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tbRxUseStateNO_3.Cursor = Cursors.IBeam;
            tbRxUseStateNO_3.Font = CreateYaHeiFont(12F);
            tbRxUseStateNO_3.Location = new Point(699, 15);
            tbRxUseStateNO_3.Margin = new Padding(4, 5, 4, 5);
            tbRxUseStateNO_3.MinimumSize = new Size(1, 16);
            tbRxUseStateNO_3.Name = "tbRxUseStateNO_3";
            tbRxUseStateNO_3.ShowText = false;
            tbRxUseStateNO_3.Size = new Size(251, 29);
            tbRxUseStateNO_3.TabIndex = 48;
            tbRxUseStateNO_3.TextAlignment = ContentAlignment.MiddleLeft;
            tbRxUseStateNO_3.Watermark = "请输入身份证号";
            tbRxUseStateNO_3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // uiLabel17
            uiLabel17.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiLabel17.Font = CreateYaHeiFont(12F);
            uiLabel17.Location = new Point(513, 59);
            uiLabel17.Name = "uiLabel17";
            uiLabel17.Size = new Size(157, 23);
            uiLabel17.TabIndex = 51;
            uiLabel17.Text = "处方使用状态名称：";
            uiLabel17.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel17.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // tbRxUseStateName_3
            tbRxUseStateName_3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tbRxUseStateName_3.Cursor = Cursors.IBeam;
            tbRxUseStateName_3.Font = CreateYaHeiFont(12F);
            tbRxUseStateName_3.Location = new Point(699, 59);
            tbRxUseStateName_3.Margin = new Padding(4, 5, 4, 5);
            tbRxUseStateName_3.MinimumSize = new Size(1, 16);
            tbRxUseStateName_3.Name = "tbRxUseStateName_3";
            tbRxUseStateName_3.ShowText = false;
            tbRxUseStateName_3.Size = new Size(251, 29);
            tbRxUseStateName_3.TabIndex = 50;
            tbRxUseStateName_3.TextAlignment = ContentAlignment.MiddleLeft;
            tbRxUseStateName_3.Watermark = "请输入身份证号";
            tbRxUseStateName_3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            // PrescriptionCirculation
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1434, 744);
            this.Controls.Add(tc_Main);
            this.Name = "PrescriptionCirculation";
            this.Text = "医保处方流转";
            this.Load += new EventHandler(PrescriptionCirculation_Load);
            this.Shown += new EventHandler(PrescriptionCirculation_Shown);
            tc_Main.ResumeLayout(false);
            tb_PresUpload.ResumeLayout(false);
            gb_HISInsuReg.ResumeLayout(false);
            ((ISupportInitialize)dgv_HISRegInfo).EndInit();
            gb_Prescription.ResumeLayout(false);
            ((ISupportInitialize)dgv_PrescriptionInfo).EndInit();
            uiPanel1.ResumeLayout(false);
            tb_CancelPres.ResumeLayout(false);
            uiPanel2.ResumeLayout(false);
            uiPanel2.PerformLayout();
            ((ISupportInitialize)dgv_Master).EndInit();
            tb_PresToExaInfo.ResumeLayout(false);
            uiGroupBox2.ResumeLayout(false);
            uiGroupBox1.ResumeLayout(false);
            ((ISupportInitialize)dgv_PresUploadInfo).EndInit();
            uiPanel3.ResumeLayout(false);
            tb_PresInfo.ResumeLayout(false);
            uiGroupBox4.ResumeLayout(false);
            uiTabControl2.ResumeLayout(false);
            tp_PresMain.ResumeLayout(false);
            ((ISupportInitialize)dgv_Main_tb).EndInit();
            tp_DetlList.ResumeLayout(false);
            ((ISupportInitialize)dgv_DetlList_tb).EndInit();
            tp_Otpinfo.ResumeLayout(false);
            ((ISupportInitialize)dgv_Otpinfo_tb).EndInit();
            tp_DiseList.ResumeLayout(false);
            ((ISupportInitialize)dgv_DiseList_tb).EndInit();
            uiGroupBox3.ResumeLayout(false);
            ((ISupportInitialize)dgv_PresPreChekInfo).EndInit();
            uiPanel4.ResumeLayout(false);
            tb_QueryDrug.ResumeLayout(false);
            uiPanel5.ResumeLayout(false);
            gbRxInfo.ResumeLayout(false);
            ((ISupportInitialize)dgvRxDetail).EndInit();
            gbStoreAndDrug.ResumeLayout(false);
            uiTabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            ((ISupportInitialize)dgvStore).EndInit();
            tabPage2.ResumeLayout(false);
            ((ISupportInitialize)dgvInventory).EndInit();
            uiTabControl3.ResumeLayout(false);
            tpAuthResult.ResumeLayout(false);
            tpTakeDrugResult.ResumeLayout(false);
            ((ISupportInitialize)dgv_PresAuditResults).EndInit();
            ((ISupportInitialize)dgvTakeDrugResult).EndInit();
            panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
