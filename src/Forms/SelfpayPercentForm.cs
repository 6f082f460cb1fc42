using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Sunny.UI;
using DordaVik.Business;
using DordaVik.FormSetter;
using DordaVik.Helper;

namespace DordaVik.Forms
{
    /// <summary>
    /// 医保目录 CenterCode 的先自付比例（1319）
    /// </summary>
    public class SelfpayPercentForm : Form
    {
        /// <summary>
        /// Must be set before the form is shown, because Load reads it.
        /// </summary>
        public string CenterCode { get; set; }
        readonly UIDataGridView dgv = new UIDataGridView();

        public SelfpayPercentForm()
        {
            Text = "医保目录自付比例";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(900, 360);
            dgv.Dock = DockStyle.Fill;
            dgv.ReadOnly = true;
            dgv.AllowUserToAddRows = false;
            Controls.Add(dgv);
            Load += SelfpayPercentForm_Load;
        }

        private void SelfpayPercentForm_Load(object sender, EventArgs e)
        {
            JObject input = new JObject();
            input.Add("hilist_code", CenterCode);
            // Only the first page, up to 100 entries, is requested. Further entries are never
            // shown.
            input.Add("page_num", "1");
            input.Add("page_size", "100");
            JObject rtn = new CenterBusiness().InvokeMedicalInsuranceInquiry(TradeEnum.PrepayPercentDirectory, input);
            if (JsonHelper.parseCenterRtnValue(rtn, out string errMsg) != 0)
            {
                MessageBox.Show("查询自付比例失败：" + errMsg);
                return;
            }
            dgv.DataSource = (DataTable)rtn["output"]["data"].ToObject(typeof(DataTable));
            // Headers and widths are set after binding, because the grid's columns are generated
            // from the table at that point.
            GridViewSetter g = new GridViewSetter();
            g.SetHeaderTextOfMedInsuFirstPayProportion(dgv);
            g.DatagridviewColumnWidthAdaptation(dgv);
        }
    }
}
