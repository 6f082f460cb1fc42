/*
 * Opens the settlement checklist for printing. With no insuAdmObj in the input, the form opens
 * empty as a dialog. Otherwise it is built from that object, and when its record grid holds
 * exactly one row the print handler runs without the dialog being shown. Every path returns an
 * IrisReturn with an empty message and no data.
 */
using Newtonsoft.Json.Linq;
using DordaVik.Common;
using DordaVik.Forms;
using DordaVik.Helper;
using DordaVik.Variables;
using System.Data;
using System.Windows.Forms;

namespace DordaVik.Business
{
    class SettleBillPrintProcess : AbstractProcess
    {
        public override CallResult Process(JObject joInParam)
        {
            //结算单判断通过前台入参实现
            string para = JsonHelper.getDestValue(joInParam, "insuAdmObj");
            if (para == "")
            {
                SettlementChecklist settlementChecklist = new SettlementChecklist();
                settlementChecklist.ShowDialog();
            }
            else
            {
                JObject jsonTran = JObject.Parse(para);
                SettlementChecklist settlementChecklist = new SettlementChecklist(jsonTran);

                string groupNo = JsonHelper.getDestValue((JObject)Global.curEvt.jaSession[0], "groupID");

                DataTable dataTable = (DataTable)settlementChecklist.dgvSettlRecord.DataSource;
                if (dataTable.Rows.Count != 1)
                {
                    settlementChecklist.ShowDialog();
                }
                else
                {
                    // The click handler is called directly, with null sender and arguments.
                    settlementChecklist.btnPrint_Click(null, null);
                }
            }


            return IrisReturn("", null);
        }
    }
}
