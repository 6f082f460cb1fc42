/*
 * Builds and stores the records of an electronic prescription flow, then reads them back for
 * display. The two insert methods flatten a request and its response into PascalCase records and
 * send them through invoker.invokeInsuService under a service code. MontagePresCiruUploadParam
 * reads those same PascalCase keys back to build the upload parameters. Along the way it stores
 * the visit ID, patient name and HospRxno in shared state that the insert methods later read. The
 * button handlers build SQL text filtered by hospital, interface, time range and optional
 * certificate number, send it as the sqlStr parameter and bind the returned rows to grids; the
 * audit handler also queries the center service and writes the answer back to the selected upload
 * record.
 */
using Newtonsoft.Json.Linq;
using DordaVik.Business;
using DordaVik.Common;
using DordaVik.Helper;
using DordaVik.Variables;
using Sunny.UI;
using System;
using System.Data;
using System.Windows.Forms;

namespace DordaVik.Forms
{
    public partial class PrescriptionCirculation : Form
    {
        #region 电子处方流转

        /**
         * @description: 拼接处方上传入参对象(9002)
         * @param {JObject} joPreCheckInfo 预核验返回信息
         * @param {JObject} joElectronicSignatureInfo 
         * @return {*}
         */
        private JObject MontagePresCiruUploadParam(JObject joPreCheckInfo, JObject joElectronicSignatureInfo)
        {
            // Besides building the parameter object, the next three lines write shared state.
            // Global.pat.mdtrtID and the HospRxno field are later read by insertPresCirPreResult
            // and insertPresCirSignResult instead of being taken from their own inputs. So this
            // method must run before insertPresCirSignResult, or that record gets the prescription
            // number of an earlier call.
            JObject joInputPara = new JObject();
            Global.pat.mdtrtID = JsonHelper.getDestValue(joPreCheckInfo, "MdtrtID");
            HospRxno = JsonHelper.getDestValue(joPreCheckInfo, "HospRxno");
            Global.pat.name = JsonHelper.getDestValue(joPreCheckInfo, "PatnName");
            // The keys read from joPreCheckInfo (RxTraceCode, HiRxno, MdtrtID, PharCode and so on)
            // are the PascalCase names that insertPresCirPreResult writes into its stored record,
            // so the argument is expected in that stored shape.
            joInputPara.Add("rxTraceCode", JsonHelper.getDestValue(joPreCheckInfo, "RxTraceCode"));
            joInputPara.Add("hiRxno", JsonHelper.getDestValue(joPreCheckInfo, "HiRxno"));
            joInputPara.Add("mdtrtId", JsonHelper.getDestValue(joPreCheckInfo, "MdtrtID"));
            joInputPara.Add("patnName", JsonHelper.getDestValue(joPreCheckInfo, "PatnName"));
            joInputPara.Add("psnCertType", JsonHelper.getDestValue(joPreCheckInfo, "PsnCertType"));
            joInputPara.Add("certno", JsonHelper.getDestValue(joPreCheckInfo, "Certno"));
            // The prescribing institution name and code come from the global interface settings,
            // not from the pre-check record.
            joInputPara.Add("fixmedinsName", Global.inf.hospitalName);   //开方机构名称
            joInputPara.Add("fixmedinsCode", Global.inf.hospitalNO);  //开方机构编号
            joInputPara.Add("drCode", JsonHelper.getDestValue(joPreCheckInfo, "DrCode"));  //医生编码
            joInputPara.Add("prscDrName", JsonHelper.getDestValue(joPreCheckInfo, "PrscDrName"));  //医生姓名
            joInputPara.Add("pharDeptName", JsonHelper.getDestValue(joPreCheckInfo, "PharDeptName")); //药剂科室名称
            joInputPara.Add("pharDeptCode", JsonHelper.getDestValue(joPreCheckInfo, "PharDeptCode")); //药剂科室编码
            // The pharmacist title, certificate type, certificate number and practice certificate
            // number are always sent as empty strings; only code, name, department and check time
            // come from the pre-check data.
            joInputPara.Add("pharProfttlCodg", "");
            joInputPara.Add("pharProfttlName", "");
            joInputPara.Add("pharCode", JsonHelper.getDestValue(joPreCheckInfo, "PharCode")); //药剂师编码
            joInputPara.Add("pharCertType", "");
            joInputPara.Add("pharCertno", "");  //药剂师证件编
            joInputPara.Add("pharName", JsonHelper.getDestValue(joPreCheckInfo, "PharName")); //药剂师姓名
            joInputPara.Add("pharPracCertNo", "");
            joInputPara.Add("pharChkTime", JsonHelper.getDestValue(joPreCheckInfo, "PharChkTime")); //药剂师签名时间
            // These three values come from the signature record, under the same keys
            // insertPresCirSignResult stores (RxFile, SignDigest, Extras).
            joInputPara.Add("rxFile", JsonHelper.getDestValue(joElectronicSignatureInfo, "RxFile"));
            joInputPara.Add("signDigest", JsonHelper.getDestValue(joElectronicSignatureInfo, "SignDigest"));
            joInputPara.Add("extras", JsonHelper.getDestValue(joElectronicSignatureInfo, "Extras"));
            return joInputPara;
        }

        /**
         * @description: 插入电子处方药店预核验结果
         * @param {JObject} JoInput 入参
         * @param {JObject} JoRtn 返回值
         * @param {out string} OutMsg 返回信息
         * @return {*}
         */
        public int insertPresCirPreResult(JObject JoInput, JObject JoRtn, out string OutMsg)
        {
            // Receives the prompt text from parseIrisRtnValue; it becomes OutMsg only when the
            // service reports failure.
            string PromptInfo = "";
            try
            {
                JObject joInput = new JObject();
                joInput.Add("Hospital_Dr", Global.inf.hospitalDr);
                joInput.Add("Interface_Dr", Global.inf.interfaceDr);
                // The visit ID and admission come from Global.pat, not from JoInput, so Global.pat
                // must already hold the current patient when this runs.
                joInput.Add("MdtrtID", Global.pat.mdtrtID);
                joInput.Add("Adm_Dr", Global.pat.adm_Dr);
                joInput.Add("HospRxno", JsonHelper.getDestValue(JoInput, "hospRxno"));
                joInput.Add("MdtrtCertType", JsonHelper.getDestValue(JoInput, "mdtrtCertType"));
                joInput.Add("MdtrtCertNo", JsonHelper.getDestValue(JoInput, "mdtrtCertNo"));
                // An empty insuPlcNo in the request falls back to Global.pat.insuplc_admdvs, which
                // uiButton5_Click fills from a pre-check query.
                if (JsonHelper.getDestValue(JoInput, "insuPlcNo") == "")
                    joInput.Add("InsuPlcNo", Global.pat.insuplc_admdvs);
                else
                    joInput.Add("InsuPlcNo", JsonHelper.getDestValue(JoInput, "insuPlcNo"));
                joInput.Add("InitRxno", JsonHelper.getDestValue(JoInput, "initRxno"));
                joInput.Add("RxTypeCode", JsonHelper.getDestValue(JoInput, "rxTypeCode"));
                joInput.Add("PrscTime", JsonHelper.getDestValue(JoInput, "prscTime"));
                joInput.Add("RxDrugCnt", JsonHelper.getDestValue(JoInput, "rxDrugCnt"));
                joInput.Add("ValiDays", JsonHelper.getDestValue(JoInput, "valiDays"));
                joInput.Add("ValiEndTime", JsonHelper.getDestValue(JoInput, "valiEndTime"));
                // The dotted path reads a field from the nested mdtrtinfo object of the request;
                // all patient, doctor, diagnosis and pharmacist fields below come from there.
                joInput.Add("MedType", JsonHelper.getDestValue(JoInput, "mdtrtinfo.medType"));
                joInput.Add("IptOtpNo", JsonHelper.getDestValue(JoInput, "mdtrtinfo.iptOtpNo"));
                joInput.Add("OtpIptFlag", JsonHelper.getDestValue(JoInput, "mdtrtinfo.otpIptFlag"));
                joInput.Add("PsnNo", JsonHelper.getDestValue(JoInput, "mdtrtinfo.psnNo"));
                joInput.Add("PatnName", JsonHelper.getDestValue(JoInput, "mdtrtinfo.patnName"));
                // An empty certificate type in the request is stored as "01", the same default
                // uiButton5_Click applies before its center query.
                if (JsonHelper.getDestValue(JoInput, "mdtrtinfo.PsnCertType") == "")
                    joInput.Add("PsnCertType", "01");
                else
                    joInput.Add("PsnCertType", JsonHelper.getDestValue(JoInput, "mdtrtinfo.PsnCertType"));
                joInput.Add("Certno", JsonHelper.getDestValue(JoInput, "mdtrtinfo.certno"));
                joInput.Add("PatnAge", JsonHelper.getDestValue(JoInput, "mdtrtinfo.patnAge"));
                joInput.Add("Gend", JsonHelper.getDestValue(JoInput, "mdtrtinfo.gend"));
                joInput.Add("PrscDeptName", JsonHelper.getDestValue(JoInput, "mdtrtinfo.prscDeptName"));
                joInput.Add("PrscDeptCode", JsonHelper.getDestValue(JoInput, "mdtrtinfo.prscDeptCode"));
                joInput.Add("DrCode", JsonHelper.getDestValue(JoInput, "mdtrtinfo.drCode"));
                joInput.Add("PrscDrName", JsonHelper.getDestValue(JoInput, "mdtrtinfo.prscDrName"));
                joInput.Add("DrProfttlCodg", JsonHelper.getDestValue(JoInput, "mdtrtinfo.drProfttlCodg"));
                joInput.Add("DrProfttlName", JsonHelper.getDestValue(JoInput, "mdtrtinfo.drProfttlName"));
                joInput.Add("MdtrtTime", JsonHelper.getDestValue(JoInput, "mdtrtinfo.mdtrtTime"));
                joInput.Add("DiseCodg", JsonHelper.getDestValue(JoInput, "mdtrtinfo.diseCodg"));
                joInput.Add("DiseName", JsonHelper.getDestValue(JoInput, "mdtrtinfo.diseName"));
                joInput.Add("SpDiseFlag", JsonHelper.getDestValue(JoInput, "mdtrtinfo.spDiseFlag"));
                joInput.Add("MaindiagCode", JsonHelper.getDestValue(JoInput, "mdtrtinfo.maindiagCode"));
                joInput.Add("MaindiagName", JsonHelper.getDestValue(JoInput, "mdtrtinfo.maindiagName"));
                // OccurTime is the local time to the second, and it is the column the query
                // handlers filter with OccurTime > start and OccurTime < end.
                joInput.Add("OccurTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // The trace code and HiRxno are taken from the response rather than the request;
                // uiButton5_Click later finds this pre-check row by matching RxTraceCode.
                joInput.Add("RxTraceCode", JsonHelper.getDestValue(JoRtn, "rxTraceCode"));
                joInput.Add("HiRxno", JsonHelper.getDestValue(JoRtn, "hiRxno"));
                joInput.Add("UpdateUserID", Global.user.ID);
                joInput.Add("PharCode", JsonHelper.getDestValue(JoInput, "mdtrtinfo.pharCode"));  //药剂师编码
                joInput.Add("PharName", JsonHelper.getDestValue(JoInput, "mdtrtinfo.pharName")); //药剂师姓名
                joInput.Add("PharChkTime", JsonHelper.getDestValue(JoInput, "mdtrtinfo.pharChkTime")); //药剂师签名时间
                joInput.Add("PharDeptCode", JsonHelper.getDestValue(JoInput, "mdtrtinfo.pharDeptCode")); //药剂科室编码
                joInput.Add("PharDeptName", JsonHelper.getDestValue(JoInput, "mdtrtinfo.pharDeptName")); //药剂科室名称

                // setIrisInpar wraps the flat record together with the service code that selects
                // the storing operation; the second argument to invokeInsuService is only a
                // description of the call.
                JObject joIricInput = JsonHelper.setIrisInpar("09010096", joInput);
                JObject joResult = invoker.invokeInsuService(joIricInput.ToString(), "插入电子处方上传预核验信息");

                // A nonzero parse result means the service rejected the insert, so -1 is returned
                // with the service's prompt text.
                if (JsonHelper.parseIrisRtnValue(joResult, out PromptInfo) != 0)
                {
                    OutMsg = PromptInfo;
                    return -1;
                }

                // On success OutMsg carries the whole response JSON rather than a short message,
                // so callers can read it.
                OutMsg = joResult.ToString();
                return 0;
            }
            catch (Exception ex)
            {
                // Any exception, including one from building the record, is turned into -1 with
                // the message prefixed by the operation's description, so callers only need to
                // check the return value.
                OutMsg = "插入电子处方上传预核验信息：" + ex.Message;
                return -1;
            }
        }

        /**
         * @description: 插入电子处方医保电子签名信息
         * @param {JObject} JoInput 入参
         * @param {string} originalValue 原始值
         * @param {string} originalRxFile 原始处方文件
         * @param {JObject} JoRtn 返回值
         * @param {out string} OutMsg 返回信息
         * @return {*}
         */
        public int insertPresCirSignResult(JObject JoInput, string originalValue, string originalRxFile, JObject JoRtn, out string OutMsg)
        {
            string PromptInfo = "";
            try
            {
                JObject joInput = new JObject();
                joInput.Add("Hospital_Dr", Global.inf.hospitalDr);
                joInput.Add("Interface_Dr", Global.inf.interfaceDr);
                joInput.Add("MdtrtID", Global.pat.mdtrtID);
                joInput.Add("Adm_Dr", Global.pat.adm_Dr);
                joInput.Add("FixmedinsCode", JsonHelper.getDestValue(JoInput, "fixmedinsCode"));  //定点医药机构编号
                // HospRxno comes from the field set by MontagePresCiruUploadParam, not from
                // JoInput.
                joInput.Add("HospRxno", HospRxno);  //医院处方号
                joInput.Add("IptOtpNo", JsonHelper.getDestValue(JoInput, "iptOtpNo"));  //住院/门诊号
                // The original value and original prescription file are stored exactly as passed
                // in, next to the signed results below.
                joInput.Add("OriginalValue", originalValue);  //原始值
                joInput.Add("OriginalRxFile", originalRxFile);  //原始处方文件
                joInput.Add("Extras", JsonHelper.getDestValue(JoInput, "extras"));  //电子签名拓展字段
                joInput.Add("OccurTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));  //发生时间
                // The signing results are read from the response's output object under snake_case
                // keys and stored under the PascalCase names that MontagePresCiruUploadParam reads
                // back.
                joInput.Add("RxFile", JsonHelper.getDestValue(JoRtn, "output.rx_file"));  //电子处方签名文件
                joInput.Add("SignDigest", JsonHelper.getDestValue(JoRtn, "output.sign_digest"));  //签名 digest 值
                joInput.Add("SignCertSn", JsonHelper.getDestValue(JoRtn, "output.sign_cert_sn"));  //医院医生证书 sn
                joInput.Add("SignCertDn", JsonHelper.getDestValue(JoRtn, "output.sign_cert_dn"));  //签名证书 DN
                joInput.Add("UpdateUserID", Global.user.ID);

                JObject joIricInput = JsonHelper.setIrisInpar("09010097", joInput);
                JObject joResult = invoker.invokeInsuService(joIricInput.ToString(), "插入电子处方医保电子签名信息");

                // Same contract as insertPresCirPreResult: 0 with the response JSON in OutMsg, or
                // -1 with the prompt text.
                if (JsonHelper.parseIrisRtnValue(joResult, out PromptInfo) != 0)
                {
                    OutMsg = PromptInfo;
                    return -1;
                }

                OutMsg = joResult.ToString();
                return 0;
            }
            catch (Exception ex)
            {
                OutMsg = "插入电子处方医保电子签名信息：" + ex.Message;
                return -1;
            }
        }

        private void btn_QueryUploadInfo_Click(object sender, EventArgs e)
        {
            // 清空数据源
            dgv_PresUploadInfo.DataSource = null;
            // Both grids are cleared first, so an empty result leaves them empty and no audit
            // result stays on screen for an earlier row.
            dgv_PresAuditResults.DataSource = null;
            // 构建SQL查询语句
            string Sqlstr = " SELECT * FROM BS_MedInsuPresCiruUploadRecord ";
            // The date controls' text is placed between quotes as is, and both time bounds are
            // exclusive.
            Sqlstr = Sqlstr + "WHERE Hospital_Dr=" + Global.inf.hospitalDr.ToString();
            Sqlstr = Sqlstr + " and Interface_Dr= " + Global.inf.interfaceDr.ToString();
            Sqlstr = Sqlstr + " and OccurTime>'" + dt_ST_Process.Text + "'";
            Sqlstr = Sqlstr + " and OccurTime<'" + dt_ET_Process.Text + "'";
            // In effect, selections 0 and 1 return only rows with Upload = 'Y' (case 1 repeats
            // that condition), and selection 2 returns only rows with Upload = 'N'.
            if (rg_type.SelectedIndex != 2) Sqlstr += " and Upload= 'Y'";//选“已撤销”时只按下面的条件查
            if (uiTextBox1.Text != "")
            {
                // Doubling each single quote keeps the typed value inside the SQL literal; for
                // example, ab'c becomes 'ab''c'.
                Sqlstr = Sqlstr + " and Certno='" + uiTextBox1.Text.Replace("'", "''") + "'";
            }
            switch (rg_type.SelectedIndex)
            {
                case 1://处方上传
                    Sqlstr += " and Upload='Y'";
                    break;
                case 2://未上传
                    Sqlstr += " and Upload='N'";
                    break;
            }
            // 构建请求对象
            JObject joData = new JObject();
            // The SQL text is sent as the sqlStr field of the single element of params, and the
            // code field selects the query service.
            joData.Add("sqlStr", Sqlstr);//传sql字段，代码查询
            JArray dataArray = new JArray();
            dataArray.Add(joData);
            JObject input = new JObject();
            input.Add("params", dataArray);
            input.Add("code", "09010100");
            // 调用服务并获取响应
            JObject jo_Rtd = invoker.invokeInsuService(input.ToString(), "查询电子处方上传信息");
            // The result.data array is turned into a DataTable; the grid is bound only when it has
            // rows, otherwise it stays null from the clearing above.
            DataTable dt = (DataTable)jo_Rtd["result"]["data"].ToObject(typeof(DataTable));
            if (dt.Rows.Count > 0)
                dgv_PresUploadInfo.DataSource = dt;
        }
        /// <summary>
        /// 电子处方审核结果查询(7106)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiButton5_Click(object sender, EventArgs e)
        {
            string PromptStrMsg;
            // The handler needs an upload query to have run first, because the selected row
            // supplies every value sent below.
            if (dgv_PresUploadInfo.DataSource == null)
            {
                MessageBox.Show("请先查询电子处方信息！");
            }
            else
            {
                // The current grid row is mapped back to its DataRow and then to that row's index
                // in the table, so the values below come from the selected record even if the grid
                // order differs from the table order.
                int k = ((DataTable)dgv_PresUploadInfo.DataSource).Rows.IndexOf(((DataRowView)dgv_PresUploadInfo.CurrentRow.DataBoundItem).Row);
                DataTable dtuploadInfo = (DataTable)dgv_PresUploadInfo.DataSource;
                string HiRxno = dtuploadInfo.Rows[k]["HiRxno"].ToString();
                string FixmedinsCode = dtuploadInfo.Rows[k]["FixmedinsCode"].ToString();
                // The record ID is kept so that the audit result can be written back to this exact
                // upload row after the center query.
                string ID = dtuploadInfo.Rows[k]["ID"].ToString();
                string MdtrtID = dtuploadInfo.Rows[k]["MdtrtId"].ToString();
                string PatnName = dtuploadInfo.Rows[k]["PatnName"].ToString();
                string PsnCertType = dtuploadInfo.Rows[k]["PsnCertType"].ToString();
                string Certno = dtuploadInfo.Rows[k]["Certno"].ToString();
                string RxTraceCode = dtuploadInfo.Rows[k]["RxTraceCode"].ToString();
                // The pre-check table is queried with the same time range and certificate filters
                // as tb_QueryPresPreCheck_Click, plus the selected row's trace code.
                string Sqlstr = " SELECT * FROM BS_MedInsuPresCiruUploadPreCheck ";
                Sqlstr = Sqlstr + " WHERE Hospital_Dr=" + Global.inf.hospitalDr.ToString();
                Sqlstr = Sqlstr + " and Interface_Dr= " + Global.inf.interfaceDr.ToString();
                Sqlstr = Sqlstr + " and OccurTime>'" + dt_ST_PPC.Text + "'";
                Sqlstr = Sqlstr + " and OccurTime<'" + dt_ET_PPC.Text + "'";
                Sqlstr = Sqlstr + " and RxTraceCode='" + RxTraceCode.Replace("'", "''") + "'";
                if (tb_PresCertNo.Text != "") Sqlstr = Sqlstr + " and CertNo='" + tb_PresCertNo.Text.Replace("'", "''") + "'";

                JObject joData = new JObject();
                joData.Add("sqlStr", Sqlstr);//传sql字段，代码查询
                JArray dataArray = new JArray();
                dataArray.Add(joData);
                JObject input = new JObject();
                input.Add("params", dataArray);
                input.Add("code", "09010101");
                JObject jo_Rtd = invoker.invokeInsuService(input.ToString(), "查询电子处方上传预核验信息");
                // Only InsuPlcNo from the single-row result is used, and it is written into
                // Global.pat.insuplc_admdvs, which insertPresCirPreResult uses as its fallback.
                Global.pat.insuplc_admdvs = JsonHelper.getDestValue(jo_Rtd, "result.dataSingle.InsuPlcNo");
                if (PsnCertType == "") PsnCertType = "01";
                var joInput = new JObject();
                joInput.Add("hiRxno", HiRxno);//医保处方编号
                joInput.Add("fixmedinsCode", FixmedinsCode);//定点医药机构编号
                joInput.Add("mdtrtId", MdtrtID);//就诊 ID
                joInput.Add("psnName", PatnName);//人员姓名
                joInput.Add("psnCertType", PsnCertType);//人员证件类型
                joInput.Add("certno", Certno);//证件号码
                var joOutput = new JObject();
                // The camelCase request is converted to lowercase-with-underscores names and
                // wrapped under rx_chk_info before it is sent to the center.
                joOutput.Add("rx_chk_info", tools.ToSnakeCase(joInput));//转为下划线+小写

                var joReadCenter = invoker.invokeCenterService(TradeEnum.RxChkInfoQuery, joOutput);
                // A nonzero parse result shows the center's prompt, and no grid or record is
                // changed.
                if (JsonHelper.parseCenterRtnValue(joReadCenter, out PromptStrMsg) != 0)
                {
                    MessageBox.Show("【7106】电子处方审核结果查询失败！" + PromptStrMsg);
                }
                else
                {
                    var dataOutputArray = new JArray();
                    // The output object is converted back to camelCase; that same object becomes
                    // the grid's single row and is the input for the record update.
                    var joOut = tools.ToCamelCase(JObject.FromObject(joReadCenter["output"]));
                    dataOutputArray.Add(joOut);
                    DataTable dt = (DataTable)dataOutputArray.ToObject(typeof(DataTable));
                    dgv_PresAuditResults.DataSource = dt;
                    // The grid is unbound again if the conversion produced no rows.
                    if (!(dgv_PresAuditResults.Rows.Count > 0)) dgv_PresAuditResults.DataSource = null;

                    //更新处方上传记录表审核结果
                    if (mIS.UpdatePresCirUpload(joOut, ID, out PromptStrMsg) != 0)
                    {
                        // The center query succeeded but the stored record was not updated;
                        // returning here skips the success message.
                        MessageBox.Show("【7106】电子处方审核结果查询成功,IRIS服务更新处方上传记录表失败!" + PromptStrMsg);
                        return;
                    }
                    MessageBox.Show("【7106】电子处方审核结果查询成功！");
                }
            }
        }
        /// <summary>
        /// 查询电子处方上传预核验信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tb_QueryPresPreCheck_Click(object sender, EventArgs e)
        {
            // The grid is cleared first, so a query with no rows leaves it empty.
            dgv_PresPreChekInfo.DataSource = null;
            string Sqlstr = " SELECT * FROM BS_MedInsuPresCiruUploadPreCheck ";
            Sqlstr = Sqlstr + " WHERE Hospital_Dr=" + Global.inf.hospitalDr.ToString();
            Sqlstr = Sqlstr + " and Interface_Dr= " + Global.inf.interfaceDr.ToString();
            Sqlstr = Sqlstr + " and OccurTime>'" + dt_ST_PPC.Text + "'";
            Sqlstr = Sqlstr + " and OccurTime<'" + dt_ET_PPC.Text + "'";
            // The certificate filter is added only when the text box is filled, with single quotes
            // doubled as in the upload query.
            if (tb_PresCertNo.Text != "") Sqlstr = Sqlstr + " and CertNo='" + tb_PresCertNo.Text.Replace("'", "''") + "'";

            JObject joData = new JObject();
            joData.Add("sqlStr", Sqlstr);//传sql字段，代码查询
            JArray dataArray = new JArray();
            dataArray.Add(joData);
            JObject input = new JObject();
            input.Add("params", dataArray);
            input.Add("code", "09010101");
            JObject jo_Rtd = invoker.invokeInsuService(input.ToString(), "查询电子处方上传预核验信息");
            // The data array becomes the grid source only if it has rows.
            DataTable dt = (DataTable)jo_Rtd["result"]["data"].ToObject(typeof(DataTable));
            if (dt.Rows.Count > 0)
                dgv_PresPreChekInfo.DataSource = dt;
        }
        #endregion
    }
}
