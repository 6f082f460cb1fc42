/*
 * Runs the query side of the electronic prescription form: it fetches prescription details,
 * pharmacy stock and drug pickup results from the central insurance service and binds them to
 * grids, and it writes upload records through the insurance service. The prescription detail and
 * pickup queries first load a row, either from a grid or from a local SQL lookup. From that row
 * they set Global.pat.insuplc_admdvs before calling invoker.invokeCenterService. The pharmacy
 * queries need a set order: btnQueryRxInfo fills dgvRxDetail, btnQueryDrugStoreInfo reads that
 * grid to fill dgvStore, and btnQueryStoreDrug reads both grids. The Shown handler sets grid
 * headers, column widths, default month-to-date time ranges and the doctor list.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PTControl;
using DordaVik.Common;
using DordaVik.Forms;
using DordaVik.Helper;
using DordaVik.Variables;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DordaVik.FormSetter;

namespace DordaVik.Forms
{
    /// <summary>
    /// 电子处方流转下载程序主窗口
    /// </summary>
    public partial class PrescriptionCirculation : Form
    {
        #region Public Method

        /// <summary>
        /// Sends the row chosen in the pre-check grid to the center's prescription detail query. It
        /// then splits the reply into four one-table-per-grid views: header, drug details,
        /// outpatient info and diagnoses.
        /// </summary>
        private void btn_InsuQuery_Click(object sender, EventArgs e)
        {
            // The four result grids are cleared first, so a failed query or an early return leaves
            // them empty instead of showing the previous prescription.
            dgv_Main_tb.DataSource = null;
            dgv_DetlList_tb.DataSource = null;
            dgv_Otpinfo_tb.DataSource = null;
            dgv_DiseList_tb.DataSource = null;
            if (dgv_PresPreChekInfo.DataSource == null)
            {
                MessageBox.Show("请先查询电子处方预核验信息！");
                return;
            }
            // The index is found through the bound DataRowView's Row, not the grid row index, so
            // it still points at the right table row after the grid is sorted. A current row must
            // exist when the button is clicked.
            int num = ((DataTable)dgv_PresPreChekInfo.DataSource).Rows.IndexOf(((DataRowView)dgv_PresPreChekInfo.CurrentRow.DataBoundItem).Row);                 //当前行在表中的行号，传给下面单个人用来确定医保区划
            DataTable dataTable = (DataTable)dgv_PresPreChekInfo.DataSource;
            // The area code must be set before invokeCenterService runs, because this global is
            // the only thing that carries the patient's area to the call.
            Global.pat.insuplc_admdvs = dataTable.Rows[num]["InsuPlcNo"].ToString();   //患者医保所属统筹区编码

            JObject jsonData1 = new JObject();
            jsonData1.Add("fixmedinsCode", Global.inf.hospitalNO);//医药机构编号
            jsonData1.Add("hiRxno", dataTable.Rows[num]["HiRxno"].ToString());//医保处方号
            jsonData1.Add("mdtrtId", dataTable.Rows[num]["MdtrtId"].ToString());//医保就诊事件ID
            jsonData1.Add("ecToken", "");//电子处方token
            jsonData1.Add("psnName", dataTable.Rows[num]["PatnName"].ToString());//人员姓名
            jsonData1.Add("psnCertType", "01");//人员证件类型
            jsonData1.Add("certno", dataTable.Rows[num]["Certno"].ToString());//证件号码

            JObject jsonData = new JObject();
            // The camelCase request is converted by tools.ToSnakeCase and nested under
            // "rx_detl_query" before it is sent.
            jsonData.Add("rx_detl_query", tools.ToSnakeCase(jsonData1));

            JObject rtndata = invoker.invokeCenterService(TradeEnum.RxDetlQuery, jsonData);
            // On a non-zero result the returned text is shown and the grids stay cleared.
            if (JsonHelper.parseCenterRtnValue(rtndata, out string rtnmsg) != 0)
            {
                MessageBox.Show("【7105】电子处方信息查询失败" + rtnmsg);
                return;
            }
            // The reply's output is converted to camelCase, so every lookup below uses camelCase
            // keys such as "rxOtpinfo" and "rxDetlList".
            JObject outputData = tools.ToCamelCase(JObject.FromObject(rtndata["output"]));
            //主表
            JArray rxDataList = new JArray();
            // rxOtpinfo is a single object, so it is wrapped in a one-element array to become a
            // one-row DataTable. JObject.Parse throws if the returned text is not a JSON object.
            rxDataList.Add(JObject.Parse(JsonHelper.getDestValue(outputData, "rxOtpinfo")));
            JObject RxOtpinfoList = new JObject();
            RxOtpinfoList.Add("rxOtpinfoList", rxDataList);

            // The header table is built by hand from the reply's top-level fields. It is stored
            // back into outputData as a one-element "rxDataList" array so it converts to a
            // DataTable like the other lists.
            JObject ijson = new JObject();
            ijson.Add("fixmedinsCode", JsonHelper.getDestValue(outputData, "fixmedinsCode"));
            ijson.Add("fixmedinsName", JsonHelper.getDestValue(outputData, "fixmedinsName"));
            ijson.Add("hiRxno", JsonHelper.getDestValue(outputData, "hiRxno"));
            ijson.Add("longRxFlag", JsonHelper.getDestValue(outputData, "longRxFlag"));
            ijson.Add("prscTime", JsonHelper.getDestValue(outputData, "prscTime"));
            ijson.Add("rxStasCodg", JsonHelper.getDestValue(outputData, "rxStasCodg"));
            ijson.Add("rxStasName", JsonHelper.getDestValue(outputData, "rxStasName"));
            ijson.Add("rxTypeCode", JsonHelper.getDestValue(outputData, "rxTypeCode"));
            ijson.Add("rxTypeName", JsonHelper.getDestValue(outputData, "rxTypeName"));
            ijson.Add("rxUsedStasCodg", JsonHelper.getDestValue(outputData, "rxUsedStasCodg"));
            ijson.Add("rxUsedStasName", JsonHelper.getDestValue(outputData, "rxUsedStasName"));
            ijson.Add("valiDays", JsonHelper.getDestValue(outputData, "valiDays"));
            ijson.Add("valiEndTime", JsonHelper.getDestValue(outputData, "valiEndTime"));
            JArray jArray = new JArray();
            jArray.Add(ijson);
            outputData.Add("rxDataList", jArray);

            // Json.NET turns each array of objects into a DataTable, one row per element.
            // rxDetlList and rxDiseList must be present in the output, because indexing a missing
            // key gives null and ToObject would then fail.
            DataTable DtSelTradeInfoMaster = (DataTable)outputData["rxDataList"].ToObject(typeof(DataTable));
            DataTable DtSelTradeInfoDetail = (DataTable)outputData["rxDetlList"].ToObject(typeof(DataTable));
            DataTable DtSelTradeInfoOtpinfo= (DataTable)RxOtpinfoList["rxOtpinfoList"].ToObject(typeof(DataTable));
            DataTable DtSelTradeInfoDise = (DataTable)outputData["rxDiseList"].ToObject(typeof(DataTable));
            dgv_Main_tb.DataSource = DtSelTradeInfoMaster;
            dgv_DetlList_tb.DataSource = DtSelTradeInfoDetail;
            dgv_Otpinfo_tb.DataSource = DtSelTradeInfoOtpinfo;
            dgv_DiseList_tb.DataSource = DtSelTradeInfoDise;
        }

        /// <summary>
        /// Builds an upload record from three sources: the request (JoInput, camelCase keys), the
        /// center reply (JoRtn, snake_case keys under "output") and the current hospital, patient
        /// and user globals. It posts the record through invokeInsuService. The result is Success
        /// or Fail; on success OutMsg holds the raw response JSON, otherwise the error text.
        /// </summary>
        public int insertPresCirUploadRecord(JObject JoInput, JObject JoRtn, out string OutMsg)
        {
            string sErrMsg = "";
            try
            {
                JObject reqjson = new JObject();           
                reqjson.Add("Hospital_Dr", Global.inf.hospitalDr);
                reqjson.Add("Interface_Dr", Global.inf.interfaceDr);
                reqjson.Add("MdtrtID", Global.pat.mdtrtID);
                reqjson.Add("Adm_Dr", Global.pat.adm_Dr);
                reqjson.Add("HiRxno", JsonHelper.getDestValue(JoRtn, "output.hi_rxno"));
                // The form field hiRxno is assigned here, before the insert call, so it keeps the
                // reply's number even if the insert then fails.
                hiRxno = JsonHelper.getDestValue(JoRtn, "output.hi_rxno");
                reqjson.Add("PatnName", JsonHelper.getDestValue(JoInput, "patnName"));
                reqjson.Add("RxTraceCode", JsonHelper.getDestValue(JoInput, "rxTraceCode"));
                reqjson.Add("PsnCertType", JsonHelper.getDestValue(JoInput, "psnCertType"));
                reqjson.Add("Certno", JsonHelper.getDestValue(JoInput, "certno"));
                reqjson.Add("FixmedinsName", JsonHelper.getDestValue(JoInput, "fixmedinsName"));
                reqjson.Add("FixmedinsCode",JsonHelper.getDestValue(JoInput, "fixmedinsCode"));
                reqjson.Add("DrCode", JsonHelper.getDestValue(JoInput, "drCode"));
                reqjson.Add("PrscDrName", JsonHelper.getDestValue(JoInput, "prscDrName"));
                reqjson.Add("PharDeptName", JsonHelper.getDestValue(JoInput, "pharDeptName"));
                reqjson.Add("PharDeptCode", JsonHelper.getDestValue(JoInput, "pharDeptCode"));
                reqjson.Add("PharCode", JsonHelper.getDestValue(JoInput, "pharCode"));
                reqjson.Add("PharName", JsonHelper.getDestValue(JoInput, "pharName"));
                reqjson.Add("PharChkTime", JsonHelper.getDestValue(JoInput, "pharChkTime"));
                reqjson.Add("RxFile", JsonHelper.getDestValue(JoInput, "rxFile"));
                reqjson.Add("SignDigest", JsonHelper.getDestValue(JoInput, "signDigest"));
                reqjson.Add("Extras", JsonHelper.getDestValue(JoInput, "extras"));
                reqjson.Add("RxStasCodg",JsonHelper.getDestValue(JoRtn, "output.rx_stas_codg"));
                reqjson.Add("RxStasName",JsonHelper.getDestValue(JoRtn, "output.rx_stas_name"));
                // The record is stored with Upload "Y", which is the flag btnQueryRxInfo filters
                // on, so records written here can be found by that query.
                reqjson.Add("Upload", "Y");
                // OccurTime is local time as text in yyyy-MM-dd HH:mm:ss form.
                reqjson.Add("OccurTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                reqjson.Add("UpdateUserID",Global.user.ID);
                // HospRxno comes from the form field presNo, which must already hold the hospital
                // prescription number when this runs.
                reqjson.Add("HospRxno", presNo);

                // The record is wrapped by JsonHelper.setIrisInpar with the service code, and the
                // result is judged by parseIrisRtnValue against RunResult.Success.
                JObject jo = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010098", reqjson).ToString(), "插入电子处方上传信息");
                if (JsonHelper.parseIrisRtnValue(jo, out sErrMsg) != (int)RunResult.Success)
                {
                    OutMsg = sErrMsg;
                    return (int)RunResult.Fail;
                }
                
                OutMsg = jo.ToString();
                return (int)RunResult.Success;
            }
            catch (Exception exeException)
            {
                // Any exception in building or sending becomes a Fail result with a prefixed
                // message, so callers get a status code rather than an exception.
                OutMsg = "插入电子处方上传信息：" + exeException.Message;
                return (int)RunResult.Fail;
            }
        }

        //关闭
        private void btnClose_5_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 用药信息查询

        /// <summary>
        /// Finds the uploaded record for the prescription number typed in tbHiRxno and reruns the
        /// center detail query for it. Only the drug detail list is bound, to dgvRxDetail, which
        /// the two pharmacy queries below read.
        /// </summary>
        private void btnQueryRxInfo_Click(object sender, EventArgs e)
        {
            string msg = "";
            DataTable dt = null;
            // The LEFT JOIN brings in InsuPlcNo from the pre-check table. When no pre-check row
            // matches, that column is DBNull and its ToString gives an empty area code.
            string strSql = " SELECT A.*,B.HiRxno,b.InsuPlcNo FROM BS_MedInsuPresCiruUploadRecord A LEFT JOIN BS_MedInsuPresCiruUploadPreCheck B ON A.HiRxno = B.HiRxno  ";
            strSql += "WHERE A.Hospital_Dr=" + Global.inf.hospitalDr.ToString();
            strSql += " and A.Interface_Dr= " + Global.inf.interfaceDr.ToString();
            // Single quotes in the typed number are doubled so the text stays inside the SQL
            // string literal.
            strSql += " and A.HiRxno= '" + tbHiRxno.Text.Replace("'", "''") + "'";
            strSql += " and A.Upload='Y'";
            JObject frtn = new JObject();
            frtn.Add("sqlStr", strSql);
            JArray jarr = new JArray();
            jarr.Add(frtn);
            JObject request = new JObject();
            request.Add("params", jarr);
            request.Add("code", "09010081");
            // The SQL is sent as params[0].sqlStr with service code "09010081", and the rows come
            // back under result.data.
            JObject response1 = invoker.invokeInsuService(request.ToString(), "查询电子处方上传信息");
            DataTable DtSelTradeInfor = (DataTable)response1["result"]["data"].ToObject(typeof(DataTable));
            // Exactly one row is required. A number with two pre-check rows also counts as a
            // duplicate here, because the join repeats the upload row once for each match.
            if (DtSelTradeInfor.Rows.Count <= 0)
            {
                MessageBox.Show("未查询到医保处方号" + tbHiRxno.Text + "相关信息！请检查！");
                return;
            }
            else if (DtSelTradeInfor.Rows.Count > 1)
            {
                MessageBox.Show("查询到医保处方号" + tbHiRxno.Text + "存在多条信息！请检查！");
                return;
            }
            // Row 0 is safe to use only because the checks above guarantee a single row.
            int num = 0;
            Global.pat.insuplc_admdvs = DtSelTradeInfor.Rows[num]["InsuPlcNo"].ToString();

            JObject jsonData1 = new JObject();
            jsonData1.Add("fixmedinsCode", Global.inf.hospitalNO);//医药机构编号
            jsonData1.Add("hiRxno", DtSelTradeInfor.Rows[num]["HiRxno"].ToString());//医保处方号
            jsonData1.Add("mdtrtId", DtSelTradeInfor.Rows[num]["MdtrtId"].ToString());//医保就诊事件ID
            jsonData1.Add("ecToken", "");//电子处方token
            jsonData1.Add("psnName", DtSelTradeInfor.Rows[num]["PatnName"].ToString());//人员姓名
            jsonData1.Add("psnCertType", "01");//人员证件类型
            jsonData1.Add("certno", DtSelTradeInfor.Rows[num]["Certno"].ToString());//证件号码

            JObject jsonData = new JObject();
            // The request body has the same shape as in btn_InsuQuery_Click, but the fields come
            // from the local record instead of the pre-check grid.
            jsonData.Add("rx_detl_query", tools.ToSnakeCase(jsonData1));

            JObject rtndata = invoker.invokeCenterService(TradeEnum.RxDetlQuery, jsonData);
            if (JsonHelper.parseCenterRtnValue(rtndata, out msg) != (int)RunResult.Success)
            {
                MessageBox.Show("电子处方信息查询失败" + msg);
                return;
            }
            JObject outputData = tools.ToCamelCase(JObject.FromObject(rtndata["output"]));
            // Only rxDetlList is used. Its medListCodg and drugTotlcnt columns are what the
            // pharmacy queries read from dgvRxDetail.
            dt = (DataTable)outputData["rxDetlList"].ToObject(typeof(DataTable));
            dgvRxDetail.DataSource = dt;
        }

        /// <summary>
        /// Asks the center which pharmacies can supply every drug in dgvRxDetail. Each drug is sent
        /// as its list code plus total count, one page of results at a time, and the pharmacies are
        /// bound to dgvStore.
        /// </summary>
        private void btnQueryDrugStoreInfo_Click(object sender, EventArgs e)
        {
            //medListCodg 药品医保目录编码,cnt 药品数量
            JArray medinsProdInvChgDDTOList = new JArray();
            // Every grid row becomes one list entry. A cell whose Value is null makes ToString
            // throw, so the grid must hold only filled rows.
            foreach (DataGridViewRow item in dgvRxDetail.Rows)
            {
                JObject medinsParam = new JObject();
                medinsParam.Add("medListCodg", item.Cells["medListCodg"].Value.ToString());       //药品医保目录编码
                medinsParam.Add("cnt", item.Cells["drugTotlcnt"].Value.ToString());       //药品数量
                medinsProdInvChgDDTOList.Add(medinsParam);
            }
            JObject InputParams = new JObject();
            // Page number and size are sent as the raw text of the boxes; no parsing or range
            // check is done here.
            InputParams.Add("pageNum", tbPageNum.Text);   //页数
            InputParams.Add("pageSize", tbPageSize.Text);   //每页条数
            InputParams.Add("medinsProdInvChgDDTOList", medinsProdInvChgDDTOList);   //药品集合
            // Sort type, city scope and settlement area are fixed values rather than form inputs.
            InputParams.Add("orderType", "0");   //排序类型
            InputParams.Add("isProvince", "0");   //是否检索市外定点医药机构（指医保基金拨付至定点医药机构）
            InputParams.Add("poolareaNo", "441900");   //医保结算区域
            JObject rtndata = invoker.invokeCenterService(TradeEnum.RxDrugStoreQuery, InputParams);
            // This reply is judged by its top-level "code" field equal to "0", with the error text
            // taken from "message", instead of going through parseCenterRtnValue.
            if (rtndata["code"].ToString() != "0")
            {
                MessageBox.Show(rtndata["message"].ToString());
                return;
            }
            DataTable drugStoreDt = (DataTable)rtndata["data"].ToObject(typeof(DataTable));
            dgvStore.DataSource = drugStoreDt;
        }

        /// <summary>
        /// Queries stock of the prescription's drugs at the one pharmacy selected in dgvStore,
        /// which btnQueryDrugStoreInfo must have filled first. The stock rows are bound to
        /// dgvInventory.
        /// </summary>
        private void btnQueryStoreDrug_Click(object sender, EventArgs e)
        {
            JArray InmedinsPropInvsqryDDto = new JArray();
            foreach (DataGridViewRow item in dgvRxDetail.Rows)
            {
                JObject medinsParam = new JObject();
                medinsParam.Add("medListCodg", item.Cells["medListCodg"].Value.ToString());       //药品医保目录编码
                medinsParam.Add("cnt", item.Cells["drugTotlcnt"].Value.ToString());           //药品数量
                InmedinsPropInvsqryDDto.Add(medinsParam);
            }
            int rowIndex = dgvStore.SelectedIndex;
            string fixmedinsCode = dgvStore.Rows[rowIndex].Cells["fixmedinsCode"].Value.ToString();
            JObject inParams = new JObject();
            inParams.Add("fixmedinsCode", fixmedinsCode);   //定点医药机构编号
            inParams.Add("medinsProdInvChgDDTOList", InmedinsPropInvsqryDDto);
            JObject rtndata = invoker.invokeCenterService(TradeEnum.RxDrugQuery, inParams);
            if (JsonHelper.parseCenterRtnValue(rtndata, out string msg) != (int)RunResult.Success)
            {
                MessageBox.Show(msg);
                return;
            }
            // The stock rows are read from the reply's "data" field, after parseCenterRtnValue
            // reports success.
            DataTable drugDt = (DataTable)rtndata["data"].ToObject(typeof(DataTable));
            dgvInventory.DataSource = drugDt;
        }
        #endregion

        #region 取药结果查询

        /// <summary>
        /// Queries the pickup and settlement result for the row chosen in the upload-process grid,
        /// then shows its status fields in text boxes and its settlement detail list in
        /// dgvTakeDrugResult.
        /// </summary>
        private void btnTakeDrug_Click(object sender, EventArgs e)
        {
            if (dgv_PresUploadInfo.DataSource == null)
            {
                MessageBox.Show("请先查询电子处方信息！");
                return;
            }
            // The table row index is found the same way as in btn_InsuQuery_Click, so sorting the
            // grid does not change which record is used.
            int num = ((DataTable)dgv_PresUploadInfo.DataSource).Rows.IndexOf(((DataRowView)dgv_PresUploadInfo.CurrentRow.DataBoundItem).Row);              //当前行在表中的行号，传给下面单个人用来确定医保区划
            DataTable dataTable = (DataTable)dgv_PresUploadInfo.DataSource;

            string HiRxno = dataTable.Rows[num]["HiRxno"].ToString();
            string FixmedinsCode = dataTable.Rows[num]["FixmedinsCode"].ToString();
            string ID = dataTable.Rows[num]["ID"].ToString();
            string MdtrtId = dataTable.Rows[num]["MdtrtId"].ToString();
            string PatnName = dataTable.Rows[num]["PatnName"].ToString();
            string PsnCertType = dataTable.Rows[num]["PsnCertType"].ToString();
            string Certno = dataTable.Rows[num]["Certno"].ToString();
            string RxTraceCode= dataTable.Rows[num]["RxTraceCode"].ToString();

            //医保区划需从BS_MedInsuPresCiruUploadPreCheck查询
            string sqlStr = " SELECT * FROM BS_MedInsuPresCiruUploadPreCheck ";
            sqlStr += " WHERE Hospital_Dr=" + Global.inf.hospitalDr.ToString();
            sqlStr += " and Interface_Dr= " + Global.inf.interfaceDr.ToString();
            // Both bounds are strict text comparisons. With the defaults set in the Shown handler,
            // on the 17th of a month the range runs from the 1st at 00:00:00 to the 17th at
            // 23:59:59, and a record stamped exactly 23:59:59 is excluded.
            sqlStr += " and OccurTime>'" + dt_ST_PPC.Text.Replace("'", "''") + "'";
            sqlStr += " and OccurTime<'" + dt_ET_PPC.Text.Replace("'", "''") + "'";
            sqlStr += " and RxTraceCode='" + RxTraceCode.Replace("'", "''") + "'";
            // The certificate filter is added only when the box has text; an empty box matches any
            // certificate number.
            if (tb_PresCertNo.Text != "")
                sqlStr += " and CertNo='" + tb_PresCertNo.Text.Replace("'", "''") + "'";

            JObject paramsObj = new JObject();
            paramsObj.Add("sqlStr", sqlStr);

            JArray jArray = new JArray();
            jArray.Add(paramsObj);

            JObject reqjson = new JObject();
            reqjson.Add("params", jArray);
            reqjson.Add("code", "09010101");
            JObject joPreCheckInfo = invoker.invokeInsuService(reqjson.ToString(), "查询电子处方上传预核验信息");
            // The area code is read from result.dataSingle.InsuPlcNo, so only the single-row
            // result of service "09010101" is used even if the SQL matches more rows.
            Global.pat.insuplc_admdvs = JsonHelper.getDestValue(joPreCheckInfo, "result.dataSingle.InsuPlcNo");
            // An empty certificate type on the stored row falls back to "01", the value the other
            // requests in this form always send.
            if (PsnCertType == "") PsnCertType = "01";

            #region 中心端查询
            JObject rxSetlData = new JObject();
            rxSetlData.Add("hiRxno", HiRxno);
            rxSetlData.Add("fixmedinsCode", FixmedinsCode);
            rxSetlData.Add("mdtrtId", MdtrtId);
            rxSetlData.Add("psnName", PatnName);
            rxSetlData.Add("psnCertType", PsnCertType);
            rxSetlData.Add("certno", Certno);
            JObject jsonData1 = new JObject();
            // Like the detail query, the camelCase body is converted with tools.ToSnakeCase and
            // nested under its own key, here "rx_setl_query".
            jsonData1.Add("rx_setl_query", tools.ToSnakeCase(rxSetlData));
            JObject rtndata = invoker.invokeCenterService(TradeEnum.RxSetlInfoQuery, jsonData1);
            if (JsonHelper.parseCenterRtnValue(rtndata, out string msg)!=(int)RunResult.Success)
            {
                MessageBox.Show("电子处方取药结果查询失败！" + msg);
                return;
            }
            // This reply is not converted to camelCase, so its fields are read by their snake_case
            // names, including the "seltdelts" list bound below.
            tbHiRxNO_3.Text = rtndata["output"]["hi_rxno"].ToString();
            tbRxStateCode.Text = rtndata["output"]["rx_stas_codg"].ToString();
            tbRxStateName_3.Text = rtndata["output"]["rx_stas_name"].ToString();
            tbRxUseStateNO_3.Text = rtndata["output"]["rx_used_stas_codg"].ToString();
            tbRxUseStateName_3.Text = rtndata["output"]["rx_used_stas_name"].ToString();
            DataTable dt = (DataTable)rtndata["output"]["seltdelts"].ToObject(typeof(DataTable));
            dgvTakeDrugResult.DataSource = dt;
            #endregion
        }

        #endregion

        #endregion Public Method


        /// <summary>
        /// Prepares the form once it is first shown. It sets column header text and width
        /// adaptation on the grids, defaults each time-range pair to the current month up to today,
        /// picks the first query type and loads the doctor list.
        /// </summary>
        private void PrescriptionCirculation_Shown(object sender, EventArgs e)
        {
            GridViewSetter GVStter = new GridViewSetter();
            GVStter.SetHeaderTextOfHISRegister(dgv_HISRegInfo);
            GVStter.SetHeaderTextOfHISPrescFee(dgv_PrescriptionInfo);
            GVStter.SetHeaderTextOfPresUploadInfo(dgv_Master);
            GVStter.SetHeaderTextOfPresUploadProcessInfo(dgv_PresUploadInfo);
            GVStter.SetHeaderTextOfPresPresAuditResults(dgv_PresAuditResults);
            GVStter.SetHeaderTextOfPresPresCheckInfo(dgv_PresPreChekInfo);
            GVStter.SetHeaderTextOfPresDataInfo(dgv_Main_tb);
            GVStter.SetHeaderTextOfPresDetlListInfo(dgv_DetlList_tb);
            GVStter.SetHeaderTextOfPresOtpinfoInfo(dgv_Otpinfo_tb);
            GVStter.SetHeaderTextOfPresDiseListInfo(dgv_DiseList_tb);
            GVStter.SetHeaderTextOfStore(dgvStore);
            GVStter.SetHeaderTextOfTakeDrug(dgvTakeDrugResult);
            // dgvRxDetail uses the same header setter as dgv_DetlList_tb because both grids show
            // the rxDetlList columns from the same detail query.
            GVStter.SetHeaderTextOfPresDetlListInfo(dgvRxDetail);

            GVStter.DatagridviewColumnWidthAdaptation(dgv_HISRegInfo);
            GVStter.DatagridviewColumnWidthAdaptation(dgv_PrescriptionInfo);
            GVStter.DatagridviewColumnWidthAdaptation(dgv_Master);
            GVStter.DatagridviewColumnWidthAdaptation(dgv_PresUploadInfo);
            GVStter.DatagridviewColumnWidthAdaptation(dgv_PresAuditResults);
            GVStter.DatagridviewColumnWidthAdaptation(dgv_PresPreChekInfo);
            GVStter.DatagridviewColumnWidthAdaptation(dgv_Main_tb);
            GVStter.DatagridviewColumnWidthAdaptation(dgv_DetlList_tb);
            GVStter.DatagridviewColumnWidthAdaptation(dgv_Otpinfo_tb);
            GVStter.DatagridviewColumnWidthAdaptation(dgv_DiseList_tb);
            GVStter.DatagridviewColumnWidthAdaptation(dgvRxDetail);
            GVStter.DatagridviewColumnWidthAdaptation(dgvTakeDrugResult);

            // The literal 01 in the format string fixes the day, so each start value is 00:00:00
            // on the first day of the current month. Each end value is 23:59:59 today.
            this.dtST.Text = System.DateTime.Now.ToString("yyyy-MM-01 00:00:00");
            this.dtED.Text = System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
            this.dt_St.Text = System.DateTime.Now.ToString("yyyy-MM-01 00:00:00");
            this.dt_Et.Text = System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
            this.dt_ST_Process.Text = System.DateTime.Now.ToString("yyyy-MM-01 00:00:00");
            this.dt_ET_Process.Text = System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59");

            this.dt_ST_PPC.Text = System.DateTime.Now.ToString("yyyy-MM-01 00:00:00");
            this.dt_ET_PPC.Text = System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59");


            this.rg_type.SelectedIndex = 0;

            // The doctor rows come from result.rows of the HIS user query and are loaded into
            // cbx_DocInfo by SetDBLKCombox.
            JObject reqjson = hIS.GetHosUserInfo("");//医生查询
            DataTable dt = (DataTable)reqjson["result"]["rows"].ToObject(typeof(DataTable));

            SetDBLKCombox(ref cbx_DocInfo, dt);

        }

        private void dgv_PrescriptionInfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// 医保挂号一体化处理
        /// </summary>
        /// <returns></returns>
        /// <param name="MdtrtIDNew">返回医保挂号后的MdtrtID</param>
        /// <param name="OutMsg">错误信息</param>
        public int GetPresCirInsuRegID(out string MdtrtIDNew, out string OutMsg)
        {
            // MdtrtIDNew is set to empty first, so it has a value when the card read fails and the
            // method returns early.
            MdtrtIDNew = "";
            string sErrMsg = "";
            if (GetPersonInfo(ref sErrMsg) != 0)
            {
                OutMsg = "读卡失败：" + sErrMsg;
                return (int)RunResult.Fail;
            }

            //第二步：调用医保挂号，医保获取MdtrtID
            if (MedInsuRegisterAndVisitUpload(sErrMsg, out MdtrtIDNew, out OutMsg) != 0)
            {
                OutMsg = "医保挂号和医保就诊信息上传失败：" + OutMsg;
                return (int)RunResult.Fail;
            }

            return (int)RunResult.Success;

        }

        /// <summary>
        /// 撤销挂号
        /// </summary>
        /// <param name="PsnNo"></param>
        /// <param name="MdtrtID"></param>
        /// <param name="IptotpNo"></param>
        /// <param name="OutMsg"></param>
        /// <returns></returns>
        public int CancelInsuReg(string PsnNo, string MdtrtID, string IptotpNo,out string OutMsg)
        {
            if (PsnNo == "" || MdtrtID == "" || IptotpNo == "")
            {
                OutMsg = "撤销医保挂号PsnNo或MdtrtID或IptotpNo入参不能为空";
                return (int)RunResult.Fail;
            }
            JObject jsoninput = new JObject();         
            jsoninput.Add("psn_no", PsnNo);      //个人编号
            jsoninput.Add("mdtrt_id", MdtrtID);      //就诊ID
            jsoninput.Add("ipt_otp_no", IptotpNo);      //门诊号

            JObject dataParams = new JObject();
            dataParams.Add("data", jsoninput);

            JObject response = invoker.invokeCenterService(TradeEnum.OutpatientRegistionCancel, dataParams);

            if (JsonHelper.parseCenterRtnValue(response, out OutMsg) != (int)RunResult.Success)
            {
                OutMsg = "取消医保挂号失败：" + OutMsg;
                return (int)RunResult.Fail;
            }
            OutMsg = "取消挂号成功";
            return (int)RunResult.Success;
        }

    }
}
