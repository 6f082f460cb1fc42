/*
 * Sets Chinese headers on basic-data grids whose columns were generated by data binding, so it
 * must run after binding. Every public method passes name/header pairs to setHeaderTextOfColumns,
 * which renames only columns that exist; one pair list can therefore serve grids with different
 * columns. The directory kinds share one layout through setHeaderTextOfDirectory and vary only the
 * name prefix and four descriptive headings. Seven center-query grids share centerQueryHeaders.
 * DatagridviewColumnWidthAdaptation is separate and sizes columns and rows after the headers are
 * set.
 */
using System.Windows.Forms;

namespace DordaVik.FormSetter
{
    /// <summary>
    /// 医保基础数据窗口的表格：在绑定生成的列上设置标题，并按内容调整列宽
    /// </summary>
    public partial class GridViewSetter : GridViewSetterBase
    {
        // 中心查询（1304、1312、1316-1319、1201）返回的字段与标题
        static readonly string[] centerQueryHeaders = {
            "med_list_codg", "医疗目录编码", "hilist_code", "医保目录编码", "hilist_name", "医保目录名称",
            "drug_prodname", "药品商品名", "genname_codg", "通用名编号", "drug_genname", "药品通用名", "ethdrug_type", "民族药种类",
            "drug_dosform", "剂型", "drug_spec", "规格", "prodentp_name", "生产企业",
            "insu_admdvs", "参保机构医保区划", "list_type", "目录类别", "med_chrgitm_type", "医疗收费项目类别", "chrgitm_lv", "收费项目等级",
            "lmt_used_flag", "限制使用标志", "medins_list_codg", "定点医药机构目录编号", "medins_list_name", "定点医药机构目录名称",
            "hilist_lmtpric_type", "医保目录限价类型", "overlmt_dspo_way", "超限处理方式", "hilist_pric_uplmt_amt", "医保目录定价上限金额",
            "selfpay_prop_psn_type", "自付比例人员类别", "selfpay_prop_type", "目录自付比例类别", "selfpay_prop", "自付比例",
            "fixmedins_code", "定点医药机构编号", "fixmedins_name", "定点医药机构名称", "uscc", "统一社会信用代码",
            "fixmedins_type", "定点医疗服务机构类型", "hosp_lv", "医院等级",
            "begndate", "开始日期", "enddate", "结束日期", "vali_flag", "有效标志", "ver", "版本号", "updt_time", "更新时间" };

        public void SetHeaderTextOfDrug(DataGridView dgv)
        {
            // The prefix 药品 gives the headers 药品编码 and 药品名称. The other four arguments head
            // Specifications, DosageForm, Manufacturers and ApprovalNO, in that order.
            setHeaderTextOfDirectory(dgv, "药品", "规格", "剂型", "生产企业", "批准文号");
        }

        public void SetHeaderTextOfMedicalService(DataGridView dgv)
        {
            // The same columns carry service headings: Specifications shows 计价单位 and DosageForm
            // shows 项目内涵.
            setHeaderTextOfDirectory(dgv, "项目", "计价单位", "项目内涵", "除外内容", "说明");
        }

        public void SetHeaderTextOfMaterials(DataGridView dgv)
        {
            // Specifications shows 规格型号 and DosageForm shows 材质 for consumables.
            setHeaderTextOfDirectory(dgv, "耗材", "规格型号", "材质", "生产企业", "注册备案号");
        }

        public void SetHeaderTextOfDiagnose(DataGridView dgv)
        {
            // The column names keep the drug-shaped layout and only the headings change, so
            // Specifications shows 类目 and DosageForm shows 亚目.
            setHeaderTextOfDirectory(dgv, "病种", "类目", "亚目", "备注", "说明");
        }

        public void SetHeaderTextOfDictionary(DataGridView dgv)
        {
            // Dictionary rows do not use the directory layout, so their pairs are listed directly.
            setHeaderTextOfColumns(dgv, "ID", "序号", "DicType", "字典类型", "Code", "字典值", "Name", "字典名称",
                "ParentValue", "父字典值", "Sort", "排序", "ValiFlag", "有效标志");
        }

        public void SetHeaderTextOfChineseMedicine(DataGridView dgv)
        {
            // DosageForm shows 炮制方法 and Manufacturers shows 产地.
            setHeaderTextOfDirectory(dgv, "中药饮片", "规格", "炮制方法", "产地", "批准文号");
        }

        public void SetHeaderTextOfPreparation(DataGridView dgv)
        {
            // Manufacturers shows 医疗机构 for in-house preparations.
            setHeaderTextOfDirectory(dgv, "制剂", "规格", "剂型", "医疗机构", "批准文号");
        }

        public void SetHeaderTextOfTumorMorphology(DataGridView dgv)
        {
            // Specifications and DosageForm show 分类 and 亚类.
            setHeaderTextOfDirectory(dgv, "肿瘤形态学", "分类", "亚类", "备注", "说明");
        }

        public void SetHeaderTextOfChineseDiagnose(DataGridView dgv)
        {
            // Specifications shows 科别 here.
            setHeaderTextOfDirectory(dgv, "中医疾病", "科别", "类目", "备注", "说明");
        }

        public void SetHeaderTextOfTCMSyndrome(DataGridView dgv)
        {
            // DosageForm shows 属性 here.
            setHeaderTextOfDirectory(dgv, "中医证候", "类目", "属性", "备注", "说明");
        }

        public void SetHeaderTextOfEthnicMedicine(DataGridView dgv)
        {
            // Uses the shared list; entries for fields this query does not return find no column
            // and are skipped.
            setHeaderTextOfColumns(dgv, centerQueryHeaders);
        }

        public void SetHeaderTextOfMedInsuCatalog(DataGridView dgv)
        {
            // Same shared list as above; only the columns present are renamed.
            setHeaderTextOfColumns(dgv, centerQueryHeaders);
        }

        public void SetHeaderTextOfMedInsuCorrespondence(DataGridView dgv)
        {
            setHeaderTextOfColumns(dgv, centerQueryHeaders);
        }

        public void SetHeaderTextOfMedInstCorrespondence(DataGridView dgv)
        {
            setHeaderTextOfColumns(dgv, centerQueryHeaders);
        }

        public void SetHeaderTextOfMedInsuFixedPrice(DataGridView dgv)
        {
            setHeaderTextOfColumns(dgv, centerQueryHeaders);
        }

        public void SetHeaderTextOfMedInsuFirstPayProportion(DataGridView dgv)
        {
            setHeaderTextOfColumns(dgv, centerQueryHeaders);
        }

        public void SetHeaderTextOfMedicalInstitution(DataGridView dgv)
        {
            setHeaderTextOfColumns(dgv, centerQueryHeaders);
        }

        public void SetHeaderTextOfMapping_HisDirectory(DataGridView dgv)
        {
            // The pairs must match the bound column names exactly as written, or the header is
            // left unchanged.
            setHeaderTextOfColumns(dgv, "itemCode", "HIS项目编码", "itemDesc", "HIS项目名称", "spec", "规格", "uom", "单位", "price", "单价",
                "pprovalNo", "批准文号", "manufacturer", "生产厂家", "insuCode", "医保编码", "insuName", "医保名称",
                "flag", "对照状态", "UploadState", "上传状态", "ID", "HIS项目ID", "MapID", "对照ID", "HisCode", "对照HIS编码");
        }

        /// <summary>
        /// 各列按标题与内容的宽度自适应；行高至少为字高的1.5倍，字形较高的中文也能显示
        /// </summary>
        public void DatagridviewColumnWidthAdaptation(DataGridView dgv)
        {
            // AllCells measures the header and every cell, so the cost grows with the row count.
            dgv.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            // Uses the first font that is set. Example: a font height of 16 gives a minimum row
            // height of 24.
            int height = (dgv.RowsDefaultCellStyle.Font ?? dgv.DefaultCellStyle.Font ?? dgv.Font).Height * 3 / 2;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                // Only raises short rows and never shrinks rows that are already taller.
                if (row.Height < height) row.Height = height;
            }
        }

        // 目录（平台 09010042 的行）：kind 为编码、名称的前缀，其余为该类目录四个描述列的标题
        private void setHeaderTextOfDirectory(DataGridView dgv, string kind, string spec, string form, string maker, string aprv)
        {
            setHeaderTextOfColumns(dgv, "medInsuDirectoryID", "目录ID", "Code", kind + "编码", "Name", kind + "名称",
                "Specifications", spec, "DosageForm", form, "Manufacturers", maker, "ApprovalNO", aprv,
                "ListType", "目录类别", "ChargeItemType", "收费项目类别", "ChargeItemLevel", "收费项目等级", "CeilingPrice", "最高限价",
                "StartDate", "开始日期", "EndDate", "结束日期", "VersionNO", "版本号");
        }

        // pairs 为 列名, 标题, 列名, 标题…；表格中没有的列跳过
        private void setHeaderTextOfColumns(DataGridView dgv, params string[] pairs)
        {
            // Stepping in twos while i+1 is in range ignores a trailing name with no header; five
            // entries give the pairs 0-1 and 2-3.
            for (int i = 0; i + 1 < pairs.Length; i += 2)
            {
                // Contains is checked first so an absent column is skipped instead of the indexer
                // failing.
                if (dgv.Columns.Contains(pairs[i])) dgv.Columns[pairs[i]].HeaderText = pairs[i + 1];
            }
        }
    }
}
