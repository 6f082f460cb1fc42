/*
 * Runs an insurance electronic-prescription workflow for one patient visit. The HIS visit and
 * prescription grids are loaded first, and selecting a visit row sets presNo, presAdmID and
 * related fields that every later step reads. Pre-check (7101), signing (7102) and upload (7103)
 * then call the centre service in that order: signing reads back the stored pre-check record for
 * presNo, and upload reads both the pre-check and signature records. Each result is logged through
 * the IRIS services. Revoke (7104) works from the upload-record grid filled by the query button,
 * using the doctor picked in the lookup box, and it also updates HIS prescription status.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using DordaVik.Business;
using DordaVik.Common;
using DordaVik.FormSetter;
using DordaVik.Helper;
using DordaVik.Variables;

namespace DordaVik.Forms
{
    public partial class PrescriptionCirculation : Form
    {
        private Sunny.UI.UITabControl tc_Main;
        private TabPage tb_PresUpload;
        private Sunny.UI.UIPanel uiPanel1;
        private Sunny.UI.UIButton btnClose;
        private Sunny.UI.UIButton btnPresUpload;
        private TabPage tb_CancelPres;
        private TabPage tb_PresInfo;
        private TabPage tb_PresToExaInfo;
        private Sunny.UI.UIButton btnUpload_Pre;
        private Sunny.UI.UIButton btnGetInfo;
        private Sunny.UI.UIGroupBox gb_Prescription;
        private Sunny.UI.UITextBox tb_CertNo;
        private Sunny.UI.UILabel uiLabel2;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UIDatetimePicker dtED;
        private Sunny.UI.UIDatetimePicker dtST;
        private Sunny.UI.UIDataGridView dgv_PrescriptionInfo;
        private Sunny.UI.UIGroupBox gb_HISInsuReg;
        private Sunny.UI.UIDataGridView dgv_HISRegInfo;
        private Sunny.UI.UIPanel uiPanel2;
        private Sunny.UI.UILabel uiLabel3;
        private Sunny.UI.UILabel uiLabel4;
        private Sunny.UI.UIDatetimePicker dt_Et;
        private Sunny.UI.UIDatetimePicker dt_St;
        private Sunny.UI.UITextBox tb_CertnoQuery;
        private Sunny.UI.UIButton btnQuery;
        private Sunny.UI.UIButton uiButton3;
        private Sunny.UI.UIButton btnCancel;
        private Sunny.UI.UIDataGridView dgv_Master;
        private Sunny.UI.UIButton btnElcSign;
        private Sunny.UI.UIRadioButtonGroup rg_type;
        private Sunny.UI.UIRichTextBox rtb_CancelReason;
        public PTControl.DBLookupCombox cbx_DocInfo;
        private Label label4;
        private Sunny.UI.UIPanel uiPanel3;
        private Sunny.UI.UILabel uiLabel5;
        private Sunny.UI.UILabel uiLabel6;
        private Sunny.UI.UIDatetimePicker dt_ET_Process;
        private Sunny.UI.UIDatetimePicker dt_ST_Process;
        private Sunny.UI.UITextBox uiTextBox1;
        private Sunny.UI.UIButton btn_QueryUploadInfo;
        private Sunny.UI.UIButton uiButton4;
        private Sunny.UI.UIButton uiButton5;
        private Sunny.UI.UIGroupBox uiGroupBox2;
        private Sunny.UI.UIGroupBox uiGroupBox1;
        private Sunny.UI.UIDataGridView dgv_PresUploadInfo;
        private Sunny.UI.UIGroupBox uiGroupBox4;
        private Sunny.UI.UITabControl uiTabControl2;
        private TabPage tp_PresMain;
        private Sunny.UI.UIDataGridView dgv_Main_tb;
        private TabPage tp_DetlList;
        private Sunny.UI.UIDataGridView dgv_DetlList_tb;
        private TabPage tp_Otpinfo;
        private Sunny.UI.UIDataGridView dgv_Otpinfo_tb;
        private TabPage tp_DiseList;
        private Sunny.UI.UIDataGridView dgv_DiseList_tb;
        private Sunny.UI.UIGroupBox uiGroupBox3;
        private Sunny.UI.UIDataGridView dgv_PresPreChekInfo;
        private Sunny.UI.UIPanel uiPanel4;
        private Sunny.UI.UILabel uiLabel7;
        private Sunny.UI.UILabel uiLabel8;
        private Sunny.UI.UIDatetimePicker dt_ET_PPC;
        private Sunny.UI.UIDatetimePicker dt_ST_PPC;
        private Sunny.UI.UITextBox tb_PresCertNo;
        private Sunny.UI.UIButton tb_QueryPresPreCheck;
        private Sunny.UI.UIButton uiButton6;
        private Sunny.UI.UIButton btn_InsuQuery;
        private TabPage tb_QueryDrug;
        private Sunny.UI.UIGroupBox gbStoreAndDrug;
        private Sunny.UI.UITabControl uiTabControl1;
        private TabPage tabPage1;
        private Sunny.UI.UIDataGridView dgvStore;
        private TabPage tabPage2;
        private Sunny.UI.UIDataGridView dgvInventory;
        private Sunny.UI.UIGroupBox gbRxInfo;
        private Sunny.UI.UIDataGridView dgvRxDetail;
        private Sunny.UI.UIPanel uiPanel5;
        private Sunny.UI.UILabel uiLabel9;
        private Sunny.UI.UITextBox tbHiRxno;
        private Sunny.UI.UIButton btnQueryRxInfo;
        private Sunny.UI.UIButton btnClose_5;
        private Sunny.UI.UIButton btnQueryDrugStoreInfo;
        private Sunny.UI.UIButton btnQueryStoreDrug;
        private Sunny.UI.UILabel uiLabel11;
        private Sunny.UI.UITextBox tbPageSize;
        private Sunny.UI.UILabel uiLabel10;
        private Sunny.UI.UITextBox tbPageNum;
        private Sunny.UI.UITabControl uiTabControl3;
        private TabPage tpAuthResult;
        private Sunny.UI.UIDataGridView dgv_PresAuditResults;
        private TabPage tpTakeDrugResult;
        private Sunny.UI.UIButton btnTakeDrug;
        private Sunny.UI.UIDataGridView dgvTakeDrugResult;
        private Panel panel1;
        private Sunny.UI.UILabel uiLabel17;
        private Sunny.UI.UITextBox tbRxUseStateName_3;
        private Sunny.UI.UILabel uiLabel16;
        private Sunny.UI.UITextBox tbRxUseStateNO_3;
        private Sunny.UI.UILabel label111;
        private Sunny.UI.UITextBox tbRxStateName_3;
        private Sunny.UI.UILabel uiLabel14;
        private Sunny.UI.UITextBox tbRxStateCode;
        private Sunny.UI.UILabel uiLabel13;
        private Sunny.UI.UITextBox tbSettlTime_3;
        private Sunny.UI.UILabel uiLabel12;
        private Sunny.UI.UITextBox tbHiRxNO_3;

        /// <summary>
        /// Service helpers shared by all handlers: HIS lookups, IRIS record storage, and the centre
        /// or insurance calls made through invoker.
        /// </summary>
        CenterBusiness cBus = new CenterBusiness();
        HisMainBusiness hBus = new HisMainBusiness();
        HisIrisServices hIS = new HisIrisServices();
        MIIrisServices mIS = new MIIrisServices();
        InvokeHelper invoker = new InvokeHelper();
        public string patInfo = "";
        public string ReadCardOutParam = "";
        public string CertNo = "";
        public string presAdmLoc = "";
        public string presAdmDoc = "";
        public string presAdmID = "";
        /// <summary>
        /// Prescription number of the selected visit; while it is empty, the pre-check, sign and
        /// upload handlers refuse to run. Revoke overwrites it with the HospRxno of the chosen
        /// upload record, so later steps then act on that prescription.
        /// </summary>
        public string presNo = "";
        /// <summary>
        /// Passed with status "B" to the HIS status update after a successful upload.
        /// </summary>
        public string hiRxno = "";
        //医师信息
        public string DrCode = "";
        /// <summary>
        /// These doctor fields are filled only by cbx_DocInfo_AfterSelector and are sent in the
        /// revoke request; DrName is also compared with the lookup box text before revoking.
        /// </summary>
        public string DrName = "";
        public string DrInsuCode = "";
        public string DrCertNo = "";
        public string HospRxno = "";
        /// <summary>
        /// Resize helper; it first records control sizes, then scales them to the form, both here
        /// and in the Load handler.
        /// </summary>
        private AutoResizeForm asc = new AutoResizeForm();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// When PatInfo is non-empty, the constructor queries HIS visits for it over the current
        /// month and preloads the first visit's prescription lines, as a cell click would.
        /// </summary>
        public PrescriptionCirculation(string PatInfo = "")
        {
            InitializeComponent();
            asc.controllInitializeSize(this);
            asc.controlAutoSize(this);

            GridViewSetter gridViewSetter = new GridViewSetter();
            //初始化HIS就诊信息表头
            gridViewSetter.SetHeaderTextOfHISRegister(dgv_HISRegInfo);
            //初始化HIS处方表头
            gridViewSetter.SetHeaderTextOfHISPrescFee(dgv_PrescriptionInfo);

            //调整DataGridView列宽
            gridViewSetter.DatagridviewColumnWidthAdaptation(dgv_HISRegInfo);
            gridViewSetter.DatagridviewColumnWidthAdaptation(dgv_PrescriptionInfo);

            // The default range runs from the first of the current month at 00:00:00 to today at
            // 23:59:59; for example, any mid-month day gives day 1 through that day.
            this.dtST.Text = DateTime.Now.ToString("yyyy-MM-01 00:00:00");
            this.dtED.Text = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
            if (PatInfo != "")
            {
                string rtnVal = "";
                DataTable dtReg = null;
                // A non-zero result is treated as failure, and rtnVal then holds the message
                // shown.
                if (GetHISRegInfo(this.dtST.Text, this.dtED.Text, PatInfo, ref rtnVal, ref dtReg) != 0)
                {
                    MessageBox.Show(rtnVal);
                    return;
                }

                this.dgv_HISRegInfo.DataSource = dtReg;
                this.tb_CertNo.Text = PatInfo;
                // With no visits, the prescription grid stays empty and presNo stays as it was.
                if (dtReg.Rows.Count == 0)
                    return;

                DataTable dtPresc = null;
                //是否有处方
                if (this.dgv_HISRegInfo.Rows[0].Cells["ID"].Value.ToString() == "")
                    return;


                //处方号
                presAdmDoc = this.dgv_HISRegInfo.Rows[0].Cells["doc"].Value.ToString();
                // The first row's values become the current selection, exactly as
                // dgv_HISRegInfo_CellClick does for a clicked row.
                presAdmLoc = this.dgv_HISRegInfo.Rows[0].Cells["loc"].Value.ToString();
                presNo = this.dgv_HISRegInfo.Rows[0].Cells["prescNo"].Value.ToString();
                presAdmID = this.dgv_HISRegInfo.Rows[0].Cells["admID"].Value.ToString();
                // int.Parse throws if admID is not an integer, which stops the constructor here.
                Global.pat.adm_Dr = int.Parse(presAdmID);
                // The visit is kept as selected (adm_Dr already set) even when it has no
                // prescription number.
                if (presNo == "")
                    return;

                if (GetHISPrescFeeInfo(presNo, ref rtnVal, ref dtPresc) != 0)
                {
                    MessageBox.Show(rtnVal);
                    return;
                }

                this.dgv_PrescriptionInfo.DataSource = dtPresc;
            }

            //初始化变量
            Global.inf.appId = "YOUR_APP_ID";
            // These credential globals, like appId above, are set only when the patient branch
            // does not return early, so an early return leaves them unchanged.
            Global.inf.secretKey = "YOUR_SECRET_KEY";
            Global.inf.privateKey = "YOUR_PRIVATE_KEY";
            Global.inf.publicKey = "YOUR_PUBLIC_KEY";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The form is sized, maximized, and then the resize helper runs again so controls are
        /// rescaled to the maximized window.
        /// </summary>
        private void PrescriptionCirculation_Load(object sender, EventArgs e)
        {
            this.Height = 800;
            this.Width = 1500;

            this.WindowState = FormWindowState.Maximized;
            asc.controllInitializeSize(this);
            asc.controlAutoSize(this);
        }

        /// <summary>
        /// Configures the doctor lookup box. The DataTable must have Code, descripts, insuUserCode
        /// and credNo columns, because cbx_DocInfo_AfterSelector reads those names from the chosen
        /// row.
        /// </summary>
        private void SetDBLKCombox(ref PTControl.DBLookupCombox dblcbx, DataTable dtUserInfo)
        {
            dblcbx.sDisplayField = "Code,descripts,insuUserCode,credNo";             //显示字段 可用逗号分割多个
            dblcbx.sDisplayMember = "姓名";            //显示字段在文本框里的显示信息
            dblcbx.sKeyWords = "Code,descripts";                //实时筛选字段 可用逗号分割多个
            dblcbx.DataSource = dtUserInfo;               //设置数据源
            dblcbx.RowFilterVisible = true;                 //行过滤

            dblcbx.TextBox.Width = 400;                     //文本框的宽度
            dblcbx.DataGridView.Width = 400;
            // The indexes 0 to 3 follow the order of sDisplayField above, so that list must keep
            // exactly these four fields in this order.
            dblcbx.DataGridView.Columns[0].Name = "编码";    //方便看到显示的每列名称
            dblcbx.DataGridView.Columns[1].Name = "姓名";
            dblcbx.DataGridView.Columns[2].Name = "医保医师代码";
            dblcbx.DataGridView.Columns[3].Name = "证件号码";

            dblcbx.DataGridView.Columns[0].Width = 55;
            dblcbx.DataGridView.Columns[1].Width = 55;
            dblcbx.DataGridView.Columns[2].Width = 115;
            dblcbx.DataGridView.Columns[3].Width = 200;
        }

        private void dgv_HISRegInfo_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.dgv_HISRegInfo.DataSource == null)
                return;

            // A row with an empty ID is not a visit with a prescription, so nothing is selected
            // and the current selection is kept.
            if (this.dgv_HISRegInfo.Rows[this.dgv_HISRegInfo.CurrentRow.Index].Cells["ID"].Value.ToString() == "")
                return;

            string rtnVal = "";
            DataTable dtPresc = null;
            //处方号
            presAdmDoc = this.dgv_HISRegInfo.Rows[this.dgv_HISRegInfo.CurrentRow.Index].Cells["doc"].Value.ToString();
            presAdmLoc = this.dgv_HISRegInfo.Rows[this.dgv_HISRegInfo.CurrentRow.Index].Cells["loc"].Value.ToString();
            presNo = this.dgv_HISRegInfo.Rows[this.dgv_HISRegInfo.CurrentRow.Index].Cells["prescNo"].Value.ToString();
            presAdmID = this.dgv_HISRegInfo.Rows[this.dgv_HISRegInfo.CurrentRow.Index].Cells["admID"].Value.ToString();
            // int.Parse throws on a non-numeric admID, and the presAdm* fields are already
            // overwritten by then.
            Global.pat.adm_Dr = int.Parse(presAdmID);
            // An empty prescription number returns without clearing dgv_PrescriptionInfo, so it
            // can still show the previous visit's lines while the action buttons refuse to run.
            if (presNo == "")
                return;

            if (GetHISPrescFeeInfo(presNo, ref rtnVal, ref dtPresc) != 0)
            {
                MessageBox.Show(rtnVal);
            }
            else
                this.dgv_PrescriptionInfo.DataSource = dtPresc;
        }

        /// <summary>
        /// Runs the 7101 pre-check. It builds input from HIS, normalises it through IRIS, fills in
        /// visit data from Global.pat and Global.inf, calls the centre, then stores the request and
        /// the reply through IRIS.
        /// </summary>
        private void btnUpload_Pre_Click(object sender, EventArgs e)
        {
            string rtnVal = "";
            string reVal = "";
            string outParam = "";
            //就诊记录确认
            if (dgv_HISRegInfo.DataSource == null || dgv_PrescriptionInfo.DataSource == null)
            {
                MessageBox.Show("请先查询该患者就诊处方信息！");
                return;
            }
            if (presNo == "")
            {
                MessageBox.Show("请选择处方就诊记录！");
                return;
            }

            // 从his取值 入参准备
            if (GetPreVerificationInput(presAdmID, presNo, ref outParam) != 0)
            {
                MessageBox.Show("【医保电子处方流转业务】获取电子处方上传预核验业务入参失败：" + outParam);
                return;
            }

            //获取电子处方上传预核验入参
            JObject input = JObject.Parse(outParam);

            //审方医保药师代码信息为空验证
            string pharCode = input["mdtrtinfo"]["pharCode"].ToString();
            // An empty pharmacist code stops the process before any IRIS or centre call is made.
            if (pharCode == "")
            {
                MessageBox.Show("【医保电子处方流转业务】获取电子处方上传预核验入参成功,但返回审方医保药师代码信息为空！");
                return;
            }

            //将处方明细里的YHAPRV 为空转null
            JObject rtnJson = mIS.ConvertPrescriptionDetail(input);
            //验证
            if (JsonHelper.parseIrisRtnValue(rtnJson, out outParam) != 0)
            {
                MessageBox.Show("【医保电子处方流转业务】获取电子处方上传预核验业务入参失败：" + outParam);
                return;
            }
            //获取挂号ID  GetInsuRegIDFromHIS
            GetInsuRegIDFromHIS(presAdmID);

            //转换入参，调中心服务
            JObject inputJson = JObject.FromObject(rtnJson["result"]);//上传"result"参数
            if (string.IsNullOrEmpty(Global.pat.mdtrtID))
            {
                // GetPresCirInsuRegID writes straight into Global.pat.mdtrtID, so a successful
                // registration is reused by later pre-checks in the same session.
                if (GetPresCirInsuRegID(out Global.pat.mdtrtID, out rtnVal) != 0)
                {
                    MessageBox.Show("【医保电子处方流转业务】医保挂号失败：" + rtnVal);
                    return;
                }
            }
            // These fields are overwritten from the global patient and hospital state whatever HIS
            // supplied, so that state must already describe this patient.
            inputJson["mdtrtinfo"]["mdtrtId"] = Global.pat.mdtrtID;
            inputJson["mdtrtinfo"]["fixmedinsCode"] = Global.inf.hospitalNO;
            inputJson["mdtrtinfo"]["fixmedinsName"] = Global.inf.hospitalName;
            inputJson["mdtrtinfo"]["psnNo"] = Global.pat.psn_no;
            inputJson["mdtrtinfo"]["medType"] = Global.pat.medType;
            inputJson["mdtrtinfo"]["diseCodg"] = Global.pat.DiseasecCode;
            inputJson["mdtrtinfo"]["diseName"] = Global.pat.DiseasecName;
            inputJson["insuPlcNo"] = Global.pat.insuplc_admdvs;
            inputJson["rx_exra_attr_code"] = "01"; //电子处方额外属性代码  01-确认是门慢处方，其他为普通处方

            // The centre expects snake_case keys, so the camelCase JSON is converted just before
            // the call.
            rtnJson = invoker.invokeCenterService(TradeEnum.RxUploadChk, tools.ToSnakeCase(inputJson)); //7101电子处方上传预核验

            //异常判断
            if (JsonHelper.parseCenterRtnValue(rtnJson, out reVal) != 0)
            {
                MessageBox.Show("【7101】电子处方上传预核验失败:" + reVal + "\r\n");
                return;
            }
            // The reply is converted back to camelCase, so the insert below receives camelCase on
            // both the request and the reply.
            JObject output = tools.ToCamelCase(JObject.FromObject(rtnJson["output"]));

            //调IRIS服务插入记录
            if (insertPresCirPreResult(inputJson, output, out rtnVal) != 0)
            {
                MessageBox.Show("【7101】电子处方上传预核验成功，调用IRIS服务插入记录失败：" + rtnVal);
                return;
            }

            MessageBox.Show("电子处方上传预核验成功！");
        }

        /// <summary>
        /// Runs the 7102 signature. It rebuilds the original text from the stored pre-check,
        /// fetches the prescription PDF as Base64 from HIS, sends both to the centre, and stores
        /// the signature through IRIS.
        /// </summary>
        private void btnElcSign_Click(object sender, EventArgs e)
        {
            string rtnVal = "";
            if (this.dgv_HISRegInfo.DataSource == null)
            {
                MessageBox.Show("请先查询该患者就诊处方信息！");
                return;
            }
            if (this.presNo == "")
            {
                MessageBox.Show("请选择处方记录！");
                return;
            }

            // 获取处方上传预核验信息
            if (mIS.GetPresCirPreCheckInfo(this.presNo, out rtnVal) != 0)
            {
                MessageBox.Show("查询电子处方上传预核验信息失败：" + rtnVal);
                return;
            }
            //组Base64加密的入参
            JObject inputMsg = MontageElcSignParam(rtnVal);

            //电子签名前原文信息base64加密
            string originalValue = Base64Encrypt(inputMsg.ToString());

            //获取处方笺pdf对应的base64是
            if (hIS.GetPrescPDFBase64Str("处方笺", presNo, Global.inf.hisHospitalDr.ToString(),
                                         out rtnVal) != 0)
            {
                MessageBox.Show("【7102】电子处方医保电子签名GetPrescPDFBase64Str失败, :" + rtnVal);
                return;
            }

            //处方笺
            string rtnJsonStr = JsonHelper.getDestValue(JObject.Parse(rtnVal), "result");
            // The "result" value is itself a JSON string, so it is parsed a second time to reach
            // base64Str.
            JObject rtn = JObject.Parse(rtnJsonStr);
            string originalRxFile = JsonHelper.getDestValue(rtn, "base64Str");
            // An empty PDF string stops the process before the centre call.
            if (originalRxFile == "")
            {
                MessageBox.Show("【7102】电子处方医保电子签名失败,电子处方PDF生成Base64Str失败 :" + rtnVal);
                return;
            }

            JObject rxSignInfo = new JObject();
            rxSignInfo.Add("fixmedinsCode", Global.inf.hospitalNO); //定点医药机构编号
            rxSignInfo.Add("originalValue", originalValue); //签名前原文信息
            rxSignInfo.Add("originalRxFile", originalRxFile); //原始处方PDF文件Base64
            rxSignInfo.Add("extras", "1"); //扩展参数

            JObject rxSignInfoLow = new JObject();
            // Only the outgoing copy is snake_case; the camelCase rxSignInfo is kept for the IRIS
            // insert below.
            rxSignInfoLow.Add("rx_sign_info",
                              tools.ToSnakeCase(rxSignInfo));
            JObject output = invoker.invokeCenterService(TradeEnum.RxFixmedinsSign, rxSignInfoLow);//7102  医保电子签名

            //异常判断
            if (JsonHelper.parseCenterRtnValue(output, out rtnVal) != 0)
            {
                MessageBox.Show("【7102】电子处方医保电子签名失败 :" + rtnVal);
                return;
            }

            //电子签名入库
            if (insertPresCirSignResult(rxSignInfo, originalValue, originalRxFile, output, out rtnVal) != 0)
            {
                MessageBox.Show("【7102】电子处方医保电子签名成功，调用IRIS服务插入记录失败：" + rtnVal);
                return;
            }

            MessageBox.Show("电子处方医保电子签名成功！");
        }

        /// <summary>
        /// Runs the 7103 upload. It merges the stored pre-check and signature records into one
        /// upload body, sends it, logs the upload through IRIS and then marks the HIS prescription
        /// with status "B".
        /// </summary>
        private void btnPresUpload_Click(object sender, EventArgs e)
        {
            string rtnVal = "";
            string signVal = "";
            if (this.dgv_HISRegInfo.DataSource == null)
            {
                MessageBox.Show("请先查询该患者就诊处方信息！");
                return;
            }
            if (this.presNo == "")
            {
                MessageBox.Show("请选择处方记录！");
                return;
            }

            // 获取电子处方上传预核验信息
            if (mIS.GetPresCirPreCheckInfo(this.presNo, out rtnVal) != 0)
            {
                MessageBox.Show("查询电子处方上传预核验信息失败：" + rtnVal);
                return;
            }

            //获取电子处方电子签名信息
            if (mIS.GetPresCirElectronicSignatureInfo(this.presNo, out signVal) != 0)
            {
                MessageBox.Show("查询电子处方电子签名信息失败,请重新执行一次电子签名操作：" + signVal);
                return;
            }

            //组入参
            JObject input = JObject.Parse(rtnVal); //电子处方上传预核验信息
            JObject fixmedinsInfo = JObject.Parse(signVal); //电子处方电子签名信息
            // Both stored records must already be camelCase JSON, because the merged object is
            // converted to snake_case afterwards.
            JObject inputJson = MontagePresCiruUploadParam(input, fixmedinsInfo); //处方上传信息
            JObject rtnJson = new JObject();
            rtnJson.Add("rx_upload_info", tools.ToSnakeCase(inputJson));
            JObject outputJson = invoker.invokeCenterService(TradeEnum.RxFileUpld, rtnJson); //7103  电子处方上传

            //异常判断
            if (JsonHelper.parseCenterRtnValue(outputJson, out rtnVal) != 0)
            {
                MessageBox.Show("【7103】电子处方上传失败 :" + rtnVal);
                return;
            }

            //成功 插入上传记录
            if (insertPresCirUploadRecord(inputJson, outputJson, out rtnVal) != 0)
            {
                MessageBox.Show("【7101】电子处方上传预核验成功，调用IRIS服务插入记录失败：" + rtnVal);
                return;
            }
            // his处方状态更新
            if (hIS.updateHISPrecNoStatus(presNo, hiRxno, "B", out rtnVal) != 0)
            {
                MessageBox.Show("【7101】电子处方上传预核验成功，调用IRIS服务插入记录成功，更新HIS处方状态失败：" + rtnVal);
                return;
            }

            MessageBox.Show("【7103】电子处方上传成功！");
        }

        /// <summary>
        /// Queries stored upload records and binds them to dgv_Master, which btnCancel then revokes
        /// from.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            //SQL
            string strSql =
                    " SELECT * FROM BS_MedInsuPresCiruUploadRecord ";

            // Results are limited to the current hospital and interface; the date bounds are
            // exclusive on both ends.
            strSql = strSql + "WHERE Hospital_Dr=" + Global.inf.hospitalDr.ToString();
            strSql = strSql + " and Interface_Dr= " + Global.inf.interfaceDr.ToString();
            // Single quotes in the typed text are doubled, so ab'c is sent as 'ab''c' inside the
            // literal.
            strSql = strSql + " and OccurTime>'" + this.dt_St.Text.Replace("'", "''") + "'";
            strSql = strSql + " and OccurTime<'" + this.dt_Et.Text.Replace("'", "''") + "'";

            if (this.tb_CertnoQuery.Text != "")
            {
                strSql = strSql + " and Certno='" + this.tb_CertnoQuery.Text.Replace("'", "''") + "'";
            }

            // Index 0 adds no filter and returns all records; 1 keeps Upload='Y' and 2 keeps
            // Upload='N'.
            switch (this.rg_type.SelectedIndex)
            {
                case 1:
                    strSql = strSql + " and Upload='Y'";
                    break;
                case 2:
                    strSql = strSql + " and Upload='N'";
                    break;
            }

            // The insurance service gets {"params":[{"sqlStr":...}],"code":"09010100"}, and the
            // rows come back under result.data.
            JObject arg = new JObject();
            arg.Add("sqlStr", strSql);
            JArray p = new JArray();
            p.Add(arg);
            JObject inputJson = new JObject();
            inputJson.Add("params", p);
            inputJson.Add("code", "09010100");
            JObject outputJson = invoker.invokeInsuService(inputJson.ToString(), "查询电子处方上传信息");

            //结果
            System.Data.DataTable dtData = (System.Data.DataTable)outputJson["result"]["data"].ToObject(typeof(System.Data.DataTable));

            this.dgv_Master.DataSource = dtData;
            // With zero rows the grid is unbound, and btnCancel then reports that nothing has been
            // queried.
            if (!(dtData.Rows.Count > 0))
                this.dgv_Master.DataSource = null;
        }

        /// <summary>
        /// Copies the chosen doctor from the lookup row; the column names match sDisplayField in
        /// SetDBLKCombox.
        /// </summary>
        private void cbx_DocInfo_AfterSelector(object sender, PTControl.AfterSelectorEventArgs e)
        {
            DataGridViewRow theRow = e.Value as DataGridViewRow;                       //获取当前选中的当前行
            DataRowView drv = theRow.DataBoundItem as DataRowView;
            DrCode = drv["Code"].ToString().Trim();
            DrName = drv["descripts"].ToString().Trim();
            DrInsuCode = drv["insuUserCode"].ToString().Trim();
            DrCertNo = drv["credNo"].ToString().Trim();
            // Showing DrName makes the btnCancel check pass until the box text is edited to
            // something else.
            this.cbx_DocInfo.Text = DrName;
        }

        /// <summary>
        /// Runs the 7104 revoke for the selected upload record. It sends the doctor and reason to
        /// the centre, then marks the record cancelled through IRIS and sets HIS status "C".
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            string rtnVal, undoTime;
            if (this.dgv_Master.DataSource == null)
            {
                MessageBox.Show("请先查询电子处方信息！");
                return;
            }

            //判断撤销原因
            if (this.rtb_CancelReason.Text == "" || this.rtb_CancelReason.Text == "请输入撤销原因")
            {
                MessageBox.Show("请输入撤销原因！");
                return;
            }

            //判断撤销医师
            if (this.cbx_DocInfo.Text == "" || this.cbx_DocInfo.Text != DrName)
            {
                MessageBox.Show("请选择撤销医师！");
                return;
            }

            //获取处方上传信息
            undoTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The row to revoke is the table row bound to the grid's current row, so it is the
            // chosen one even when the grid is sorted.
            int dgvIndex = ((DataTable)this.dgv_Master.DataSource).Rows.IndexOf(((DataRowView)this.dgv_Master.CurrentRow.DataBoundItem).Row);
            DataTable dt = (DataTable)this.dgv_Master.DataSource;
            string rxu = dt.Rows[dgvIndex]["HiRxno"].ToString();
            string fCode = dt.Rows[dgvIndex]["FixmedinsCode"].ToString();
            string id = dt.Rows[dgvIndex]["ID"].ToString();
            // This overwrites the field shared with the visit handlers, so a later sign or upload
            // acts on this prescription until another visit is selected.
            presNo = dt.Rows[dgvIndex]["HospRxno"].ToString();


            JObject inputJson = new JObject();
            inputJson.Add("hiRxno", rxu);
            inputJson.Add("fixmedinsCode", fCode);
            // The doctor fields come from the last cbx_DocInfo_AfterSelector call; the check above
            // makes sure the box still shows that doctor.
            inputJson.Add("drCode", DrInsuCode);
            inputJson.Add("undoDrName", DrName);
            inputJson.Add("undoDrCertType", "01");
            inputJson.Add("undoDrCertno", DrCertNo); //调用医保分配给医师的身份唯一标识
            inputJson.Add("undoRea", this.rtb_CancelReason.Text);
            inputJson.Add("undoTime", undoTime);
            JObject rtn = new JObject();
            rtn.Add("rx_cancel_info", tools.ToSnakeCase(inputJson));
            JObject output = invoker.invokeCenterService(TradeEnum.RxUndo, rtn);//7104  电子处方撤销

            //异常判断
            if (JsonHelper.parseCenterRtnValue(output, out rtnVal) != 0)
            {
                MessageBox.Show("【7104】电子处方撤销！" + rtnVal);
                return;
            }

            //成功 更新处方上传记录表
            if (mIS.cancelPresCirUpload(output, id, rxu, fCode, this.rtb_CancelReason.Text,
                                        DrInsuCode, DrName, DrCertNo, out rtnVal) != 0)
            {
                MessageBox.Show("【7104】电子处方撤销成功,IRIS服务更新处方上传记录表失败!" + rtnVal);
                return;
            }
            //his处方状态更新
            if (hIS.updateHISPrecNoStatus(presNo, rxu, "C", out rtnVal) != 0)
            {
                MessageBox.Show("【7104】电子处方撤销成功,IRIS服务更新处方上传记录表成功，更新HIS处方状态失败：" + rtnVal);
                return;
            }

            MessageBox.Show("【7104】医保电子处方撤销成功！");
        }

    }
}
