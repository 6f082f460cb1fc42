using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using DordaVik.Business;
using DordaVik.FormSetter;
using DordaVik.Helper;
using DordaVik.Variables;

namespace DordaVik.Forms
{
    /// <summary>
    /// 医保结算单：医保平台的结算记录，打印所选记录的结算单到默认打印机
    /// </summary>
    public class SettlementChecklist : Form
    {
        public Sunny.UI.UIDataGridView dgvSettlRecord = new Sunny.UI.UIDataGridView();
        internal PrintDocument printDocument = new PrintDocument();
        private TextBox tbCertNo = new TextBox { Name = "tbCertNo", Location = new Point(100, 12), Width = 220 };
        private MIIrisServices mIS = new MIIrisServices();
        private DataRow billRow;

        /// <summary>
        /// Each row pairs a printed label with a column of the settlement record, printed in this
        /// order. Every listed column must exist in the bound table, or printing throws.
        /// </summary>
        private static readonly string[,] billItems =
        {
            { "姓名", "PsnName" }, { "证件号码", "CertNo" }, { "人员编号", "PsnNo" }, { "险种类型", "Insutype" },
            { "医疗类别", "MedType" }, { "就诊ID", "MdtrtID" }, { "结算ID", "SetlID" }, { "结算时间", "SetlTime" },
            { "医疗费总额", "MedfeeSumamt" }, { "全自费金额", "FulamtOwnpayAmt" }, { "超限价自费", "OverlmtSelfpay" },
            { "先行自付金额", "PreselfpayAmt" }, { "符合政策范围金额", "InscpScpAmt" }, { "统筹基金支出", "HifpPay" },
            { "基金支付总额", "FundPaySumamt" }, { "个人负担总金额", "PsnPartAmt" }, { "个人账户支出", "AcctPay" },
            { "现金支付", "PsnCashPay" }, { "个人账户余额", "Balc" }, { "经办人", "UserName" }
        };

        /// <summary>
        /// 空的结算单列表，按证件号码查询
        /// </summary>
        public SettlementChecklist()
        {
            Text = "医保结算单";
            Font = new Font("微软雅黑", 10.5F);
            ClientSize = new Size(1000, 420);
            Button btnQuery = new Button { Text = "查询", Location = new Point(340, 10), Size = new Size(80, 30) };
            Button btnPrint = new Button { Text = "打印", Location = new Point(430, 10), Size = new Size(80, 30) };
            // This button searches by certificate number only and passes an empty visit ID.
            btnQuery.Click += (s, e) => query("", tbCertNo.Text.Trim());
            btnPrint.Click += btnPrint_Click;
            Panel pnlTop = new Panel { Dock = DockStyle.Top, Height = 50 };
            pnlTop.Controls.Add(new Label { Text = "证件号码", Location = new Point(20, 15), AutoSize = true });
            pnlTop.Controls.Add(tbCertNo);
            pnlTop.Controls.Add(btnQuery);
            pnlTop.Controls.Add(btnPrint);
            dgvSettlRecord.Dock = DockStyle.Fill;
            dgvSettlRecord.AllowUserToAddRows = false;
            dgvSettlRecord.ReadOnly = true;
            dgvSettlRecord.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Controls.Add(dgvSettlRecord);
            Controls.Add(pnlTop);
            new GridViewSetter().SetHeaderTextOfSettlRecord(dgvSettlRecord);
            // The empty table lets btnPrint's cast and row count work before any query has run.
            dgvSettlRecord.DataSource = new DataTable();
            printDocument.PrintPage += printDocument_PrintPage;
        }

        /// <summary>
        /// 医保就诊对象(insuAdmObj，含 mdtrt_id)的结算记录
        /// </summary>
        public SettlementChecklist(JObject insuAdmObj) : this()
        {
            // Searches by visit ID only and passes an empty certificate number.
            query(JsonHelper.getDestValue(insuAdmObj, "mdtrt_id"), "");
        }

        private void query(string mdtrtID, string certNO)
        {
            if (mIS.getSettlementRecord(mdtrtID, certNO, out DataTable dt, out string errMsg) != 0)
            {
                MessageBox.Show("查询结算记录失败：" + errMsg);
                // On failure the grid keeps its previous rows.
                return;
            }
            dgvSettlRecord.DataSource = dt;
        }

        /// <summary>
        /// 打印所选结算记录的结算单
        /// </summary>
        public void btnPrint_Click(object sender, EventArgs e)
        {
            DataTable dt = (DataTable)dgvSettlRecord.DataSource;
            int i = dgvSettlRecord.SelectedIndex;
            // With no selection and exactly one record, that record is printed.
            if (i < 0 && dt.Rows.Count == 1) i = 0;
            if (i < 0)
            {
                MessageBox.Show("请选择要打印的结算记录");
                return;
            }
            // The index goes through DefaultView, so a sorted grid prints the row the user sees.
            billRow = dt.DefaultView[i].Row;
            printDocument.DocumentName = "医保结算单" + billRow["SetlID"];
            try
            {
                printDocument.Print();
            }
            catch (Exception ex)
            {
                Global.writeLog("SettlementChecklist.btnPrint_Click", billRow["SetlID"].ToString(), ex.ToString());
                MessageBox.Show("打印结算单失败：" + ex.Message);
            }
        }

        /// <summary>
        /// Always one page: 50 for the title plus 20 items × 26 = 520, then the print time 20 below
        /// that.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            float x = e.MarginBounds.Left, y = e.MarginBounds.Top;
            using (Font fTitle = new Font("微软雅黑", 16F, FontStyle.Bold))
            using (Font fText = new Font("微软雅黑", 10.5F))
            {
                g.DrawString(Global.inf.hospitalName + " 门诊医保结算单", fTitle, Brushes.Black, x, y);
                y += 50;
                for (int i = 0; i < billItems.GetLength(0); i++)
                {
                    g.DrawString(billItems[i, 0], fText, Brushes.Black, x, y);
                    g.DrawString(billRow[billItems[i, 1]].ToString(), fText, Brushes.Black, x + 180, y);
                    y += 26;
                }
                g.DrawString("打印时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), fText, Brushes.Black, x, y + 20);
            }
            e.HasMorePages = false;
        }
    }
}
