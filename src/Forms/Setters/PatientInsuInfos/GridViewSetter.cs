/*
 * Lays out the grids that show a patient's insurance details, with one method per kind of record:
 * insurance status, identity, treatment checks, payment history, yearly totals and a transfer
 * grid. Each method turns off automatic columns, clears what the grid held, adds its own columns
 * through AddDGVColumn, then sets a bold 9-point header font and a header height of 30. Because
 * each method starts by clearing, one grid can be switched between layouts, or set up twice,
 * without columns piling up.
 */
using System.Windows.Forms;
using DordaVik.FormSetter;
using System.Drawing;

namespace DordaVik.Forms.Setters.PatientInsuInfos
{
    public class GridViewSetter:GridViewSetterBase
    {
        /// <summary>
        /// 设置人员医保信息_自费病人参保信息
        /// </summary>
        /// <param name="dgv"></param>
        public void setDgvInsuInfo(DataGridView dgv)
        {
            // With automatic columns off, only the ten columns added below appear. Each key must
            // match the source field exactly, including the mixed-case insutypeNo next to the
            // snake_case insutype.
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Clear();
            AddDGVColumn(dgv, "余额", "balc", 80);
            AddDGVColumn(dgv, "险种类型", "insutype", 200);
            AddDGVColumn(dgv, "人员类别", "psn_type", 100);
            AddDGVColumn(dgv, "人员参保状态", "psn_insu_stas", 120);
            AddDGVColumn(dgv, "个人参保日期", "psn_insu_date", 120);
            AddDGVColumn(dgv, "暂停参保日期", "paus_insu_date", 120);
            AddDGVColumn(dgv, "公务员标志", "cvlserv_flag", 80);
            AddDGVColumn(dgv, "参保地医保区划", "insuplc_admdvs", 120);
            AddDGVColumn(dgv, "单位名称", "emp_name", 300);
            AddDGVColumn(dgv, "险种类型编码", "insutypeNo", 150);
            // Header styling comes after the columns and is repeated in every method, so whichever
            // layout ran last also decides the header look.
            dgv.ColumnHeadersDefaultCellStyle.Font = new Font("宋体", 9F, FontStyle.Bold);
            dgv.ColumnHeadersHeight = 30;
        }
        
        /// <summary>
        /// 设置身份信息
        /// </summary>
        /// <param name="dgv"></param>
        public void setDgvIDInfo(DataGridView dgv)
        {
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Clear();
            // Five columns; begntime and endtime get the widest slots, at 200 each.
            AddDGVColumn(dgv, "人员身份类别", "psn_idet_type", 140);
            AddDGVColumn(dgv, "人员类别等级", "psn_type_lv", 140);
            AddDGVColumn(dgv, "开始时间", "begntime", 200);
            AddDGVColumn(dgv, "结束时间", "endtime", 200);
            AddDGVColumn(dgv, "备注", "memo", 150);
            dgv.ColumnHeadersDefaultCellStyle.Font = new Font("宋体", 9F, FontStyle.Bold);
            dgv.ColumnHeadersHeight = 30;
        }

        /// <summary>
        /// 显示待遇信息
        /// </summary>
        /// <param name="dgv"></param>
        public void setDgvTreatement(DataGridView dgv)
        {
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Clear();
            // Eight columns, all 140 wide.
            AddDGVColumn(dgv, "人员编号", "psn_no", 140);
            AddDGVColumn(dgv, "待遇检查类型", "trt_chk_type", 140);
            AddDGVColumn(dgv, "基金支付类型", "fund_pay_type", 140);
            AddDGVColumn(dgv, "基金款项待遇享受标志", "trt_enjymnt_flag", 140);
            AddDGVColumn(dgv, "开始日期", "begndate", 140);
            AddDGVColumn(dgv, "结束日期", "enddate", 140);
            AddDGVColumn(dgv, "待遇检查结果", "trt_chk_rslt", 140);
            AddDGVColumn(dgv, "字段扩展", "exp_content", 140);
            dgv.ColumnHeadersDefaultCellStyle.Font = new Font("宋体", 9F, FontStyle.Bold);
            dgv.ColumnHeadersHeight = 30;
        }
        /// <summary>
        /// 显示缴费记录
        /// </summary>
        /// <param name="dgv"></param>
        public void setDgvPaymentDetail(DataGridView dgv)
        {
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Clear();
            // Seven columns; clct_time is the one given 300 rather than 140.
            AddDGVColumn(dgv, "统筹区划", "poolarea_no", 140);
            AddDGVColumn(dgv, "参保险种", "insutype", 140);
            AddDGVColumn(dgv, "缴费账目所属类型", "clct_type", 140);
            AddDGVColumn(dgv, "缴费标志", "clct_flag", 140);
            AddDGVColumn(dgv, "征缴时间", "clct_time", 300);
            AddDGVColumn(dgv, "开始年月", "accrym_begn", 140);
            AddDGVColumn(dgv, "终止年月", "accrym_end", 140);
            dgv.ColumnHeadersDefaultCellStyle.Font = new Font("宋体", 9F, FontStyle.Bold);
            dgv.ColumnHeadersHeight = 30;

        }
        /// <summary>
        /// 显示年度累计信息
        /// </summary>
        /// <param name="dgv"></param>
        public void setDgvAccumutual(DataGridView dgv)
        {
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Clear();
            // Keys here mix snake_case (psn_no) and camelCase (cumType, insuAdmdvs), so the bound
            // data must use these exact spellings.
            AddDGVColumn(dgv, "险种类型", "insutype", 200);
            AddDGVColumn(dgv, "年度", "year", 100);
            AddDGVColumn(dgv, "人员编号", "psn_no", 300);
            AddDGVColumn(dgv, "累计类别","cumType",300 );
            AddDGVColumn(dgv, "累计值", "cum", 140);
            AddDGVColumn(dgv, "参保地", "insuAdmdvs", 140);
            dgv.ColumnHeadersDefaultCellStyle.Font = new Font("宋体", 9F, FontStyle.Bold);
            dgv.ColumnHeadersHeight = 30;
        }
        /// <summary>
        /// Adds no columns, so after this call the grid has none. With automatic columns off, bound
        /// data shows no columns until another method lays them out.
        /// </summary>
        public void setDgvTurnToOtherHosp(DataGridView dgv)
        {
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Clear();
            dgv.ColumnHeadersDefaultCellStyle.Font = new Font("宋体", 9F, FontStyle.Bold);
            dgv.ColumnHeadersHeight = 30;
        }

    }
}
