/*
 * Lays out the result grids of the center query form. Each method switches the grid to manual
 * columns, clears it, and appends text columns in display order. Every column is 300 pixels wide
 * and has a Chinese header bound to a snake_case field of the service result. One method covers
 * the first result set, one covers settlement records, and one covers per-fund settlement detail.
 * Calling the matching method decides which fields are shown, because with auto-generation off,
 * fields without a column here do not appear.
 */
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DordaVik.Helper;
using DordaVik.FormSetter;
using DordaVik.Business;

namespace DordaVik.Forms.Setters.CenterQuery
{
    public class GridViewSetter: GridViewSetterBase
    {
        /// <summary>
        /// 设置DataGridView的列
        /// </summary>
        /// <param name="dgv"></param>
        public void SetHeaderTextOfResult1(DataGridView dgv)
        {
            // Turning off auto-generation keeps a bound DataSource from adding a column for every
            // field in the result, so only the columns listed below appear.
            dgv.AutoGenerateColumns = false;
            // Clearing first lets the same grid switch between layouts. Without it, a second call
            // would append another full set after the existing columns.
            dgv.Columns.Clear();

            AddDGVColumn(dgv, "人员编号", "psn_no", 300);
            AddDGVColumn(dgv, "证件类型", "psn_cert_type", 300);
            AddDGVColumn(dgv, "证件号码", "certno", 300);
            AddDGVColumn(dgv, "医疗类别", "med_type", 300);
            AddDGVColumn(dgv, "定点医药机构编号", "fixmedins_code", 300);
            AddDGVColumn(dgv, "定点医药机构名称", "fixmedins_name", 300);
            // This set binds the disease code to dise_codg, whereas the settlement layout uses
            // dise_code, so each name must match the field of its own result.
            AddDGVColumn(dgv, "病种编码", "dise_codg", 300);
            AddDGVColumn(dgv, "病种名称", "dise_name", 300);
            AddDGVColumn(dgv, "诊断编码", "diag_code", 300);
            AddDGVColumn(dgv, "诊断名称", "diag_name", 300);
            AddDGVColumn(dgv, "医保目录编码", "hilist_code", 300);
            AddDGVColumn(dgv, "医保目录名称", "hilist_name", 300);
            AddDGVColumn(dgv, "数量", "cnt", 300);
            AddDGVColumn(dgv, "剂型名称", "dosform_name", 300);
            AddDGVColumn(dgv, "规格", "spec", 300);
            AddDGVColumn(dgv, "单次剂量描述", "sin_dos_dscr", 300);
            AddDGVColumn(dgv, "使用频次描述", "used_frqu_dscr", 300);
            AddDGVColumn(dgv, "周期天数", "prd_days", 300);
            AddDGVColumn(dgv, "用药途径描述", "medc_way_dscr", 300);
            // Dates and times show exactly as the bound values arrive, since no format is set on
            // these text columns.
            AddDGVColumn(dgv, "开始日期", "begndate", 300);
            AddDGVColumn(dgv, "结束日期", "enddate", 300);
            AddDGVColumn(dgv, "结算时间", "setl_time", 300);
            AddDGVColumn(dgv, "结算ID", "setl_id", 300);
        }

        /// <summary>
        /// 设置DataGridView的列
        /// </summary>
        /// <param name="dgv"></param>
        public void SetHeaderTextOfSettlResult3(DataGridView dgv)
        {
            // Uses the same set-up as the first layout, with manual columns and a cleared grid
            // before the settlement fields are added.
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Clear();
            // Here the settlement ID is the first column, while in the first layout it comes last.
            AddDGVColumn(dgv, "结算ID", "setl_id", 300);
            AddDGVColumn(dgv, "就诊ID", "mdtrt_id", 300);
            AddDGVColumn(dgv, "人员编号", "psn_no", 300);
            AddDGVColumn(dgv, "人员姓名", "psn_name", 300);
            AddDGVColumn(dgv, "人员证件类型", "psn_cert_type", 300);
            AddDGVColumn(dgv, "证件号码", "certno", 300);
            AddDGVColumn(dgv, "性别", "gend", 300);
            AddDGVColumn(dgv, "民族", "naty", 300);
            AddDGVColumn(dgv, "出生日期", "brdy", 300);
            AddDGVColumn(dgv, "年龄", "age", 300);
            AddDGVColumn(dgv, "险种类型", "insutype", 300);
            AddDGVColumn(dgv, "人员类别", "psn_type", 300);
            AddDGVColumn(dgv, "公务员标志", "cvlserv_flag", 300);
            AddDGVColumn(dgv, "灵活就业标志", "flxempe_flag", 300);
            AddDGVColumn(dgv, "新生儿标志", "new_flag", 300);
            AddDGVColumn(dgv, "参保机构医保区划", "insu_optins", 300);
            AddDGVColumn(dgv, "单位名称", "emp_name", 300);
            AddDGVColumn(dgv, "支付地点类别", "pay_loc", 300);
            AddDGVColumn(dgv, "定点医药机构编号", "fixmedins_code", 300);
            AddDGVColumn(dgv, "定点医药机构名称", "fixmedins_name", 300);
            AddDGVColumn(dgv, "医院等级", "hosp_lv", 300);
            AddDGVColumn(dgv, "定点归属机构", "fixmedins_poolarea", 300);
            AddDGVColumn(dgv, "限价医院等级", "lmtpric_hosp_lv", 300);
            AddDGVColumn(dgv, "起付线医院等级", "dedc_hosp_lv", 300);
            AddDGVColumn(dgv, "开始日期", "begndate", 300);
            AddDGVColumn(dgv, "结束日期", "enddate", 300);
            AddDGVColumn(dgv, "结算时间", "setl_time", 300);
            AddDGVColumn(dgv, "就诊凭证类型", "dtrt_cert_type", 300);
            AddDGVColumn(dgv, "医疗类别", "med_type", 300);
            AddDGVColumn(dgv, "清算类别", "clr_type", 300);
            AddDGVColumn(dgv, "清算方式", "clr_way", 300);
            AddDGVColumn(dgv, "清算经办机构", "clr_optins", 300);
            // Amount columns from here on are plain text columns with no number format or
            // alignment, so values show as the data gives them.
            AddDGVColumn(dgv, "医疗费总额", "medfee_sumamt", 300);
            AddDGVColumn(dgv, "全自费金额", "fulamt_ownpay_amt", 300);
            AddDGVColumn(dgv, "超限价自费费用", "overlmt_selfpay", 300);
            AddDGVColumn(dgv, "先行自付金额", "preselfpay_amt", 300);
            AddDGVColumn(dgv, "符合政策范围金额", "inscp_scp_amt", 300);
            AddDGVColumn(dgv, "实际支付起付线", "act_pay_dedc", 300);
            AddDGVColumn(dgv, "基本医疗保险统筹基金支出", "hifp_pay", 300);
            AddDGVColumn(dgv, "基本医疗保险统筹基金支付比例", "pool_prop_selfpay", 300);
            AddDGVColumn(dgv, "公务员医疗补助资金支出", "cvlserv_pay", 300);
            AddDGVColumn(dgv, "企业补充医疗保险基金支出", "hifes_pay", 300);
            AddDGVColumn(dgv, "居民大病保险资金支出", "hifmi_pay", 300);
            AddDGVColumn(dgv, "职工大额医疗费用补助基金支出", "hifob_pay", 300);
            AddDGVColumn(dgv, "医疗救助基金支出", "maf_pay", 300);
            AddDGVColumn(dgv, "优抚对象基金支出", "PREF_FUND_PAY", 300);
            AddDGVColumn(dgv, "其他支出", "oth_pay", 300);
            AddDGVColumn(dgv, "基金支付总额", "fund_pay_sumamt", 300);
            AddDGVColumn(dgv, "个人支付金额", "psn_pay", 300);
            AddDGVColumn(dgv, "个人账户支出", "acct_pay", 300);
            AddDGVColumn(dgv, "现金支付金额", "cash_payamt", 300);
            AddDGVColumn(dgv, "余额", "balc", 300);
            AddDGVColumn(dgv, "个人账户共济支付金额", "acct_mulaid_pay", 300);
            AddDGVColumn(dgv, "医药机构结算ID", "medins_setl_id", 300);
            AddDGVColumn(dgv, "退费结算标志", "refd_setl_flag", 300);
            AddDGVColumn(dgv, "年度", "year", 300);
            AddDGVColumn(dgv, "病种编码", "dise_code", 300);
            AddDGVColumn(dgv, "病种名称", "dise_name", 300);
            AddDGVColumn(dgv, "发票号", "invono", 300);
            AddDGVColumn(dgv, "经办人ID", "opter_id", 300);
            AddDGVColumn(dgv, "经办人姓名", "opter_name", 300);
            AddDGVColumn(dgv, "经办时间", "opt_time", 300);
        }

        /// <summary>
        /// 设置DataGridView的列
        /// </summary>
        /// <param name="dgv"></param>
        public void SetHeaderTextOfSettlResultDetail3(DataGridView dgv)
        {
            // Detail rows are per fund, each naming a fund type and its payment, so this grid has
            // only six columns and is cleared first like the other grids.
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Clear();
            AddDGVColumn(dgv, "基金支付类型", "fund_pay_type", 300);
            AddDGVColumn(dgv, "符合政策范围金额", "inscp_scp_amt", 300);
            AddDGVColumn(dgv, "本次可支付限额金额", "crt_payb_lmt_amt", 300);
            AddDGVColumn(dgv, "基金支付金额", "fund_payamt", 300);
            AddDGVColumn(dgv, "基金支付类型名称", "fund_pay_type_name", 300);
            AddDGVColumn(dgv, "结算过程信息", "setl_proc_info", 300);
        }
    }
}
