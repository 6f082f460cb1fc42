using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace DordaVik.Forms
{
    partial class BasicData
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            panel1 = new Panel();
            dgvDirectoy = new UIDataGridView();
            cmsUpdateAuxInfo = new UIContextMenuStrip();
            tsmiSingleUpdateAuxInfo = new ToolStripMenuItem();
            tsmiUpdateCellingPrice = new ToolStripMenuItem();
            pgDownload = new UIPagination();
            panel2 = new Panel();
            btSignIn = new UIButton();
            cmsMapping = new UIContextMenuStrip();
            tsmiMapping = new ToolStripMenuItem();
            tsmiCancleMapping = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            ToolStripMenuItem_Upload = new ToolStripMenuItem();
            ToolStripMenuItem_CancelUpload = new ToolStripMenuItem();
            tsmSingleUpdateInsuInfo = new ToolStripMenuItem();
            rbgDirecType = new UIRadioButtonGroup();
            btnExit = new UIButton();
            uiGroupBox3 = new UIGroupBox();
            TextCbd = new UITextBox();
            TexYYMC = new UITextBox();
            TexBYSJL = new UITextBox();
            TexDQYS = new UITextBox();
            TexDate = new UITextBox();
            btEditDir = new UIButton();
            btAddDir = new UIButton();
            uiGroupBox5 = new UIGroupBox();
            tbDicType = new UITextBox();
            tbDicDate = new UITextBox();
            uiGroupBox2 = new UIGroupBox();
            tbDircetoryName = new UITextBox();
            tbDirectoryCode = new UITextBox();
            uiGroupBox1 = new UIGroupBox();
            rbAutoDown = new UIRadioButton();
            rbSingleDown = new UIRadioButton();
            tbVer = new UITextBox();
            btnQuery = new UIButton();
            btnDownload = new UIButton();
            uiProcessBar1 = new UIProcessBar();
            tabPage2 = new TabPage();
            panel7 = new Panel();
            uiSplitContainer1 = new UISplitContainer();
            panel3 = new Panel();
            dgvHISDirectory = new UIDataGridView();
            panel5 = new Panel();
            btTripMenu = new UIButton();
            uiContextMenuStrip1 = new UIContextMenuStrip();
            tsmExportAllMappedData = new ToolStripMenuItem();
            tsmExportMappedDataByLeft = new ToolStripMenuItem();
            tsmUploadAllMappedData = new ToolStripMenuItem();
            tsmCancelAllUploadedData = new ToolStripMenuItem();
            tsmUpdateAllMapped = new ToolStripMenuItem();
            tsmUpdateCellPriceOfAllMapped = new ToolStripMenuItem();
            tsmUpdateLevelTypeOfAllMappedData = new ToolStripMenuItem();
            uiTextBox1 = new UITextBox();
            rbAll = new UIRadioButton();
            rbNoMaped = new UIRadioButton();
            rbMaped = new UIRadioButton();
            btnQueryHISDirectory = new UIButton();
            txtSpecFilter = new UITextBox();
            tbHISDirectoryFilter = new UITextBox();
            pgHISDirect = new UIPagination();
            LabExplain = new UILabel();
            panel4 = new Panel();
            dgvCenterDirectory = new UIDataGridView();
            panel6 = new Panel();
            tbManufacturer = new UITextBox();
            uiTextBox8 = new UITextBox();
            tbSpecifications = new UITextBox();
            uiTextBox6 = new UITextBox();
            tbDosageForm = new UITextBox();
            uiTextBox3 = new UITextBox();
            uiTextBox5 = new UITextBox();
            uiTextBox4 = new UITextBox();
            tbApprovalNO = new UITextBox();
            uiTextBox2 = new UITextBox();
            tbInsuCode = new UITextBox();
            btnQueryCenterDirectory = new UIButton();
            tbCenterDirectoryFilter = new UITextBox();
            pgCenterDirect = new UIPagination();
            uiButton1 = new UIButton();
            uiPanel3 = new UIPanel();
            rbgDirecType_C = new UIRadioButtonGroup();
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            rbOnlyName = new UIRadioButton();
            rbBoth = new UIRadioButton();
            rbOnlyApprNO = new UIRadioButton();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvDirectoy).BeginInit();
            cmsUpdateAuxInfo.SuspendLayout();
            panel2.SuspendLayout();
            cmsMapping.SuspendLayout();
            uiGroupBox3.SuspendLayout();
            uiGroupBox5.SuspendLayout();
            uiGroupBox2.SuspendLayout();
            uiGroupBox1.SuspendLayout();
            tabPage2.SuspendLayout();
            panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)uiSplitContainer1).BeginInit();
            uiSplitContainer1.Panel1.SuspendLayout();
            uiSplitContainer1.Panel2.SuspendLayout();
            uiSplitContainer1.SuspendLayout();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvHISDirectory).BeginInit();
            panel5.SuspendLayout();
            uiContextMenuStrip1.SuspendLayout();
            pgHISDirect.SuspendLayout();
            panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvCenterDirectory).BeginInit();
            panel6.SuspendLayout();
            tbManufacturer.SuspendLayout();
            tbSpecifications.SuspendLayout();
            tbDosageForm.SuspendLayout();
            uiTextBox3.SuspendLayout();
            tbApprovalNO.SuspendLayout();
            pgCenterDirect.SuspendLayout();
            uiPanel3.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Font = new Font("华文隶书", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            tabControl1.Location = new System.Drawing.Point(0, 0);
            tabControl1.Margin = new Padding(3, 2, 3, 2);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(1587, 494);
            tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(panel1);
            tabPage1.Location = new System.Drawing.Point(4, 31);
            tabPage1.Margin = new Padding(3, 2, 3, 2);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3, 2, 3, 2);
            tabPage1.Size = new System.Drawing.Size(1420, 596);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "数据下载";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            panel1.Controls.Add(dgvDirectoy);
            panel1.Controls.Add(pgDownload);
            panel1.Controls.Add(panel2);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(3, 2);
            panel1.Margin = new Padding(3, 2, 3, 2);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1414, 592);
            panel1.TabIndex = 0;
            // 
            // dgvDirectoy
            // 
            dgvDirectoy.AllowUserToAddRows = false;
            dgvDirectoy.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(235, 243, 255);
            dgvDirectoy.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgvDirectoy.BackgroundColor = Color.White;
            dgvDirectoy.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle2.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dataGridViewCellStyle2.ForeColor = Color.White;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            dgvDirectoy.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvDirectoy.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvDirectoy.ContextMenuStrip = cmsUpdateAuxInfo;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            dgvDirectoy.DefaultCellStyle = dataGridViewCellStyle3;
            dgvDirectoy.Dock = DockStyle.Fill;
            dgvDirectoy.EnableHeadersVisualStyles = false;
            dgvDirectoy.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dgvDirectoy.GridColor = Color.FromArgb(80, 160, 255);
            dgvDirectoy.Location = new System.Drawing.Point(0, 0);
            dgvDirectoy.Margin = new Padding(3, 2, 3, 2);
            dgvDirectoy.Name = "dgvDirectoy";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = Color.FromArgb(235, 243, 255);
            dataGridViewCellStyle4.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dataGridViewCellStyle4.ForeColor = Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle4.SelectionBackColor = Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle4.SelectionForeColor = Color.White;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            dgvDirectoy.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            dgvDirectoy.RowHeadersWidth = 51;
            dataGridViewCellStyle5.BackColor = Color.White;
            dataGridViewCellStyle5.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dgvDirectoy.RowsDefaultCellStyle = dataGridViewCellStyle5;
            dgvDirectoy.RowTemplate.Height = 23;
            dgvDirectoy.SelectedIndex = -1;
            dgvDirectoy.Size = new System.Drawing.Size(1414, 312);
            dgvDirectoy.StripeOddColor = Color.FromArgb(235, 243, 255);
            dgvDirectoy.TabIndex = 3;
            dgvDirectoy.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            dgvDirectoy.RowPostPaint += dgvDirectoy_RowPostPaint;
            // 
            // cmsUpdateAuxInfo
            // 
            cmsUpdateAuxInfo.BackColor = Color.FromArgb(243, 249, 255);
            cmsUpdateAuxInfo.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            cmsUpdateAuxInfo.ImageScalingSize = new Size(20, 20);
            cmsUpdateAuxInfo.Items.AddRange(new ToolStripItem[] { tsmiSingleUpdateAuxInfo, tsmiUpdateCellingPrice });
            cmsUpdateAuxInfo.Name = "cmsUpdateAuxInfo";
            cmsUpdateAuxInfo.Size = new Size(209, 56);
            cmsUpdateAuxInfo.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // tsmiSingleUpdateAuxInfo
            // 
            tsmiSingleUpdateAuxInfo.Name = "tsmiSingleUpdateAuxInfo";
            tsmiSingleUpdateAuxInfo.Size = new Size(208, 26);
            tsmiSingleUpdateAuxInfo.Text = "更新目录附属信息";
            tsmiSingleUpdateAuxInfo.Click += tsmiSingleUpdateAuxInfo_Click;
            // 
            // tsmiUpdateCellingPrice
            // 
            tsmiUpdateCellingPrice.Name = "tsmiUpdateCellingPrice";
            tsmiUpdateCellingPrice.Size = new Size(208, 26);
            tsmiUpdateCellingPrice.Text = "更新最高限价信息";
            tsmiUpdateCellingPrice.Click += tsmiUpdateCellingPrice_Click;
            // 
            // pgDownload
            // 
            pgDownload.Dock = DockStyle.Bottom;
            pgDownload.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            pgDownload.Location = new System.Drawing.Point(0, 312);
            pgDownload.Margin = new Padding(4, 6, 4, 6);
            pgDownload.MinimumSize = new Size(2, 2);
            pgDownload.Name = "pgDownload";
            pgDownload.PagerCount = 13;
            pgDownload.RectSides = ToolStripStatusLabelBorderSides.None;
            pgDownload.ShowJumpButton = false;
            pgDownload.ShowText = false;
            pgDownload.Size = new System.Drawing.Size(1414, 30);
            pgDownload.TabIndex = 2;
            pgDownload.Text = "uiPagination1";
            pgDownload.TextAlignment = ContentAlignment.MiddleCenter;
            pgDownload.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // panel2
            // 
            panel2.Controls.Add(btSignIn);
            panel2.Controls.Add(rbgDirecType);
            panel2.Controls.Add(btnExit);
            panel2.Controls.Add(uiGroupBox3);
            panel2.Controls.Add(btEditDir);
            panel2.Controls.Add(btAddDir);
            panel2.Controls.Add(uiGroupBox5);
            panel2.Controls.Add(uiGroupBox2);
            panel2.Controls.Add(uiGroupBox1);
            panel2.Controls.Add(btnQuery);
            panel2.Controls.Add(btnDownload);
            panel2.Controls.Add(uiProcessBar1);
            panel2.Dock = DockStyle.Bottom;
            panel2.Font = new Font("华文隶书", 9.749999F, FontStyle.Regular, GraphicsUnit.Point, 134);
            panel2.Location = new System.Drawing.Point(0, 342);
            panel2.Margin = new Padding(3, 2, 3, 2);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(1414, 250);
            panel2.TabIndex = 1;
            // 
            // btSignIn
            // 
            btSignIn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btSignIn.ContextMenuStrip = cmsMapping;
            btSignIn.Cursor = Cursors.Hand;
            btSignIn.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btSignIn.Location = new System.Drawing.Point(1256, 28);
            btSignIn.Margin = new Padding(3, 2, 3, 2);
            btSignIn.MinimumSize = new Size(2, 2);
            btSignIn.Name = "btSignIn";
            btSignIn.Size = new System.Drawing.Size(141, 32);
            btSignIn.TabIndex = 25;
            btSignIn.Text = "签到";
            btSignIn.TipsFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btSignIn.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btSignIn.Click += btSignIn_Click;
            // 
            // cmsMapping
            // 
            cmsMapping.BackColor = Color.FromArgb(243, 249, 255);
            cmsMapping.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            cmsMapping.ImageScalingSize = new Size(24, 24);
            cmsMapping.Items.AddRange(new ToolStripItem[] { tsmiMapping, tsmiCancleMapping, toolStripSeparator1, ToolStripMenuItem_Upload, ToolStripMenuItem_CancelUpload, tsmSingleUpdateInsuInfo });
            cmsMapping.Name = "uiContextMenuStrip1";
            cmsMapping.Size = new Size(459, 140);
            cmsMapping.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // tsmiMapping
            // 
            tsmiMapping.Name = "tsmiMapping";
            tsmiMapping.Size = new Size(458, 26);
            tsmiMapping.Text = "对照";
            tsmiMapping.Click += tsmiMapping_Click;
            // 
            // tsmiCancleMapping
            // 
            tsmiCancleMapping.Name = "tsmiCancleMapping";
            tsmiCancleMapping.Size = new Size(458, 26);
            tsmiCancleMapping.Text = "取消对照";
            tsmiCancleMapping.Click += toolStripMenuItem2_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(455, 6);
            // 
            // ToolStripMenuItem_Upload
            // 
            ToolStripMenuItem_Upload.Name = "ToolStripMenuItem_Upload";
            ToolStripMenuItem_Upload.Size = new Size(458, 26);
            ToolStripMenuItem_Upload.Text = "单条目录对照关系上传";
            ToolStripMenuItem_Upload.Click += ToolStripMenuItem_Upload_Click;
            // 
            // ToolStripMenuItem_CancelUpload
            // 
            ToolStripMenuItem_CancelUpload.Name = "ToolStripMenuItem_CancelUpload";
            ToolStripMenuItem_CancelUpload.Size = new Size(458, 26);
            ToolStripMenuItem_CancelUpload.Text = "单条目录对照关系上传撤销";
            ToolStripMenuItem_CancelUpload.Click += ToolStripMenuItem_CancelUpload_Click;
            // 
            // tsmSingleUpdateInsuInfo
            // 
            tsmSingleUpdateInsuInfo.Name = "tsmSingleUpdateInsuInfo";
            tsmSingleUpdateInsuInfo.Size = new Size(458, 26);
            tsmSingleUpdateInsuInfo.Text = "单条更新对照数据目录信息(包括限价，类别，等级等)";
            tsmSingleUpdateInsuInfo.Click += tsmSingleUpdateInsuInfo_Click;
            // 
            // rbgDirecType
            // 
            rbgDirecType.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            rbgDirecType.AutoSize = true;
            rbgDirecType.ColumnCount = 3;
            rbgDirecType.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            rbgDirecType.Items.AddRange(new object[] { "药品", "诊疗", "材料", "疾病诊断", "手术", "门诊慢特病种", "按病种付费", "日间手术", "字典表", "中药饮片", "医疗机构制剂", "肿瘤形态学", "中医疾病下载", "中医证候下载", "民族药品", "目录信息查询", "医疗与医保目录匹配", "医药机构目录匹配", "医保目录限价", "医保目录自付比例", "医药机构信息" });
            rbgDirecType.ItemSize = new Size(150, 30);
            rbgDirecType.Location = new System.Drawing.Point(7, -8);
            rbgDirecType.Margin = new Padding(4, 6, 4, 6);
            rbgDirecType.MinimumSize = new Size(2, 2);
            rbgDirecType.Name = "rbgDirecType";
            rbgDirecType.Padding = new Padding(0, 32, 0, 0);
            rbgDirecType.Size = new System.Drawing.Size(480, 242);
            rbgDirecType.TabIndex = 24;
            rbgDirecType.Text = "请选择下载类型";
            rbgDirecType.TextAlignment = ContentAlignment.MiddleCenter;
            rbgDirecType.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            rbgDirecType.ValueChanged += rbgDirecType_ValueChanged;
            // 
            // btnExit
            // 
            btnExit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnExit.ContextMenuStrip = cmsMapping;
            btnExit.Cursor = Cursors.Hand;
            btnExit.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnExit.Location = new System.Drawing.Point(1256, 202);
            btnExit.Margin = new Padding(3, 2, 3, 2);
            btnExit.MinimumSize = new Size(2, 2);
            btnExit.Name = "btnExit";
            btnExit.Size = new System.Drawing.Size(142, 32);
            btnExit.TabIndex = 23;
            btnExit.Text = "退出";
            btnExit.TipsFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnExit.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnExit.Click += btnExit_Click;
            // 
            // uiGroupBox3
            // 
            uiGroupBox3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiGroupBox3.AutoSize = true;
            uiGroupBox3.Controls.Add(TextCbd);
            uiGroupBox3.Controls.Add(TexYYMC);
            uiGroupBox3.Controls.Add(TexBYSJL);
            uiGroupBox3.Controls.Add(TexDQYS);
            uiGroupBox3.Controls.Add(TexDate);
            uiGroupBox3.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiGroupBox3.Location = new System.Drawing.Point(1042, 18);
            uiGroupBox3.Margin = new Padding(4, 6, 4, 6);
            uiGroupBox3.MinimumSize = new Size(2, 2);
            uiGroupBox3.Name = "uiGroupBox3";
            uiGroupBox3.Padding = new Padding(0, 32, 0, 0);
            uiGroupBox3.Size = new System.Drawing.Size(176, 216);
            uiGroupBox3.TabIndex = 22;
            uiGroupBox3.Text = "查询条件";
            uiGroupBox3.TextAlignment = ContentAlignment.MiddleCenter;
            uiGroupBox3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // TextCbd
            // 
            TextCbd.AutoSize = true;
            TextCbd.Cursor = Cursors.IBeam;
            TextCbd.Font = new Font("微软雅黑", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
            TextCbd.Location = new System.Drawing.Point(10, 182);
            TextCbd.Margin = new Padding(4, 5, 4, 5);
            TextCbd.MinimumSize = new Size(1, 16);
            TextCbd.Name = "TextCbd";
            TextCbd.ShowText = false;
            TextCbd.Size = new System.Drawing.Size(158, 27);
            TextCbd.TabIndex = 8;
            TextCbd.TextAlignment = ContentAlignment.MiddleLeft;
            TextCbd.Watermark = "参保机构医保区划";
            TextCbd.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // TexYYMC
            // 
            TexYYMC.AutoSize = true;
            TexYYMC.Cursor = Cursors.IBeam;
            TexYYMC.Font = new Font("微软雅黑", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
            TexYYMC.Location = new System.Drawing.Point(9, 150);
            TexYYMC.Margin = new Padding(4, 5, 4, 5);
            TexYYMC.MinimumSize = new Size(1, 16);
            TexYYMC.Name = "TexYYMC";
            TexYYMC.ShowText = false;
            TexYYMC.Size = new System.Drawing.Size(158, 27);
            TexYYMC.TabIndex = 7;
            TexYYMC.TextAlignment = ContentAlignment.MiddleLeft;
            TexYYMC.Watermark = "输入医院名称模糊查找";
            TexYYMC.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // TexBYSJL
            // 
            TexBYSJL.AutoSize = true;
            TexBYSJL.Cursor = Cursors.IBeam;
            TexBYSJL.DoubleValue = 50D;
            TexBYSJL.Font = new Font("微软雅黑", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
            TexBYSJL.IntValue = 50;
            TexBYSJL.Location = new System.Drawing.Point(9, 111);
            TexBYSJL.Margin = new Padding(4, 5, 4, 5);
            TexBYSJL.MinimumSize = new Size(1, 16);
            TexBYSJL.Name = "TexBYSJL";
            TexBYSJL.ShowText = false;
            TexBYSJL.Size = new System.Drawing.Size(158, 27);
            TexBYSJL.TabIndex = 6;
            TexBYSJL.Text = "50";
            TexBYSJL.TextAlignment = ContentAlignment.MiddleLeft;
            TexBYSJL.Watermark = "本页数据量";
            TexBYSJL.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // TexDQYS
            // 
            TexDQYS.AutoSize = true;
            TexDQYS.Cursor = Cursors.IBeam;
            TexDQYS.DoubleValue = 1D;
            TexDQYS.Font = new Font("微软雅黑", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
            TexDQYS.IntValue = 1;
            TexDQYS.Location = new System.Drawing.Point(9, 72);
            TexDQYS.Margin = new Padding(4, 5, 4, 5);
            TexDQYS.MinimumSize = new Size(1, 16);
            TexDQYS.Name = "TexDQYS";
            TexDQYS.ShowText = false;
            TexDQYS.Size = new System.Drawing.Size(158, 27);
            TexDQYS.TabIndex = 5;
            TexDQYS.Text = "1";
            TexDQYS.TextAlignment = ContentAlignment.MiddleLeft;
            TexDQYS.Watermark = "当前页数";
            TexDQYS.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // TexDate
            // 
            TexDate.AutoSize = true;
            TexDate.Cursor = Cursors.IBeam;
            TexDate.Font = new Font("微软雅黑", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
            TexDate.Location = new System.Drawing.Point(9, 33);
            TexDate.Margin = new Padding(4, 5, 4, 5);
            TexDate.MinimumSize = new Size(1, 16);
            TexDate.Name = "TexDate";
            TexDate.ShowText = false;
            TexDate.Size = new System.Drawing.Size(158, 27);
            TexDate.TabIndex = 4;
            TexDate.Text = "2021-01-01";
            TexDate.TextAlignment = ContentAlignment.MiddleLeft;
            TexDate.Watermark = "输入日期 2021-01-01";
            TexDate.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // btEditDir
            // 
            btEditDir.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btEditDir.ContextMenuStrip = cmsMapping;
            btEditDir.Cursor = Cursors.Hand;
            btEditDir.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btEditDir.Location = new System.Drawing.Point(1330, 131);
            btEditDir.Margin = new Padding(3, 2, 3, 2);
            btEditDir.MinimumSize = new Size(2, 2);
            btEditDir.Name = "btEditDir";
            btEditDir.Size = new System.Drawing.Size(67, 32);
            btEditDir.TabIndex = 19;
            btEditDir.Text = "修改";
            btEditDir.TipsFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btEditDir.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btEditDir.Click += btEditDir_Click;
            // 
            // btAddDir
            // 
            btAddDir.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btAddDir.ContextMenuStrip = cmsMapping;
            btAddDir.Cursor = Cursors.Hand;
            btAddDir.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btAddDir.Location = new System.Drawing.Point(1330, 87);
            btAddDir.Margin = new Padding(3, 2, 3, 2);
            btAddDir.MinimumSize = new Size(2, 2);
            btAddDir.Name = "btAddDir";
            btAddDir.Size = new System.Drawing.Size(67, 32);
            btAddDir.TabIndex = 18;
            btAddDir.Text = "新增";
            btAddDir.TipsFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btAddDir.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btAddDir.Click += btAddDir_Click;
            // 
            // uiGroupBox5
            // 
            uiGroupBox5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiGroupBox5.AutoSize = true;
            uiGroupBox5.Controls.Add(tbDicType);
            uiGroupBox5.Controls.Add(tbDicDate);
            uiGroupBox5.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiGroupBox5.Location = new System.Drawing.Point(688, -94);
            uiGroupBox5.Margin = new Padding(4, 6, 4, 6);
            uiGroupBox5.MinimumSize = new Size(2, 2);
            uiGroupBox5.Name = "uiGroupBox5";
            uiGroupBox5.Padding = new Padding(0, 32, 0, 0);
            uiGroupBox5.Size = new System.Drawing.Size(170, 290);
            uiGroupBox5.TabIndex = 17;
            uiGroupBox5.Text = "字典下载";
            uiGroupBox5.TextAlignment = ContentAlignment.MiddleCenter;
            uiGroupBox5.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // tbDicType
            // 
            tbDicType.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tbDicType.AutoSize = true;
            tbDicType.Cursor = Cursors.IBeam;
            tbDicType.Font = new Font("微软雅黑", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
            tbDicType.Location = new System.Drawing.Point(12, 181);
            tbDicType.Margin = new Padding(4, 5, 4, 5);
            tbDicType.MinimumSize = new Size(1, 16);
            tbDicType.Name = "tbDicType";
            tbDicType.ShowText = false;
            tbDicType.Size = new System.Drawing.Size(153, 27);
            tbDicType.TabIndex = 5;
            tbDicType.Text = "med_type";
            tbDicType.TextAlignment = ContentAlignment.MiddleLeft;
            tbDicType.Watermark = "med_type";
            tbDicType.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // tbDicDate
            // 
            tbDicDate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tbDicDate.AutoSize = true;
            tbDicDate.Cursor = Cursors.IBeam;
            tbDicDate.Font = new Font("微软雅黑", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
            tbDicDate.Location = new System.Drawing.Point(13, 144);
            tbDicDate.Margin = new Padding(4, 5, 4, 5);
            tbDicDate.MinimumSize = new Size(1, 16);
            tbDicDate.Name = "tbDicDate";
            tbDicDate.ShowText = false;
            tbDicDate.Size = new System.Drawing.Size(153, 27);
            tbDicDate.TabIndex = 4;
            tbDicDate.Text = "2021-01-01";
            tbDicDate.TextAlignment = ContentAlignment.MiddleLeft;
            tbDicDate.Watermark = "2021-01-01";
            tbDicDate.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiGroupBox2
            // 
            uiGroupBox2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiGroupBox2.AutoSize = true;
            uiGroupBox2.Controls.Add(tbDircetoryName);
            uiGroupBox2.Controls.Add(tbDirectoryCode);
            uiGroupBox2.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiGroupBox2.Location = new System.Drawing.Point(862, -94);
            uiGroupBox2.Margin = new Padding(4, 6, 4, 6);
            uiGroupBox2.MinimumSize = new Size(2, 2);
            uiGroupBox2.Name = "uiGroupBox2";
            uiGroupBox2.Padding = new Padding(0, 32, 0, 0);
            uiGroupBox2.Size = new System.Drawing.Size(175, 290);
            uiGroupBox2.TabIndex = 15;
            uiGroupBox2.Text = "查询";
            uiGroupBox2.TextAlignment = ContentAlignment.MiddleCenter;
            uiGroupBox2.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // tbDircetoryName
            // 
            tbDircetoryName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tbDircetoryName.AutoSize = true;
            tbDircetoryName.Cursor = Cursors.IBeam;
            tbDircetoryName.Font = new Font("微软雅黑", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
            tbDircetoryName.Location = new System.Drawing.Point(11, 183);
            tbDircetoryName.Margin = new Padding(4, 5, 4, 5);
            tbDircetoryName.MinimumSize = new Size(1, 16);
            tbDircetoryName.Name = "tbDircetoryName";
            tbDircetoryName.ShowText = false;
            tbDircetoryName.Size = new System.Drawing.Size(156, 27);
            tbDircetoryName.TabIndex = 2;
            tbDircetoryName.TextAlignment = ContentAlignment.MiddleLeft;
            tbDircetoryName.Watermark = "名称";
            tbDircetoryName.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // tbDirectoryCode
            // 
            tbDirectoryCode.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tbDirectoryCode.AutoSize = true;
            tbDirectoryCode.Cursor = Cursors.IBeam;
            tbDirectoryCode.Font = new Font("微软雅黑", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
            tbDirectoryCode.Location = new System.Drawing.Point(11, 144);
            tbDirectoryCode.Margin = new Padding(4, 5, 4, 5);
            tbDirectoryCode.MinimumSize = new Size(1, 16);
            tbDirectoryCode.Name = "tbDirectoryCode";
            tbDirectoryCode.ShowText = false;
            tbDirectoryCode.Size = new System.Drawing.Size(156, 27);
            tbDirectoryCode.TabIndex = 1;
            tbDirectoryCode.TextAlignment = ContentAlignment.MiddleLeft;
            tbDirectoryCode.Watermark = "编码";
            tbDirectoryCode.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiGroupBox1
            // 
            uiGroupBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiGroupBox1.AutoSize = true;
            uiGroupBox1.Controls.Add(rbAutoDown);
            uiGroupBox1.Controls.Add(rbSingleDown);
            uiGroupBox1.Controls.Add(tbVer);
            uiGroupBox1.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiGroupBox1.Location = new System.Drawing.Point(492, -98);
            uiGroupBox1.Margin = new Padding(4, 6, 4, 6);
            uiGroupBox1.MinimumSize = new Size(2, 2);
            uiGroupBox1.Name = "uiGroupBox1";
            uiGroupBox1.Padding = new Padding(0, 32, 0, 0);
            uiGroupBox1.Size = new System.Drawing.Size(194, 294);
            uiGroupBox1.TabIndex = 14;
            uiGroupBox1.Text = "目录下载";
            uiGroupBox1.TextAlignment = ContentAlignment.MiddleCenter;
            uiGroupBox1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // rbAutoDown
            // 
            rbAutoDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            rbAutoDown.Cursor = Cursors.Hand;
            rbAutoDown.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            rbAutoDown.Location = new System.Drawing.Point(15, 224);
            rbAutoDown.MinimumSize = new Size(1, 1);
            rbAutoDown.Name = "rbAutoDown";
            rbAutoDown.Padding = new Padding(22, 0, 0, 0);
            rbAutoDown.Size = new System.Drawing.Size(175, 25);
            rbAutoDown.TabIndex = 2;
            rbAutoDown.Text = "自动检索最大版本号";
            rbAutoDown.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // rbSingleDown
            // 
            rbSingleDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            rbSingleDown.Cursor = Cursors.Hand;
            rbSingleDown.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            rbSingleDown.Location = new System.Drawing.Point(15, 191);
            rbSingleDown.MinimumSize = new Size(1, 1);
            rbSingleDown.Name = "rbSingleDown";
            rbSingleDown.Padding = new Padding(22, 0, 0, 0);
            rbSingleDown.Size = new System.Drawing.Size(141, 25);
            rbSingleDown.TabIndex = 1;
            rbSingleDown.Text = "手工输入版本号";
            rbSingleDown.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            rbSingleDown.CheckedChanged += uiRadioButton1_CheckedChanged;
            // 
            // tbVer
            // 
            tbVer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tbVer.AutoSize = true;
            tbVer.Cursor = Cursors.IBeam;
            tbVer.Font = new Font("微软雅黑", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
            tbVer.Location = new System.Drawing.Point(15, 145);
            tbVer.Margin = new Padding(4, 5, 4, 5);
            tbVer.MinimumSize = new Size(1, 16);
            tbVer.Name = "tbVer";
            tbVer.ShowText = false;
            tbVer.Size = new System.Drawing.Size(147, 27);
            tbVer.TabIndex = 0;
            tbVer.TextAlignment = ContentAlignment.MiddleLeft;
            tbVer.Watermark = "版本号";
            tbVer.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // btnQuery
            // 
            btnQuery.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnQuery.ContextMenuStrip = cmsMapping;
            btnQuery.Cursor = Cursors.Hand;
            btnQuery.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnQuery.Location = new System.Drawing.Point(1256, 87);
            btnQuery.Margin = new Padding(3, 2, 3, 2);
            btnQuery.MinimumSize = new Size(2, 2);
            btnQuery.Name = "btnQuery";
            btnQuery.Size = new System.Drawing.Size(67, 32);
            btnQuery.TabIndex = 13;
            btnQuery.Text = "查询";
            btnQuery.TipsFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnQuery.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnQuery.Click += btnQuery_Click;
            // 
            // btnDownload
            // 
            btnDownload.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnDownload.ContextMenuStrip = cmsMapping;
            btnDownload.Cursor = Cursors.Hand;
            btnDownload.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnDownload.Location = new System.Drawing.Point(1256, 131);
            btnDownload.Margin = new Padding(3, 2, 3, 2);
            btnDownload.MinimumSize = new Size(2, 2);
            btnDownload.Name = "btnDownload";
            btnDownload.Size = new System.Drawing.Size(67, 32);
            btnDownload.TabIndex = 12;
            btnDownload.Text = "下载";
            btnDownload.TipsFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnDownload.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnDownload.Click += btnDownload_Click;
            // 
            // uiProcessBar1
            // 
            uiProcessBar1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            uiProcessBar1.FillColor = Color.FromArgb(235, 243, 255);
            uiProcessBar1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiProcessBar1.Location = new System.Drawing.Point(492, 204);
            uiProcessBar1.Margin = new Padding(3, 2, 3, 2);
            uiProcessBar1.MinimumSize = new Size(70, 2);
            uiProcessBar1.Name = "uiProcessBar1";
            uiProcessBar1.Size = new System.Drawing.Size(546, 30);
            uiProcessBar1.TabIndex = 11;
            uiProcessBar1.Text = "uiProcessBar1";
            uiProcessBar1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(panel7);
            tabPage2.Controls.Add(uiPanel3);
            tabPage2.Location = new System.Drawing.Point(4, 31);
            tabPage2.Margin = new Padding(3, 2, 3, 2);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(3, 2, 3, 2);
            tabPage2.Size = new System.Drawing.Size(1579, 459);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "数据对照";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // panel7
            // 
            panel7.Controls.Add(uiSplitContainer1);
            panel7.Dock = DockStyle.Fill;
            panel7.Location = new System.Drawing.Point(181, 2);
            panel7.Margin = new Padding(3, 2, 3, 2);
            panel7.Name = "panel7";
            panel7.Size = new System.Drawing.Size(1395, 455);
            panel7.TabIndex = 3;
            // 
            // uiSplitContainer1
            // 
            uiSplitContainer1.Cursor = Cursors.Default;
            uiSplitContainer1.Dock = DockStyle.Fill;
            uiSplitContainer1.Location = new System.Drawing.Point(0, 0);
            uiSplitContainer1.Margin = new Padding(3, 2, 3, 2);
            uiSplitContainer1.MinimumSize = new Size(20, 20);
            uiSplitContainer1.Name = "uiSplitContainer1";
            uiSplitContainer1.Orientation = Orientation.Horizontal;
            // 
            // uiSplitContainer1.Panel1
            // 
            uiSplitContainer1.Panel1.Controls.Add(panel3);
            uiSplitContainer1.Panel1MinSize = 0;
            // 
            // uiSplitContainer1.Panel2
            // 
            uiSplitContainer1.Panel2.Controls.Add(panel4);
            uiSplitContainer1.Size = new System.Drawing.Size(1395, 455);
            uiSplitContainer1.SplitterDistance = 228;
            uiSplitContainer1.SplitterWidth = 11;
            uiSplitContainer1.TabIndex = 3;
            uiSplitContainer1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // panel3
            // 
            panel3.Controls.Add(dgvHISDirectory);
            panel3.Controls.Add(panel5);
            panel3.Controls.Add(pgHISDirect);
            panel3.Dock = DockStyle.Fill;
            panel3.Location = new System.Drawing.Point(0, 0);
            panel3.Margin = new Padding(3, 2, 3, 2);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(1395, 228);
            panel3.TabIndex = 2;
            // 
            // dgvHISDirectory
            // 
            dgvHISDirectory.AllowUserToAddRows = false;
            dgvHISDirectory.AllowUserToDeleteRows = false;
            dataGridViewCellStyle6.BackColor = Color.FromArgb(235, 243, 255);
            dgvHISDirectory.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
            dgvHISDirectory.BackgroundColor = Color.White;
            dgvHISDirectory.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle7.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dataGridViewCellStyle7.ForeColor = Color.White;
            dataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.True;
            dgvHISDirectory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            dgvHISDirectory.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvHISDirectory.ContextMenuStrip = cmsMapping;
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = SystemColors.Window;
            dataGridViewCellStyle8.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dataGridViewCellStyle8.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.False;
            dgvHISDirectory.DefaultCellStyle = dataGridViewCellStyle8;
            dgvHISDirectory.Dock = DockStyle.Fill;
            dgvHISDirectory.EnableHeadersVisualStyles = false;
            dgvHISDirectory.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dgvHISDirectory.GridColor = Color.FromArgb(80, 160, 255);
            dgvHISDirectory.Location = new System.Drawing.Point(0, 46);
            dgvHISDirectory.Margin = new Padding(3, 2, 3, 2);
            dgvHISDirectory.Name = "dgvHISDirectory";
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = Color.FromArgb(235, 243, 255);
            dataGridViewCellStyle9.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dataGridViewCellStyle9.ForeColor = Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle9.SelectionBackColor = Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle9.SelectionForeColor = Color.White;
            dataGridViewCellStyle9.WrapMode = DataGridViewTriState.True;
            dgvHISDirectory.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            dgvHISDirectory.RowHeadersWidth = 51;
            dgvHISDirectory.RowHeight = 25;
            dataGridViewCellStyle10.BackColor = Color.White;
            dataGridViewCellStyle10.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dgvHISDirectory.RowsDefaultCellStyle = dataGridViewCellStyle10;
            dgvHISDirectory.RowTemplate.Height = 25;
            dgvHISDirectory.SelectedIndex = -1;
            dgvHISDirectory.Size = new System.Drawing.Size(1395, 148);
            dgvHISDirectory.StripeOddColor = Color.FromArgb(235, 243, 255);
            dgvHISDirectory.TabIndex = 4;
            dgvHISDirectory.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            dgvHISDirectory.RowStateChanged += dgvHISDirectory_RowStateChanged;
            dgvHISDirectory.DoubleClick += dgvHISDirectory_DoubleClick;
            // 
            // panel5
            // 
            panel5.Controls.Add(btTripMenu);
            panel5.Controls.Add(uiTextBox1);
            panel5.Controls.Add(rbAll);
            panel5.Controls.Add(rbNoMaped);
            panel5.Controls.Add(rbMaped);
            panel5.Controls.Add(btnQueryHISDirectory);
            panel5.Controls.Add(txtSpecFilter);
            panel5.Controls.Add(tbHISDirectoryFilter);
            panel5.Dock = DockStyle.Top;
            panel5.Location = new System.Drawing.Point(0, 0);
            panel5.Margin = new Padding(3, 2, 3, 2);
            panel5.Name = "panel5";
            panel5.Size = new System.Drawing.Size(1395, 46);
            panel5.TabIndex = 1;
            // 
            // btTripMenu
            // 
            btTripMenu.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btTripMenu.ContextMenuStrip = uiContextMenuStrip1;
            btTripMenu.Cursor = Cursors.Hand;
            btTripMenu.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btTripMenu.Location = new System.Drawing.Point(1122, 8);
            btTripMenu.Margin = new Padding(3, 2, 3, 2);
            btTripMenu.MinimumSize = new Size(2, 2);
            btTripMenu.Name = "btTripMenu";
            btTripMenu.Size = new System.Drawing.Size(259, 28);
            btTripMenu.TabIndex = 14;
            btTripMenu.Text = "集成菜单";
            btTripMenu.TipsFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btTripMenu.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btTripMenu.Click += btTripMenu_Click;
            // 
            // uiContextMenuStrip1
            // 
            uiContextMenuStrip1.BackColor = Color.FromArgb(243, 249, 255);
            uiContextMenuStrip1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiContextMenuStrip1.Items.AddRange(new ToolStripItem[] { tsmExportAllMappedData, tsmExportMappedDataByLeft, tsmUploadAllMappedData, tsmCancelAllUploadedData, tsmUpdateAllMapped, tsmUpdateCellPriceOfAllMapped, tsmUpdateLevelTypeOfAllMappedData });
            uiContextMenuStrip1.Name = "uiContextMenuStrip1";
            uiContextMenuStrip1.Size = new Size(459, 186);
            uiContextMenuStrip1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // tsmExportAllMappedData
            // 
            tsmExportAllMappedData.Name = "tsmExportAllMappedData";
            tsmExportAllMappedData.Size = new Size(458, 26);
            tsmExportAllMappedData.Text = "导出全部已对照数据";
            tsmExportAllMappedData.Click += tsmExportAllMappedData_Click;
            // 
            // tsmExportMappedDataByLeft
            // 
            tsmExportMappedDataByLeft.Name = "tsmExportMappedDataByLeft";
            tsmExportMappedDataByLeft.Size = new Size(458, 26);
            tsmExportMappedDataByLeft.Text = "按左侧类别导出已对照数据";
            // 
            // tsmUploadAllMappedData
            // 
            tsmUploadAllMappedData.Name = "tsmUploadAllMappedData";
            tsmUploadAllMappedData.Size = new Size(458, 26);
            tsmUploadAllMappedData.Text = "上传全部对照数据";
            tsmUploadAllMappedData.Click += tsmUploadAllMappedData_Click;
            // 
            // tsmCancelAllUploadedData
            // 
            tsmCancelAllUploadedData.Name = "tsmCancelAllUploadedData";
            tsmCancelAllUploadedData.Size = new Size(458, 26);
            tsmCancelAllUploadedData.Text = "撤销上传所有对照数据";
            tsmCancelAllUploadedData.Click += tsmCancelAllUploadedData_Click;
            // 
            // tsmUpdateAllMapped
            // 
            tsmUpdateAllMapped.Name = "tsmUpdateAllMapped";
            tsmUpdateAllMapped.Size = new Size(458, 26);
            tsmUpdateAllMapped.Text = "更新所有对照数据目录信息(包括限价，类别，等级等)";
            tsmUpdateAllMapped.Click += tsmUpdateAllMapped_Click;
            // 
            // tsmUpdateCellPriceOfAllMapped
            // 
            tsmUpdateCellPriceOfAllMapped.Name = "tsmUpdateCellPriceOfAllMapped";
            tsmUpdateCellPriceOfAllMapped.Size = new Size(458, 26);
            tsmUpdateCellPriceOfAllMapped.Text = "更新所有对照数据的限价信息";
            tsmUpdateCellPriceOfAllMapped.Click += tsmUpdateCellPriceOfAllMapped_Click;
            // 
            // tsmUpdateLevelTypeOfAllMappedData
            // 
            tsmUpdateLevelTypeOfAllMappedData.Name = "tsmUpdateLevelTypeOfAllMappedData";
            tsmUpdateLevelTypeOfAllMappedData.Size = new Size(458, 26);
            tsmUpdateLevelTypeOfAllMappedData.Text = "更新所有对照数据的类别等级信息";
            tsmUpdateLevelTypeOfAllMappedData.Click += tsmUpdateLevelTypeOfAllMappedData_Click;
            // 
            // uiTextBox1
            // 
            uiTextBox1.Cursor = Cursors.IBeam;
            uiTextBox1.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiTextBox1.Location = new System.Drawing.Point(442, 8);
            uiTextBox1.Margin = new Padding(4, 6, 4, 6);
            uiTextBox1.MinimumSize = new Size(2, 16);
            uiTextBox1.Name = "uiTextBox1";
            uiTextBox1.ShowText = false;
            uiTextBox1.Size = new System.Drawing.Size(150, 30);
            uiTextBox1.TabIndex = 9;
            uiTextBox1.TextAlignment = ContentAlignment.MiddleLeft;
            uiTextBox1.Watermark = "已对照医保名称/编码";
            uiTextBox1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // rbAll
            // 
            rbAll.Cursor = Cursors.Hand;
            rbAll.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            rbAll.Location = new System.Drawing.Point(599, 14);
            rbAll.Margin = new Padding(3, 2, 3, 2);
            rbAll.MinimumSize = new Size(2, 2);
            rbAll.Name = "rbAll";
            rbAll.Padding = new Padding(22, 0, 0, 0);
            rbAll.Size = new System.Drawing.Size(63, 22);
            rbAll.TabIndex = 8;
            rbAll.Text = "全部";
            rbAll.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            rbAll.ValueChanged += rbAll_ValueChanged;
            // 
            // rbNoMaped
            // 
            rbNoMaped.Cursor = Cursors.Hand;
            rbNoMaped.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            rbNoMaped.Location = new System.Drawing.Point(748, 14);
            rbNoMaped.Margin = new Padding(3, 2, 3, 2);
            rbNoMaped.MinimumSize = new Size(2, 2);
            rbNoMaped.Name = "rbNoMaped";
            rbNoMaped.Padding = new Padding(22, 0, 0, 0);
            rbNoMaped.Size = new System.Drawing.Size(63, 22);
            rbNoMaped.TabIndex = 7;
            rbNoMaped.Text = "未对照";
            rbNoMaped.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            rbNoMaped.CheckedChanged += rbNoMaped_CheckedChanged;
            // 
            // rbMaped
            // 
            rbMaped.Cursor = Cursors.Hand;
            rbMaped.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            rbMaped.Location = new System.Drawing.Point(673, 14);
            rbMaped.Margin = new Padding(3, 2, 3, 2);
            rbMaped.MinimumSize = new Size(2, 2);
            rbMaped.Name = "rbMaped";
            rbMaped.Padding = new Padding(22, 0, 0, 0);
            rbMaped.Size = new System.Drawing.Size(63, 22);
            rbMaped.TabIndex = 6;
            rbMaped.Text = "已对照";
            rbMaped.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            rbMaped.CheckedChanged += rbMaped_CheckedChanged;
            // 
            // btnQueryHISDirectory
            // 
            btnQueryHISDirectory.Cursor = Cursors.Hand;
            btnQueryHISDirectory.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnQueryHISDirectory.Location = new System.Drawing.Point(10, 6);
            btnQueryHISDirectory.Margin = new Padding(3, 2, 3, 2);
            btnQueryHISDirectory.MinimumSize = new Size(2, 2);
            btnQueryHISDirectory.Name = "btnQueryHISDirectory";
            btnQueryHISDirectory.Size = new System.Drawing.Size(150, 28);
            btnQueryHISDirectory.TabIndex = 5;
            btnQueryHISDirectory.Text = "查询HIS目录";
            btnQueryHISDirectory.TipsFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnQueryHISDirectory.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnQueryHISDirectory.Click += btnQueryHISDirectory_Click;
            // 
            // txtSpecFilter
            // 
            txtSpecFilter.Cursor = Cursors.IBeam;
            txtSpecFilter.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            txtSpecFilter.Location = new System.Drawing.Point(332, 8);
            txtSpecFilter.Margin = new Padding(4, 6, 4, 6);
            txtSpecFilter.MinimumSize = new Size(2, 16);
            txtSpecFilter.Name = "txtSpecFilter";
            txtSpecFilter.ShowText = false;
            txtSpecFilter.Size = new System.Drawing.Size(104, 30);
            txtSpecFilter.TabIndex = 4;
            txtSpecFilter.TextAlignment = ContentAlignment.MiddleLeft;
            txtSpecFilter.Watermark = "规格";
            txtSpecFilter.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // tbHISDirectoryFilter
            // 
            tbHISDirectoryFilter.Cursor = Cursors.IBeam;
            tbHISDirectoryFilter.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            tbHISDirectoryFilter.Location = new System.Drawing.Point(174, 8);
            tbHISDirectoryFilter.Margin = new Padding(4, 6, 4, 6);
            tbHISDirectoryFilter.MinimumSize = new Size(2, 16);
            tbHISDirectoryFilter.Name = "tbHISDirectoryFilter";
            tbHISDirectoryFilter.ShowText = false;
            tbHISDirectoryFilter.Size = new System.Drawing.Size(150, 30);
            tbHISDirectoryFilter.TabIndex = 4;
            tbHISDirectoryFilter.TextAlignment = ContentAlignment.MiddleLeft;
            tbHISDirectoryFilter.Watermark = "HIS名称/编码";
            tbHISDirectoryFilter.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // pgHISDirect
            // 
            pgHISDirect.Controls.Add(LabExplain);
            pgHISDirect.Dock = DockStyle.Bottom;
            pgHISDirect.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            pgHISDirect.Location = new System.Drawing.Point(0, 194);
            pgHISDirect.Margin = new Padding(4, 6, 4, 6);
            pgHISDirect.MinimumSize = new Size(2, 2);
            pgHISDirect.Name = "pgHISDirect";
            pgHISDirect.RectSides = ToolStripStatusLabelBorderSides.None;
            pgHISDirect.ShowJumpButton = false;
            pgHISDirect.ShowText = false;
            pgHISDirect.Size = new System.Drawing.Size(1395, 34);
            pgHISDirect.TabIndex = 6;
            pgHISDirect.Text = "uiPagination2";
            pgHISDirect.TextAlignment = ContentAlignment.MiddleCenter;
            pgHISDirect.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            pgHISDirect.PageChanged += pgHISDirect_PageChanged;
            // 
            // LabExplain
            // 
            LabExplain.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            LabExplain.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
            LabExplain.Location = new System.Drawing.Point(741, 3);
            LabExplain.Name = "LabExplain";
            LabExplain.Size = new System.Drawing.Size(623, 30);
            LabExplain.TabIndex = 26;
            LabExplain.TextAlign = ContentAlignment.MiddleLeft;
            LabExplain.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // panel4
            // 
            panel4.Controls.Add(dgvCenterDirectory);
            panel4.Controls.Add(panel6);
            panel4.Controls.Add(pgCenterDirect);
            panel4.Dock = DockStyle.Fill;
            panel4.Location = new System.Drawing.Point(0, 0);
            panel4.Margin = new Padding(3, 2, 3, 2);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(1395, 216);
            panel4.TabIndex = 3;
            // 
            // dgvCenterDirectory
            // 
            dgvCenterDirectory.AllowUserToAddRows = false;
            dgvCenterDirectory.AllowUserToDeleteRows = false;
            dataGridViewCellStyle11.BackColor = Color.FromArgb(235, 243, 255);
            dgvCenterDirectory.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle11;
            dgvCenterDirectory.BackgroundColor = Color.White;
            dgvCenterDirectory.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.BackColor = Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle12.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dataGridViewCellStyle12.ForeColor = Color.White;
            dataGridViewCellStyle12.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = DataGridViewTriState.True;
            dgvCenterDirectory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
            dgvCenterDirectory.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = SystemColors.Window;
            dataGridViewCellStyle13.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dataGridViewCellStyle13.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle13.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = DataGridViewTriState.False;
            dgvCenterDirectory.DefaultCellStyle = dataGridViewCellStyle13;
            dgvCenterDirectory.Dock = DockStyle.Fill;
            dgvCenterDirectory.EnableHeadersVisualStyles = false;
            dgvCenterDirectory.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dgvCenterDirectory.GridColor = Color.FromArgb(80, 160, 255);
            dgvCenterDirectory.Location = new System.Drawing.Point(0, 40);
            dgvCenterDirectory.Margin = new Padding(3, 2, 3, 2);
            dgvCenterDirectory.Name = "dgvCenterDirectory";
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = Color.FromArgb(235, 243, 255);
            dataGridViewCellStyle14.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dataGridViewCellStyle14.ForeColor = Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle14.SelectionBackColor = Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle14.SelectionForeColor = Color.White;
            dataGridViewCellStyle14.WrapMode = DataGridViewTriState.True;
            dgvCenterDirectory.RowHeadersDefaultCellStyle = dataGridViewCellStyle14;
            dgvCenterDirectory.RowHeadersWidth = 51;
            dataGridViewCellStyle15.BackColor = Color.White;
            dataGridViewCellStyle15.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dgvCenterDirectory.RowsDefaultCellStyle = dataGridViewCellStyle15;
            dgvCenterDirectory.RowTemplate.Height = 23;
            dgvCenterDirectory.SelectedIndex = -1;
            dgvCenterDirectory.Size = new System.Drawing.Size(1395, 142);
            dgvCenterDirectory.StripeOddColor = Color.FromArgb(235, 243, 255);
            dgvCenterDirectory.TabIndex = 3;
            dgvCenterDirectory.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            dgvCenterDirectory.RowStateChanged += dgvCenterDirectory_RowStateChanged;
            // 
            // panel6
            // 
            panel6.Controls.Add(rbOnlyName);
            panel6.Controls.Add(rbBoth);
            panel6.Controls.Add(rbOnlyApprNO);
            panel6.Controls.Add(tbManufacturer);
            panel6.Controls.Add(tbSpecifications);
            panel6.Controls.Add(tbDosageForm);
            panel6.Controls.Add(tbApprovalNO);
            panel6.Controls.Add(tbInsuCode);
            panel6.Controls.Add(btnQueryCenterDirectory);
            panel6.Controls.Add(tbCenterDirectoryFilter);
            panel6.Dock = DockStyle.Top;
            panel6.Location = new System.Drawing.Point(0, 0);
            panel6.Margin = new Padding(3, 2, 3, 2);
            panel6.Name = "panel6";
            panel6.Size = new System.Drawing.Size(1395, 40);
            panel6.TabIndex = 2;
            // 
            // tbManufacturer
            // 
            tbManufacturer.Controls.Add(uiTextBox8);
            tbManufacturer.Cursor = Cursors.IBeam;
            tbManufacturer.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            tbManufacturer.Location = new System.Drawing.Point(776, 6);
            tbManufacturer.Margin = new Padding(4, 6, 4, 6);
            tbManufacturer.MinimumSize = new Size(2, 16);
            tbManufacturer.Name = "tbManufacturer";
            tbManufacturer.ShowText = false;
            tbManufacturer.Size = new System.Drawing.Size(147, 30);
            tbManufacturer.TabIndex = 13;
            tbManufacturer.TextAlignment = ContentAlignment.MiddleLeft;
            tbManufacturer.Watermark = "生产厂家";
            tbManufacturer.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiTextBox8
            // 
            uiTextBox8.Cursor = Cursors.IBeam;
            uiTextBox8.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiTextBox8.Location = new System.Drawing.Point(146, 1);
            uiTextBox8.Margin = new Padding(4, 5, 4, 5);
            uiTextBox8.MinimumSize = new Size(1, 16);
            uiTextBox8.Name = "uiTextBox8";
            uiTextBox8.ShowText = false;
            uiTextBox8.Size = new System.Drawing.Size(126, 30);
            uiTextBox8.TabIndex = 11;
            uiTextBox8.TextAlignment = ContentAlignment.MiddleLeft;
            uiTextBox8.Watermark = "批准文号";
            uiTextBox8.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // tbSpecifications
            // 
            tbSpecifications.Controls.Add(uiTextBox6);
            tbSpecifications.Cursor = Cursors.IBeam;
            tbSpecifications.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            tbSpecifications.Location = new System.Drawing.Point(926, 6);
            tbSpecifications.Margin = new Padding(4, 6, 4, 6);
            tbSpecifications.MinimumSize = new Size(2, 16);
            tbSpecifications.Name = "tbSpecifications";
            tbSpecifications.ShowText = false;
            tbSpecifications.Size = new System.Drawing.Size(123, 30);
            tbSpecifications.TabIndex = 12;
            tbSpecifications.TextAlignment = ContentAlignment.MiddleLeft;
            tbSpecifications.Watermark = "规格";
            tbSpecifications.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiTextBox6
            // 
            uiTextBox6.Cursor = Cursors.IBeam;
            uiTextBox6.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiTextBox6.Location = new System.Drawing.Point(146, 1);
            uiTextBox6.Margin = new Padding(4, 5, 4, 5);
            uiTextBox6.MinimumSize = new Size(1, 16);
            uiTextBox6.Name = "uiTextBox6";
            uiTextBox6.ShowText = false;
            uiTextBox6.Size = new System.Drawing.Size(126, 30);
            uiTextBox6.TabIndex = 11;
            uiTextBox6.TextAlignment = ContentAlignment.MiddleLeft;
            uiTextBox6.Watermark = "批准文号";
            uiTextBox6.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // tbDosageForm
            // 
            tbDosageForm.Controls.Add(uiTextBox3);
            tbDosageForm.Controls.Add(uiTextBox4);
            tbDosageForm.Cursor = Cursors.IBeam;
            tbDosageForm.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            tbDosageForm.Location = new System.Drawing.Point(648, 6);
            tbDosageForm.Margin = new Padding(4, 6, 4, 6);
            tbDosageForm.MinimumSize = new Size(2, 16);
            tbDosageForm.Name = "tbDosageForm";
            tbDosageForm.ShowText = false;
            tbDosageForm.Size = new System.Drawing.Size(126, 30);
            tbDosageForm.TabIndex = 11;
            tbDosageForm.TextAlignment = ContentAlignment.MiddleLeft;
            tbDosageForm.Watermark = "剂型名称";
            tbDosageForm.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiTextBox3
            // 
            uiTextBox3.Controls.Add(uiTextBox5);
            uiTextBox3.Cursor = Cursors.IBeam;
            uiTextBox3.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiTextBox3.Location = new System.Drawing.Point(134, 1);
            uiTextBox3.Margin = new Padding(4, 5, 4, 5);
            uiTextBox3.MinimumSize = new Size(1, 16);
            uiTextBox3.Name = "uiTextBox3";
            uiTextBox3.ShowText = false;
            uiTextBox3.Size = new System.Drawing.Size(123, 30);
            uiTextBox3.TabIndex = 13;
            uiTextBox3.TextAlignment = ContentAlignment.MiddleLeft;
            uiTextBox3.Watermark = "规格";
            uiTextBox3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiTextBox5
            // 
            uiTextBox5.Cursor = Cursors.IBeam;
            uiTextBox5.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiTextBox5.Location = new System.Drawing.Point(146, 1);
            uiTextBox5.Margin = new Padding(4, 5, 4, 5);
            uiTextBox5.MinimumSize = new Size(1, 16);
            uiTextBox5.Name = "uiTextBox5";
            uiTextBox5.ShowText = false;
            uiTextBox5.Size = new System.Drawing.Size(126, 30);
            uiTextBox5.TabIndex = 11;
            uiTextBox5.TextAlignment = ContentAlignment.MiddleLeft;
            uiTextBox5.Watermark = "批准文号";
            uiTextBox5.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiTextBox4
            // 
            uiTextBox4.Cursor = Cursors.IBeam;
            uiTextBox4.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiTextBox4.Location = new System.Drawing.Point(146, 1);
            uiTextBox4.Margin = new Padding(4, 5, 4, 5);
            uiTextBox4.MinimumSize = new Size(1, 16);
            uiTextBox4.Name = "uiTextBox4";
            uiTextBox4.ShowText = false;
            uiTextBox4.Size = new System.Drawing.Size(126, 30);
            uiTextBox4.TabIndex = 11;
            uiTextBox4.TextAlignment = ContentAlignment.MiddleLeft;
            uiTextBox4.Watermark = "批准文号";
            uiTextBox4.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // tbApprovalNO
            // 
            tbApprovalNO.Controls.Add(uiTextBox2);
            tbApprovalNO.Cursor = Cursors.IBeam;
            tbApprovalNO.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            tbApprovalNO.Location = new System.Drawing.Point(523, 6);
            tbApprovalNO.Margin = new Padding(4, 6, 4, 6);
            tbApprovalNO.MinimumSize = new Size(2, 16);
            tbApprovalNO.Name = "tbApprovalNO";
            tbApprovalNO.ShowText = false;
            tbApprovalNO.Size = new System.Drawing.Size(123, 30);
            tbApprovalNO.TabIndex = 8;
            tbApprovalNO.TextAlignment = ContentAlignment.MiddleLeft;
            tbApprovalNO.Watermark = "批准文号";
            tbApprovalNO.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiTextBox2
            // 
            uiTextBox2.Cursor = Cursors.IBeam;
            uiTextBox2.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiTextBox2.Location = new System.Drawing.Point(146, 1);
            uiTextBox2.Margin = new Padding(4, 5, 4, 5);
            uiTextBox2.MinimumSize = new Size(1, 16);
            uiTextBox2.Name = "uiTextBox2";
            uiTextBox2.ShowText = false;
            uiTextBox2.Size = new System.Drawing.Size(126, 30);
            uiTextBox2.TabIndex = 11;
            uiTextBox2.TextAlignment = ContentAlignment.MiddleLeft;
            uiTextBox2.Watermark = "批准文号";
            uiTextBox2.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // tbInsuCode
            // 
            tbInsuCode.Cursor = Cursors.IBeam;
            tbInsuCode.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            tbInsuCode.Location = new System.Drawing.Point(291, 6);
            tbInsuCode.Margin = new Padding(4, 6, 4, 6);
            tbInsuCode.MinimumSize = new Size(2, 16);
            tbInsuCode.Name = "tbInsuCode";
            tbInsuCode.ShowText = false;
            tbInsuCode.Size = new System.Drawing.Size(230, 30);
            tbInsuCode.TabIndex = 7;
            tbInsuCode.TextAlignment = ContentAlignment.MiddleLeft;
            tbInsuCode.Watermark = "输入准确编码";
            tbInsuCode.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // btnQueryCenterDirectory
            // 
            btnQueryCenterDirectory.Cursor = Cursors.Hand;
            btnQueryCenterDirectory.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnQueryCenterDirectory.Location = new System.Drawing.Point(10, 6);
            btnQueryCenterDirectory.Margin = new Padding(3, 2, 3, 2);
            btnQueryCenterDirectory.MinimumSize = new Size(2, 2);
            btnQueryCenterDirectory.Name = "btnQueryCenterDirectory";
            btnQueryCenterDirectory.Size = new System.Drawing.Size(149, 30);
            btnQueryCenterDirectory.TabIndex = 6;
            btnQueryCenterDirectory.Text = "查询中心目录";
            btnQueryCenterDirectory.TipsFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnQueryCenterDirectory.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnQueryCenterDirectory.Click += btnQueryCenterDirectory_Click;
            // 
            // tbCenterDirectoryFilter
            // 
            tbCenterDirectoryFilter.Cursor = Cursors.IBeam;
            tbCenterDirectoryFilter.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            tbCenterDirectoryFilter.Location = new System.Drawing.Point(163, 6);
            tbCenterDirectoryFilter.Margin = new Padding(4, 6, 4, 6);
            tbCenterDirectoryFilter.MinimumSize = new Size(2, 16);
            tbCenterDirectoryFilter.Name = "tbCenterDirectoryFilter";
            tbCenterDirectoryFilter.ShowText = false;
            tbCenterDirectoryFilter.Size = new System.Drawing.Size(126, 30);
            tbCenterDirectoryFilter.TabIndex = 5;
            tbCenterDirectoryFilter.TextAlignment = ContentAlignment.MiddleLeft;
            tbCenterDirectoryFilter.Watermark = "名称/缩写";
            tbCenterDirectoryFilter.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // pgCenterDirect
            // 
            pgCenterDirect.Controls.Add(uiButton1);
            pgCenterDirect.Dock = DockStyle.Bottom;
            pgCenterDirect.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            pgCenterDirect.Location = new System.Drawing.Point(0, 182);
            pgCenterDirect.Margin = new Padding(4, 6, 4, 6);
            pgCenterDirect.MinimumSize = new Size(2, 2);
            pgCenterDirect.Name = "pgCenterDirect";
            pgCenterDirect.RectSides = ToolStripStatusLabelBorderSides.None;
            pgCenterDirect.ShowJumpButton = false;
            pgCenterDirect.ShowText = false;
            pgCenterDirect.Size = new System.Drawing.Size(1395, 34);
            pgCenterDirect.TabIndex = 0;
            pgCenterDirect.Text = "uiPagination3";
            pgCenterDirect.TextAlignment = ContentAlignment.MiddleCenter;
            pgCenterDirect.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiButton1
            // 
            uiButton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            uiButton1.ContextMenuStrip = cmsMapping;
            uiButton1.Cursor = Cursors.Hand;
            uiButton1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiButton1.Location = new System.Drawing.Point(1567, 4);
            uiButton1.Margin = new Padding(4);
            uiButton1.MinimumSize = new Size(1, 1);
            uiButton1.Name = "uiButton1";
            uiButton1.Size = new System.Drawing.Size(189, 40);
            uiButton1.TabIndex = 24;
            uiButton1.Text = "退出";
            uiButton1.TipsFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiButton1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            uiButton1.Click += uiButton1_Click;
            // 
            // uiPanel3
            // 
            uiPanel3.Controls.Add(rbgDirecType_C);
            uiPanel3.Dock = DockStyle.Left;
            uiPanel3.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiPanel3.Location = new System.Drawing.Point(3, 2);
            uiPanel3.Margin = new Padding(4, 6, 4, 6);
            uiPanel3.MinimumSize = new Size(2, 2);
            uiPanel3.Name = "uiPanel3";
            uiPanel3.Size = new System.Drawing.Size(178, 455);
            uiPanel3.TabIndex = 5;
            uiPanel3.Text = null;
            uiPanel3.TextAlignment = ContentAlignment.MiddleCenter;
            uiPanel3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // rbgDirecType_C
            // 
            rbgDirecType_C.Dock = DockStyle.Fill;
            rbgDirecType_C.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            rbgDirecType_C.Items.AddRange(new object[] { "药品", "诊疗", "材料" });
            rbgDirecType_C.Location = new System.Drawing.Point(0, 0);
            rbgDirecType_C.Margin = new Padding(4, 5, 4, 5);
            rbgDirecType_C.MinimumSize = new Size(1, 1);
            rbgDirecType_C.Name = "rbgDirecType_C";
            rbgDirecType_C.Padding = new Padding(0, 32, 0, 0);
            rbgDirecType_C.Size = new System.Drawing.Size(178, 455);
            rbgDirecType_C.TabIndex = 6;
            rbgDirecType_C.Text = "目录类型";
            rbgDirecType_C.TextAlignment = ContentAlignment.MiddleCenter;
            rbgDirecType_C.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            rbgDirecType_C.ValueChanged += rbgDirecType_C_ValueChanged;
            // 
            // rbOnlyName
            // 
            rbOnlyName.Cursor = Cursors.Hand;
            rbOnlyName.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            rbOnlyName.Location = new System.Drawing.Point(1061, 7);
            rbOnlyName.MinimumSize = new Size(1, 1);
            rbOnlyName.Name = "rbOnlyName";
            rbOnlyName.Padding = new Padding(22, 0, 0, 0);
            rbOnlyName.Size = new System.Drawing.Size(98, 23);
            rbOnlyName.TabIndex = 16;
            rbOnlyName.Text = "仅带入名称";
            rbOnlyName.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // rbBoth
            // 
            rbBoth.Cursor = Cursors.Hand;
            rbBoth.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            rbBoth.Location = new System.Drawing.Point(1293, 7);
            rbBoth.MinimumSize = new Size(1, 1);
            rbBoth.Name = "rbBoth";
            rbBoth.Padding = new Padding(22, 0, 0, 0);
            rbBoth.Size = new System.Drawing.Size(100, 23);
            rbBoth.TabIndex = 15;
            rbBoth.Text = "两者都带入";
            rbBoth.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // rbOnlyApprNO
            // 
            rbOnlyApprNO.Cursor = Cursors.Hand;
            rbOnlyApprNO.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            rbOnlyApprNO.Location = new System.Drawing.Point(1165, 7);
            rbOnlyApprNO.MinimumSize = new Size(1, 1);
            rbOnlyApprNO.Name = "rbOnlyApprNO";
            rbOnlyApprNO.Padding = new Padding(22, 0, 0, 0);
            rbOnlyApprNO.Size = new System.Drawing.Size(122, 23);
            rbOnlyApprNO.TabIndex = 14;
            rbOnlyApprNO.Text = "仅带入批准文号";
            rbOnlyApprNO.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // BasicData
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ClientSize = new System.Drawing.Size(1587, 494);
            Controls.Add(tabControl1);
            Margin = new Padding(3, 2, 3, 2);
            Name = "BasicData";
            Text = "医保基础数据平台";
            Load += Form1_Load;
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvDirectoy).EndInit();
            cmsUpdateAuxInfo.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            cmsMapping.ResumeLayout(false);
            uiGroupBox3.ResumeLayout(false);
            uiGroupBox3.PerformLayout();
            uiGroupBox5.ResumeLayout(false);
            uiGroupBox5.PerformLayout();
            uiGroupBox2.ResumeLayout(false);
            uiGroupBox2.PerformLayout();
            uiGroupBox1.ResumeLayout(false);
            uiGroupBox1.PerformLayout();
            tabPage2.ResumeLayout(false);
            panel7.ResumeLayout(false);
            uiSplitContainer1.Panel1.ResumeLayout(false);
            uiSplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)uiSplitContainer1).EndInit();
            uiSplitContainer1.ResumeLayout(false);
            panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvHISDirectory).EndInit();
            panel5.ResumeLayout(false);
            uiContextMenuStrip1.ResumeLayout(false);
            pgHISDirect.ResumeLayout(false);
            panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvCenterDirectory).EndInit();
            panel6.ResumeLayout(false);
            tbManufacturer.ResumeLayout(false);
            tbSpecifications.ResumeLayout(false);
            tbDosageForm.ResumeLayout(false);
            uiTextBox3.ResumeLayout(false);
            tbApprovalNO.ResumeLayout(false);
            pgCenterDirect.ResumeLayout(false);
            uiPanel3.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private TabControl tabControl1;
        private TabPage tabPage1;
        private Panel panel1;
        private UIDataGridView dgvDirectoy;
        private UIContextMenuStrip cmsUpdateAuxInfo;
        private ToolStripMenuItem tsmiSingleUpdateAuxInfo;
        private ToolStripMenuItem tsmiUpdateCellingPrice;
        private UIPagination pgDownload;
        private Panel panel2;
        private UIButton btSignIn;
        private UIContextMenuStrip cmsMapping;
        private ToolStripMenuItem tsmiMapping;
        private ToolStripMenuItem tsmiCancleMapping;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem ToolStripMenuItem_Upload;
        private ToolStripMenuItem ToolStripMenuItem_CancelUpload;
        private UIRadioButtonGroup rbgDirecType;
        private UIButton btnExit;
        private UIGroupBox uiGroupBox3;
        private UITextBox TextCbd;
        private UITextBox TexYYMC;
        private UITextBox TexBYSJL;
        private UITextBox TexDQYS;
        private UITextBox TexDate;
        private UIButton btEditDir;
        private UIButton btAddDir;
        private UIGroupBox uiGroupBox5;
        private UITextBox tbDicType;
        private UITextBox tbDicDate;
        private UIGroupBox uiGroupBox2;
        private UITextBox tbDircetoryName;
        private UITextBox tbDirectoryCode;
        private UIGroupBox uiGroupBox1;
        private UIRadioButton rbAutoDown;
        private UIRadioButton rbSingleDown;
        private UITextBox tbVer;
        private UIButton btnQuery;
        private UIButton btnDownload;
        private UIProcessBar uiProcessBar1;
        private TabPage tabPage2;
        private Panel panel7;
        private UISplitContainer uiSplitContainer1;
        private Panel panel3;
        private UIDataGridView dgvHISDirectory;
        private Panel panel5;
        private UITextBox uiTextBox1;
        private UIRadioButton rbAll;
        private UIRadioButton rbNoMaped;
        private UIRadioButton rbMaped;
        private UIButton btnQueryHISDirectory;
        private UITextBox txtSpecFilter;
        private UITextBox tbHISDirectoryFilter;
        private UIPagination pgHISDirect;
        private Panel panel4;
        private UIDataGridView dgvCenterDirectory;
        private Panel panel6;
        private UITextBox tbManufacturer;
        private UITextBox uiTextBox8;
        private UITextBox tbSpecifications;
        private UITextBox uiTextBox6;
        private UITextBox tbDosageForm;
        private UITextBox uiTextBox3;
        private UITextBox uiTextBox5;
        private UITextBox uiTextBox4;
        private UITextBox tbApprovalNO;
        private UITextBox uiTextBox2;
        private UITextBox tbInsuCode;
        private UIButton btnQueryCenterDirectory;
        private UITextBox tbCenterDirectoryFilter;
        private UIPagination pgCenterDirect;
        private UIButton uiButton1;
        private UIButton btTripMenu;
        private UIContextMenuStrip uiContextMenuStrip1;
        private ToolStripMenuItem tsmExportAllMappedData;
        private ToolStripMenuItem tsmExportMappedDataByLeft;
        private ToolStripMenuItem tsmUploadAllMappedData;
        private ToolStripMenuItem tsmCancelAllUploadedData;
        private ToolStripMenuItem tsmUpdateAllMapped;
        private ToolStripMenuItem tsmUpdateCellPriceOfAllMapped;
        private ToolStripMenuItem tsmUpdateLevelTypeOfAllMappedData;
        private ToolStripMenuItem tsmSingleUpdateInsuInfo;
        private UIPanel uiPanel3;
        private UIRadioButtonGroup rbgDirecType_C;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private UILabel LabExplain;
        private UIRadioButton rbOnlyName;
        private UIRadioButton rbBoth;
        private UIRadioButton rbOnlyApprNO;
        private System.ComponentModel.IContainer components = null;
    }
}
