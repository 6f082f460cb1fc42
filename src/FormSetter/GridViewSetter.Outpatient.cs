/*
 * Builds fixed column sets for outpatient grids. Each method turns off auto-generation, clears the
 * columns and adds bound columns with a header and a width. The grid then shows only the listed
 * fields, in the listed order, whatever else the data source holds.
 */
using System.Windows.Forms;

namespace DordaVik.FormSetter
{
    /// <summary>
    /// 门诊的表格列：历史就诊(5201)与结算记录
    /// </summary>
    public partial class GridViewSetter : GridViewSetterBase
    {
        public void SetHeaderTextOfHistoryPrescription(DataGridView dgv)
        {
            // Turned off first so binding a source afterwards adds no columns of its own.
            dgv.AutoGenerateColumns = false;
            // Clearing lets the method run again on the same grid without duplicating columns.
            dgv.Columns.Clear();
            AddDGVColumn(dgv, "就诊ID", "mdtrt_id", 180);
            AddDGVColumn(dgv, "开始时间", "begntime", 170);
            AddDGVColumn(dgv, "医疗类别", "med_type", 90);
            AddDGVColumn(dgv, "门诊号", "ipt_otp_no", 110);
            AddDGVColumn(dgv, "科室", "dept_name", 100);
            AddDGVColumn(dgv, "医生", "dr_name", 90);
            AddDGVColumn(dgv, "诊断编码", "dise_codg", 100);
            AddDGVColumn(dgv, "诊断名称", "dise_name", 140);
            AddDGVColumn(dgv, "医疗费总额", "medfee_sumamt", 110);
            AddDGVColumn(dgv, "结算ID", "setl_id", 180);
        }

        public void SetHeaderTextOfSettlRecord(DataGridView dgv)
        {
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Clear();
            // These binding names are PascalCase, unlike the snake_case names in the history grid,
            // so each grid needs a source whose property names match.
            AddDGVColumn(dgv, "结算ID", "SetlID", 180);
            AddDGVColumn(dgv, "就诊ID", "MdtrtID", 180);
            AddDGVColumn(dgv, "姓名", "PsnName", 80);
            AddDGVColumn(dgv, "证件号码", "CertNo", 170);
            AddDGVColumn(dgv, "结算时间", "SetlTime", 170);
            AddDGVColumn(dgv, "医疗费总额", "MedfeeSumamt", 100);
            AddDGVColumn(dgv, "基金支付", "FundPaySumamt", 100);
            AddDGVColumn(dgv, "个人账户", "AcctPay", 100);
            AddDGVColumn(dgv, "现金支付", "PsnCashPay", 100);
            AddDGVColumn(dgv, "经办人", "UserName", 80);
        }
    }
}
