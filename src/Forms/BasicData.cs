/*
 * Lets the user browse medical insurance directory data page by page in two grids, one per tab of
 * tabControl1. queryHISInsuDirectory chooses a service code from the selected directory type.
 * Types 0 to 13, and every query on the second tab, go through queryInsuDirectory: it posts the
 * active tab's filters to the paginated directory service and binds the rows to that tab's grid
 * and pager. Higher types on the first tab are sent as an inquiry trade through cBus instead. In
 * both cases setHeaderTxt then applies the column headers for the type and fits the column widths.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DordaVik.Business;
using DordaVik.Common;
using DordaVik.Variables;
using Sunny.UI;
using System;
using System.Data;
using System.Windows.Forms;
using DordaVik.Helper;

namespace DordaVik.Forms
{
    public partial class BasicData : Form
    {
        CenterBusiness cBus = new CenterBusiness();
        HisMainBusiness hBus = new HisMainBusiness();
        HisIrisServices hIS = new HisIrisServices();
        MIIrisServices mIS = new MIIrisServices();
        InvokeHelper invoker = new InvokeHelper();
        InsuServices Iis = new InsuServices();
        AutoResizeForm asc = new AutoResizeForm();
        DataTable dtExport;

        public int insuInfoIndex = 0;/* 医保基础数据使用到的 */
        public int idInfoIndex = 0;/* 医保基础数据使用到的 */
        public JObject joSelectedInsuInfo;

        public BasicData()
        {
            InitializeComponent();
            rbgDirecType.SelectedIndex = 0;
            rbgDirecType_C.SelectedIndex = 0;
            rbSingleDown.Checked = true;
            rbOnlyName.Checked = true;
            // The group is set to 0 before this subscription and to 8 after it, so only the second
            // change can reach rbgDirecType_ValueChanged through this handler.
            rbgDirecType.ValueChanged += new UIRadioButtonGroup.OnValueChanged(this.rbgDirecType_ValueChanged);
            pgDownload.PageChanged += pgDownload_PageChanged;
            pgCenterDirect.PageChanged += pgCenterDirect_PageChanged;
            rbgDirecType.SelectedIndex = 8;
            rbAll.Checked = true;

            // Initial control sizes are recorded first and the automatic sizing is applied second,
            // on the same helper instance.
            asc.controllInitializeSize(this);
            asc.controlAutoSize(this);

            // 设置行政区划
            TextCbd.Text = Global.inf.areaCode;

        }

        /// <summary>
        /// directoryType arrives already shifted by the caller (selected index plus one). On tab 0
        /// only code and name filter the query, and approval number, dosage form, specifications
        /// and manufacturer go out as empty strings.
        /// </summary>
        private void queryInsuDirectory(int currentPage, int pageSize, int directoryType, int interfaceDr, string code)
        {
            try
            {
                string directoryCode = "";
                string directoryName = "";
                string approvalNO = "";
                string dosageForm = "";
                string specifications = "";
                string manufacturers = "";
                UIDataGridView dgv;
                UIPagination pg;
                // The tab index picks the filter boxes and also the grid and pager that receive
                // the result.
                if (tabControl1.SelectedIndex == 0)
                {
                    directoryCode = tbDirectoryCode.Text;
                    directoryName = tbDircetoryName.Text;
                    approvalNO = "";
                    dgv = dgvDirectoy;
                    pg = pgDownload;
                }
                else
                {
                    directoryName = tbCenterDirectoryFilter.Text;
                    directoryCode = tbInsuCode.Text;
                    dgv = dgvCenterDirectory;
                    approvalNO = tbApprovalNO.Text;
                    pg = pgCenterDirect;
                    manufacturers = tbManufacturer.Text;
                    dosageForm = tbDosageForm.Text;
                    specifications = tbSpecifications.Text;
                }
                // Every filter key is always sent, even when empty; interfaceDr travels under the
                // key "directoryDr".
                JObject SendJson = new JObject
                {
                    { "currentPage", currentPage},
                    { "pageSize", pageSize },
                    { "serviceCode",code},
                    { "directoryType",directoryType},
                    { "directoryCode", directoryCode},
                    { "directoryName",directoryName},
                    { "approvalNO",approvalNO},
                    { "dosageForm",dosageForm},
                    { "specifications",specifications},
                    { "manufacturers",manufacturers},
                    { "directoryDr",interfaceDr}
                };

                JObject recv = mIS.getMIDirectoryByPagination(SendJson);

                // A non-"0" errorCode stops here and leaves the grid showing its previous rows.
                if (recv["errorCode"].ToString() != "0")
                {
                    MessageBox.Show("IRIS数据返回错误:" + recv["errorMessage"].ToString());
                    return;
                }
                // A missing rows node is reported as a nonexistent node and also leaves the grid
                // unchanged.
                if (recv["result"]["rows"] == null)
                {
                    MessageBox.Show("该节点不存在");
                    return;
                }
                // Only a total of "0" clears the grid, so a stale page is not left visible after
                // an empty search.
                if (recv["result"]["total"].ToString() == "0")
                {
                    MessageBox.Show("未查询到数据");
                    dgv.DataSource = null;
                    return;
                }
                DataTable dt = (DataTable)recv["result"]["rows"].ToObject(typeof(DataTable));
                // The pager gets the server's total, not the row count of this page. For example,
                // total 235 with pageSize 20 gives the pager the whole result set to page through
                // while the grid holds at most 20 rows.
                int counts = int.Parse(recv["result"]["total"].ToString());
                pg.TotalCount = counts;
                pg.PageSize = pageSize;
                dgv.DataSource = dt;
                // Only the first column is locked; the other bound columns stay editable.
                dgv.Columns[0].ReadOnly = true;
            }
            catch (Exception ex)
            {
                // Missing keys in the response also end here, because indexing a null token
                // throws, so every failure becomes a message box.
                MessageBox.Show("查询异常：" + ex.Message);
            }
        }
        /// <summary>
        /// directoryType here is the unshifted 0-based index. Cases 3 to 7 share the diagnosis
        /// headers. Any value outside 0 to 20 leaves headers as bound, but the widths are still
        /// adapted.
        /// </summary>
        private void setHeaderTxt(int directoryType, UIDataGridView dgv)
        {
            FormSetter.GridViewSetter g = new FormSetter.GridViewSetter();
            switch (directoryType)
            {
                case 0:
                    //药品目录
                    g.SetHeaderTextOfDrug(dgv);
                    break;
                case 1:
                    //诊疗目录
                    g.SetHeaderTextOfMedicalService(dgv);
                    break;

                case 2:
                    //耗材目录
                    g.SetHeaderTextOfMaterials(dgv);
                    break;

                case 3:
                    //治挂中医病种
                    g.SetHeaderTextOfDiagnose(dgv);
                    break;
                case 4:
                    //治挂西医病种
                    g.SetHeaderTextOfDiagnose(dgv);
                    break;
                case 5:
                    //门诊慢特大病病种
                    g.SetHeaderTextOfDiagnose(dgv);
                    break;
                case 6:
                    //住院按病种疾病付费
                    g.SetHeaderTextOfDiagnose(dgv);
                    break;
                case 7:
                    //日间手术病种
                    g.SetHeaderTextOfDiagnose(dgv);
                    break;
                case 8:
                    //字典
                    g.SetHeaderTextOfDictionary(dgv);
                    break;
                case 9:
                    //中药材
                    g.SetHeaderTextOfChineseMedicine(dgv);
                    break;
                case 10:
                    //中药制剂
                    g.SetHeaderTextOfPreparation(dgv);
                    break;
                case 11:
                    //肿瘤形态
                    g.SetHeaderTextOfTumorMorphology(dgv);
                    break;

                case 12:
                    // 中医诊断
                    g.SetHeaderTextOfChineseDiagnose(dgv);
                    break;
                case 13:
                    // 中医证候
                    g.SetHeaderTextOfTCMSyndrome(dgv);
                    break;
                case 14:
                    // 中医药民族药
                    g.SetHeaderTextOfEthnicMedicine(dgv);
                    break;
                case 15:
                    // 医保目录
                    g.SetHeaderTextOfMedInsuCatalog(dgv);
                    break;
                case 16:
                    // 医保目录对照
                    g.SetHeaderTextOfMedInsuCorrespondence(dgv);
                    break;
                case 17:
                    // 医疗机构目录对照
                    g.SetHeaderTextOfMedInstCorrespondence(dgv);
                    break;
                case 18:
                    // 医保机构、定点类型、定点机构、定点产品对应
                    g.SetHeaderTextOfMedInsuFixedPrice(dgv);
                    break;
                case 19:
                    // 医保统筹定点与甲类自付比例对应
                    g.SetHeaderTextOfMedInsuFirstPayProportion(dgv);
                    break;
                case 20:
                    // 医疗机构
                    g.SetHeaderTextOfMedicalInstitution(dgv);
                    break;
            }
            g.DatagridviewColumnWidthAdaptation(dgv);
        }
        /// <summary>
        /// On tab 0 the radio group decides both the service code and the route. Index 20 maps to
        /// "090100XX", index 8 to "09010043", and everything else keeps the default "09010042". Tab
        /// 1 always uses the default code.
        /// </summary>
        private void queryHISInsuDirectory(int directoryType, int pageIndex, int count, UIDataGridView dgv, int interfaceDr)
        {
            string code = "09010042";
            if (tabControl1.SelectedIndex == 0)
            {
                if (rbgDirecType.SelectedIndex == 20)
                {
                    code = "090100XX";
                }
                else if (rbgDirecType.SelectedIndex == 8)
                {
                    code = "09010043";
                }
                else
                {
                    code = "09010042";
                }
                // Indexes 0 to 13 use the paginated service with directoryType + 1, so type 0 is
                // sent as 1 and type 8 as 9, while the headers use the unshifted value.
                if (rbgDirecType.SelectedIndex <= 13)
                {
                    queryInsuDirectory(pageIndex, count, directoryType + 1, interfaceDr, code);
                    setHeaderTxt(directoryType, dgv);
                }
                else
                {
                    // For indexes above 13, GetInput supplies both the request body and the trade
                    // to invoke. An infcode of "0" is treated as success.
                    dynamic input = GetInput(rbgDirecType.SelectedIndex, out TradeEnum teEnum);
                    JObject result = cBus.InvokeMedicalInsuranceInquiry(teEnum, input);
                    if (result["infcode"].ToString() == "0")
                    {
                        try
                        {
                            // Results on this route always land in the download grid, whatever
                            // grid was passed in.
                            dgv = dgvDirectoy;
                            DataTable ds;
                            if (rbgDirecType.SelectedIndex == 20)
                            {
                                // Index 20 reads output.medinsinfo and has no server-side count,
                                // so the pager is fixed at 50 total with 50 per page: a single
                                // page. The empty check runs after the conversion and only shows a
                                // message.
                                ds = (DataTable)result["output"]["medinsinfo"].ToObject(typeof(DataTable));
                                if (result["output"]["medinsinfo"].ToString() == "")
                                {
                                    MessageBox.Show("查询成功,但返回结果集为空！");
                                }
                                pgDownload.TotalCount = 50;
                                pgDownload.PageSize = 50;
                            }
                            else
                            {
                                // The other trades report paging in output.recordCounts and rows
                                // in output.data, and a count of "0" still binds an empty table.
                                string totalPage = result["output"]["pages"].ToString();
                                string totalCount = result["output"]["recordCounts"].ToString();
                                ds = (DataTable)result["output"]["data"].ToObject(typeof(DataTable));
                                if (totalCount == "0")
                                {
                                    MessageBox.Show("查询成功,但返回结果集为空！");
                                }
                                pgDownload.TotalCount = int.Parse(totalCount);
                                // The page size comes from the TexBYSJL text box. Non-numeric text
                                // makes int.Parse throw, which is caught below and shown as a
                                // query error.
                                pgDownload.PageSize = int.Parse(TexBYSJL.Text);
                            }
                            dgv.DataSource = ds;
                            dgv.Columns[0].ReadOnly = true;
                            setHeaderTxt(rbgDirecType.SelectedIndex, dgv);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("查询异常：" + ex.Message);
                        }
                    }
                    else
                    {
                        // On failure only the trade code is shown, and the early return also skips
                        // the width adaptation at the end of the method.
                        string errorMessage = "调用交易" + teEnum.GetCode() + "出现错误，请查看日志！";
                        MessageBox.Show(errorMessage);
                        return;
                    }
                }
            }
            else
            {
                // The center tab ignores the radio group's special codes and always queries with
                // "09010042".
                queryInsuDirectory(pageIndex, count, directoryType + 1, interfaceDr, code);
                setHeaderTxt(directoryType, dgv);
            }

            // Reached on every path except the failed trade, so dgvCenterDirectory is refitted
            // even after a tab 0 query.
            FormSetter.GridViewSetter g = new FormSetter.GridViewSetter();
            g.DatagridviewColumnWidthAdaptation(dgvCenterDirectory);


        }


    }
}
