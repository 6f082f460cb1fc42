/*
 * Defines the fixed column layouts for the e-prescription grids: HIS visits and fee lines, upload,
 * audit and pre-check records, the prescription query parts, pharmacies and pickup details. Every
 * method follows the same steps: disable auto-generation, clear the columns, then add bound
 * columns in display order. Binding names follow each source's casing: camelCase for HIS and query
 * data, PascalCase for upload records, snake_case for pickup details. A grid shows values only
 * when its source uses exactly these names.
 */
using System.Windows.Forms;

namespace DordaVik.FormSetter
{
    /// <summary>
    /// 电子处方流转窗口的表格列
    /// </summary>
    public partial class GridViewSetter : GridViewSetterBase
    {
        /// <summary>
        /// HIS就诊信息（每行一次就诊及其处方）
        /// </summary>
        public void SetHeaderTextOfHISRegister(DataGridView dgv)
        {
            // Turned off before adding columns so a later DataSource binding adds none of its own.
            dgv.AutoGenerateColumns = false;
            // Clearing first lets the method be called repeatedly on one grid without duplicate
            // columns.
            dgv.Columns.Clear();
            // ID identifies the prescription and admID the visit, so a visit with several
            // prescriptions fills several rows that share admID.
            AddDGVColumn(dgv, "处方ID", "ID", 70);
            AddDGVColumn(dgv, "就诊ID", "admID", 70);
            // No width is passed, so AddDGVColumn's own default width applies.
            AddDGVColumn(dgv, "门诊号", "admNo");
            AddDGVColumn(dgv, "就诊时间", "admTime", 180);
            AddDGVColumn(dgv, "姓名", "patName", 80);
            AddDGVColumn(dgv, "身份证号", "certNo", 180);
            AddDGVColumn(dgv, "就诊科室", "loc");
            AddDGVColumn(dgv, "医生", "doc", 80);
            AddDGVColumn(dgv, "处方号", "prescNo");
            AddDGVColumn(dgv, "开方时间", "prescTime", 180);
            AddDGVColumn(dgv, "处方状态", "prescStatus", 80);
            // The center-side identifiers come last, after the HIS fields.
            AddDGVColumn(dgv, "医保处方号", "hiRxno", 160);
            AddDGVColumn(dgv, "医保就诊ID", "mdtrtID", 160);
        }

        /// <summary>
        /// HIS处方费用明细
        /// </summary>
        public void SetHeaderTextOfHISPrescFee(DataGridView dgv)
        {
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Clear();
            // Order follows a prescription line: item and catalog code, then quantity and price,
            // then dosage instructions.
            AddDGVColumn(dgv, "药品代码", "itemCode");
            AddDGVColumn(dgv, "药品名称", "itemName", 160);
            AddDGVColumn(dgv, "医保目录编码", "hilistCode", 240);
            AddDGVColumn(dgv, "规格", "spec");
            AddDGVColumn(dgv, "剂型", "dosform", 80);
            AddDGVColumn(dgv, "数量", "qty", 60);
            AddDGVColumn(dgv, "单位", "uom", 60);
            AddDGVColumn(dgv, "单价", "price", 70);
            // amount is shown as bound; nothing here derives it from qty and price.
            AddDGVColumn(dgv, "金额", "amount", 70);
            AddDGVColumn(dgv, "单次用量", "sinDoscnt", 80);
            AddDGVColumn(dgv, "频次", "frquName", 90);
            AddDGVColumn(dgv, "用法", "wayName", 80);
            AddDGVColumn(dgv, "天数", "days", 60);
        }

        /// <summary>
        /// 电子处方上传记录（撤销页）
        /// </summary>
        public void SetHeaderTextOfPresUploadInfo(DataGridView dgv)
        {
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Clear();
            // Same records as the audit page, but this layout adds the undo doctor, reason and
            // time.
            AddDGVColumn(dgv, "记录ID", "ID", 70);
            AddDGVColumn(dgv, "医院处方号", "HospRxno");
            AddDGVColumn(dgv, "医保处方号", "HiRxno", 180);
            AddDGVColumn(dgv, "姓名", "PatnName", 80);
            AddDGVColumn(dgv, "证件号码", "Certno", 180);
            AddDGVColumn(dgv, "开方医生", "PrscDrName", 80);
            AddDGVColumn(dgv, "审方药师", "PharName", 80);
            AddDGVColumn(dgv, "处方状态", "RxStasName", 80);
            // Upload shows the bound flag value as it is, without turning it into text.
            AddDGVColumn(dgv, "已上传", "Upload", 60);
            AddDGVColumn(dgv, "上传时间", "OccurTime", 160);
            AddDGVColumn(dgv, "撤销医师", "UndoDrName", 80);
            AddDGVColumn(dgv, "撤销原因", "UndoRea", 160);
            AddDGVColumn(dgv, "撤销时间", "UndoTime", 160);
        }

        /// <summary>
        /// 电子处方上传记录（审核结果页）
        /// </summary>
        public void SetHeaderTextOfPresUploadProcessInfo(DataGridView dgv)
        {
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Clear();
            // Shares its first five columns with the undo page so a record reads the same on both.
            AddDGVColumn(dgv, "记录ID", "ID", 70);
            AddDGVColumn(dgv, "医院处方号", "HospRxno");
            AddDGVColumn(dgv, "医保处方号", "HiRxno", 180);
            AddDGVColumn(dgv, "姓名", "PatnName", 80);
            AddDGVColumn(dgv, "证件号码", "Certno", 180);
            AddDGVColumn(dgv, "处方状态", "RxStasName", 80);
            AddDGVColumn(dgv, "审核状态", "RxChkStasName", 90);
            // The audit opinion gets the widest column in this layout.
            AddDGVColumn(dgv, "审核意见", "RxChkOpnn", 200);
            AddDGVColumn(dgv, "审核时间", "RxChkTime", 160);
            AddDGVColumn(dgv, "上传时间", "OccurTime", 160);
        }

        /// <summary>
        /// 电子处方审核结果(7106)
        /// </summary>
        public void SetHeaderTextOfPresPresAuditResults(DataGridView dgv)
        {
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Clear();
            // Uses camelCase names such as hiRxno, so it binds to query results and not to the
            // PascalCase upload records.
            AddDGVColumn(dgv, "医保处方号", "hiRxno", 180);
            AddDGVColumn(dgv, "就诊ID", "mdtrtId", 160);
            AddDGVColumn(dgv, "姓名", "patnName", 80);
            AddDGVColumn(dgv, "证件号码", "certno", 180);
            // Both the status code and its name are shown side by side.
            AddDGVColumn(dgv, "审核状态代码", "rxChkStasCodg", 100);
            AddDGVColumn(dgv, "审核状态", "rxChkStasName", 90);
            AddDGVColumn(dgv, "审核意见", "rxChkOpnn", 240);
            AddDGVColumn(dgv, "审核时间", "rxChkTime", 160);
            AddDGVColumn(dgv, "审核人", "rxChkUserName", 100);
        }

        /// <summary>
        /// 电子处方上传预核验记录
        /// </summary>
        public void SetHeaderTextOfPresPresCheckInfo(DataGridView dgv)
        {
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Clear();
            AddDGVColumn(dgv, "记录ID", "ID", 70);
            AddDGVColumn(dgv, "医院处方号", "HospRxno");
            AddDGVColumn(dgv, "医保处方号", "HiRxno", 180);
            // Only this layout shows the trace code and the insurance place.
            AddDGVColumn(dgv, "处方追溯码", "RxTraceCode", 160);
            AddDGVColumn(dgv, "就诊ID", "MdtrtID", 160);
            AddDGVColumn(dgv, "姓名", "PatnName", 80);
            AddDGVColumn(dgv, "证件号码", "Certno", 180);
            AddDGVColumn(dgv, "开方科室", "PrscDeptName");
            AddDGVColumn(dgv, "开方医生", "PrscDrName", 80);
            AddDGVColumn(dgv, "审方药师", "PharName", 80);
            AddDGVColumn(dgv, "参保地", "InsuPlcNo", 80);
            AddDGVColumn(dgv, "预核验时间", "OccurTime", 160);
        }

        /// <summary>
        /// 电子处方信息(7105)：处方
        /// </summary>
        public void SetHeaderTextOfPresDataInfo(DataGridView dgv)
        {
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Clear();
            // This and the next three layouts each show one part of the same query result.
            AddDGVColumn(dgv, "医保处方号", "hiRxno", 180);
            AddDGVColumn(dgv, "机构编号", "fixmedinsCode");
            AddDGVColumn(dgv, "机构名称", "fixmedinsName", 160);
            AddDGVColumn(dgv, "开方时间", "prscTime", 160);
            AddDGVColumn(dgv, "处方类别", "rxTypeName", 100);
            AddDGVColumn(dgv, "处方状态", "rxStasName", 80);
            AddDGVColumn(dgv, "取药状态", "rxUsedStasName", 80);
            AddDGVColumn(dgv, "有效天数", "valiDays", 80);
            AddDGVColumn(dgv, "有效截止时间", "valiEndTime", 160);
            // longRxFlag is shown as bound, with no conversion to text.
            AddDGVColumn(dgv, "长期处方", "longRxFlag", 80);
        }

        /// <summary>
        /// 电子处方信息(7105)：处方明细
        /// </summary>
        public void SetHeaderTextOfPresDetlListInfo(DataGridView dgv)
        {
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Clear();
            // Catalog codes get 240, the same width as hilistCode in the HIS fee grid.
            AddDGVColumn(dgv, "医保目录编码", "medListCodg", 240);
            AddDGVColumn(dgv, "药品通用名", "drugGenname", 160);
            AddDGVColumn(dgv, "规格", "drugSpec");
            AddDGVColumn(dgv, "剂型", "drugDosform", 80);
            AddDGVColumn(dgv, "总用量", "drugTotlcnt", 70);
            // Placed right after the total so the quantity reads together with its unit.
            AddDGVColumn(dgv, "单位", "drugTotlcntEmp", 60);
            AddDGVColumn(dgv, "单次用量", "sinDoscnt", 80);
            AddDGVColumn(dgv, "频次", "usedFrquName", 90);
            AddDGVColumn(dgv, "用法", "medcWayDscr", 80);
            AddDGVColumn(dgv, "天数", "medcDays", 60);
            AddDGVColumn(dgv, "生产厂家", "prdrName", 160);
        }

        /// <summary>
        /// 电子处方信息(7105)：就诊信息
        /// </summary>
        public void SetHeaderTextOfPresOtpinfoInfo(DataGridView dgv)
        {
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Clear();
            // One row combines patient, prescriber and diagnosis fields.
            AddDGVColumn(dgv, "门诊号", "iptOtpNo");
            AddDGVColumn(dgv, "姓名", "patnName", 80);
            AddDGVColumn(dgv, "性别", "gend", 60);
            AddDGVColumn(dgv, "年龄", "patnAge", 60);
            AddDGVColumn(dgv, "证件号码", "certno", 180);
            AddDGVColumn(dgv, "医疗类别", "medType", 80);
            AddDGVColumn(dgv, "开方科室", "prscDeptName");
            AddDGVColumn(dgv, "开方医生", "prscDrName", 80);
            AddDGVColumn(dgv, "审方药师", "pharName", 80);
            AddDGVColumn(dgv, "就诊时间", "mdtrtTime", 160);
            AddDGVColumn(dgv, "诊断代码", "diseCodg");
            AddDGVColumn(dgv, "诊断名称", "diseName", 160);
        }

        /// <summary>
        /// 电子处方信息(7105)：诊断
        /// </summary>
        public void SetHeaderTextOfPresDiseListInfo(DataGridView dgv)
        {
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Clear();
            // One row per diagnosis; maindiagFlag and diagSrtNo are shown as bound.
            AddDGVColumn(dgv, "诊断类别", "diagType", 80);
            AddDGVColumn(dgv, "主诊断", "maindiagFlag", 70);
            AddDGVColumn(dgv, "诊断排序", "diagSrtNo", 80);
            AddDGVColumn(dgv, "诊断代码", "diagCode");
            AddDGVColumn(dgv, "诊断名称", "diagName", 160);
            AddDGVColumn(dgv, "诊断科室", "diagDept");
            AddDGVColumn(dgv, "诊断医生", "diagDrName", 80);
            AddDGVColumn(dgv, "诊断时间", "diagTime", 160);
        }

        /// <summary>
        /// 定点药店
        /// </summary>
        public void SetHeaderTextOfStore(DataGridView dgv)
        {
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Clear();
            // Code and phone have no width and use the default.
            AddDGVColumn(dgv, "药店编号", "fixmedinsCode");
            AddDGVColumn(dgv, "药店名称", "fixmedinsName", 200);
            AddDGVColumn(dgv, "地址", "addr", 240);
            AddDGVColumn(dgv, "电话", "tel");
        }

        /// <summary>
        /// 取药结果明细(7107 seltdelts)
        /// </summary>
        public void SetHeaderTextOfTakeDrug(DataGridView dgv)
        {
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Clear();
            // Bound with snake_case names, the only layout in this file that uses them.
            AddDGVColumn(dgv, "医保目录编码", "med_list_codg", 200);
            AddDGVColumn(dgv, "药品通用名", "drug_genname", 160);
            AddDGVColumn(dgv, "数量", "ent_cnt", 60);
            AddDGVColumn(dgv, "取药药店", "fixmedins_name", 200);
            AddDGVColumn(dgv, "结算时间", "setl_time", 160);
        }
    }
}
