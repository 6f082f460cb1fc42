/*
 * Reads and writes the insurance platform's own tables on IRIS: sign-in records, settlement
 * records, uploaded fees, directory versions and mappings, and prescription circulation records.
 * Most methods fill a parameter object with hospital and interface from Global.inf, the visit from
 * Global.pat and the operator from Global.user. They wrap it with JsonHelper.setIrisInpar under a
 * service code and send the text through InvokeHelper.invokeInsuService. Methods returning int
 * give 0 on success and pass the error text out; methods returning JObject give the raw reply and
 * leave status checks to the caller. Timestamps are local time.
 */
using System;
using System.Data;
using Newtonsoft.Json.Linq;
using DordaVik.Helper;
using DordaVik.Variables;

namespace DordaVik.Business
{
    /// <summary>
    /// IRIS 医保平台表的服务
    /// </summary>
    public class MIIrisServices
    {
        /// <summary>
        /// Shared by every call in this class.
        /// </summary>
        InvokeHelper invoker = new InvokeHelper();

        /// <summary>
        /// 保存签到记录(09010061)
        /// </summary>
        public int saveSignRecord(string signNo, out string errMsg)
        {
            JObject joParam = new JObject();
            joParam.Add("HospitalDr", Global.inf.hospitalDr);
            joParam.Add("InterfaceDr", Global.inf.interfaceDr);
            joParam.Add("SignNo", signNo);
            // Date and time are stored in separate fields. SignDate uses the same yyyy-MM-dd
            // format that isSigned queries by, so a record saved today is found by it.
            joParam.Add("SignDate", DateTime.Now.ToString("yyyy-MM-dd"));
            joParam.Add("SignTime", DateTime.Now.ToString("HH:mm:ss"));
            joParam.Add("UserID", Global.user.ID);
            JObject joRtn = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010061", joParam).ToString(), "插入签到记录");
            return JsonHelper.parseIrisRtnValue(joRtn, out errMsg);
        }

        /// <summary>
        /// 今日是否已签到(09010062)；已签到时 signNo 取今日的签到编号
        /// </summary>
        public bool isSigned(ref string signNo)
        {
            // The query holds only date, hospital and interface, not the operator, so a sign-in by
            // any operator that day counts.
            JObject joParam = new JObject();
            joParam.Add("HospitalDr", Global.inf.hospitalDr);
            joParam.Add("InterfaceDr", Global.inf.interfaceDr);
            joParam.Add("SignDate", DateTime.Now.ToString("yyyy-MM-dd"));
            JObject joRtn = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010062", joParam).ToString(), "查询当日签到记录");
            // A failed call, a missing or non-array data node, or no rows all return false and
            // leave signNo unchanged; the error text is dropped.
            if (JsonHelper.parseIrisRtnValue(joRtn, out string errMsg) != 0 || !(joRtn["result"]["data"] is JArray ja) || ja.Count == 0)
            {
                return false;
            }
            // With several sign-ins on the same day, the last row of the reply is used.
            signNo = ja[ja.Count - 1]["SignNo"].ToString();
            return true;
        }

        /// <summary>
        /// 保存住院结算记录(09010300)，setlinfo 为中心的结算信息
        /// </summary>
        public int saveIPSettlement(JObject setlinfo, out string errMsg)
        {
            // Chosen setlinfo fields are mapped to platform column names here, unlike
            // saveSettlement, which sends setlinfo's own fields under their center names.
            JObject joParam = new JObject();
            joParam.Add("HospitalDr", Global.inf.hospitalDr);
            joParam.Add("InterfaceDr", Global.inf.interfaceDr);
            // Each column is copied from setlinfo by name, and the whole setlinfo is also kept as
            // compact JSON in SetlInfo.
            joParam.Add("MdtrtID", setlinfo.getDestValue("mdtrt_id"));
            joParam.Add("PsnNo", setlinfo.getDestValue("psn_no"));
            joParam.Add("PsnName", setlinfo.getDestValue("psn_name"));
            joParam.Add("SetlID", setlinfo.getDestValue("setl_id"));
            joParam.Add("Insutype", setlinfo.getDestValue("insutype"));
            joParam.Add("MedfeeSumamt", setlinfo.getDestValue("medfee_sumamt"));
            joParam.Add("FundPaySumamt", setlinfo.getDestValue("fund_pay_sumamt"));
            joParam.Add("AcctPay", setlinfo.getDestValue("acct_pay"));
            joParam.Add("PsnCashPay", setlinfo.getDestValue("psn_cash_pay"));
            joParam.Add("SetlTime", setlinfo.getDestValue("setl_time"));
            joParam.Add("SetlInfo", setlinfo.ToString(Newtonsoft.Json.Formatting.None));
            joParam.Add("UserID", Global.user.ID);
            JObject joRtn = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010300", joParam).ToString(), "保存住院结算记录");
            return JsonHelper.parseIrisRtnValue(joRtn, out errMsg);
        }

        /// <summary>
        /// 就诊的有效住院结算记录(09010301)；有则 outParam 为该记录，否则返回 -1 和原因
        /// </summary>
        public int getIPSettlement(string mdtrtID, out string outParam)
        {
            JObject joParam = new JObject();
            joParam.Add("HospitalDr", Global.inf.hospitalDr);
            joParam.Add("MdtrtID", mdtrtID);
            JObject joRtn = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010301", joParam).ToString(), "查询住院结算记录");
            // A failed call leaves the platform's error text in outParam.
            if (JsonHelper.parseIrisRtnValue(joRtn, out outParam) != 0)
            {
                return -1;
            }
            if (!(joRtn["result"]["data"] is JArray ja) || ja.Count == 0)
            {
                outParam = "就诊" + mdtrtID + "没有有效的结算记录";
                return -1;
            }
            // Only the last row is returned when the visit has several.
            outParam = ja[ja.Count - 1].ToString();
            return 0;
        }

        /// <summary>
        /// 住院结算记录标为已撤销(09010302)，记下撤销的结算ID
        /// </summary>
        public int cancelIPSettlement(string setlID, string cancelSetlID, out string errMsg)
        {
            JObject joParam = new JObject();
            joParam.Add("HospitalDr", Global.inf.hospitalDr);
            joParam.Add("SetlID", setlID);
            // CancelSetlID is the ID the center gave the cancellation, kept next to the original
            // SetlID.
            joParam.Add("CancelSetlID", cancelSetlID);
            joParam.Add("CancelTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            joParam.Add("CancelUserID", Global.user.ID);
            JObject joRtn = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010302", joParam).ToString(), "作废住院结算记录");
            return JsonHelper.parseIrisRtnValue(joRtn, out errMsg);
        }

        /// <summary>
        /// 本院的医保接口列表(09010600)，result.data 为接口记录
        /// </summary>
        public JObject getInterface()
        {
            JObject joParam = new JObject();
            joParam.Add("HospitalDr", Global.inf.hospitalDr);
            return invoker.invokeInsuService(JsonHelper.setIrisInpar("09010600", joParam).ToString(), "查询医保接口列表");
        }

        /// <summary>
        /// 保存费用上传结果(09010201)：每条上传的明细连同中心对它的返回
        /// </summary>
        public int saveFee(JArray jaFee, JArray jaResult, out string errMsg)
        {
            JArray jaParam = new JArray();
            // Each fee is copied and merged with every result entry whose feedetl_sn has the same
            // text, and result fields overwrite fields of the same name. Example: fee {feedetl_sn
            // "1", a 2} and result {feedetl_sn "1", b 0} give one row with all three fields. A fee
            // without a match is sent unmerged, and results matching no fee are dropped.
            foreach (JObject joFee in jaFee)
            {
                JObject jo = (JObject)joFee.DeepClone();
                foreach (JObject joResult in jaResult)
                {
                    if (joResult["feedetl_sn"].Text() == joFee["feedetl_sn"].Text()) jo.Merge(joResult);
                }
                // Every row gets the hospital, the operator and the current time. A fee appears in
                // jaParam once, however many results matched it.
                jo["HospitalDr"] = Global.inf.hospitalDr;
                jo["UserID"] = Global.user.ID;
                jo["UploadTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                jaParam.Add(jo);
            }
            // The envelope is built with null parameters and params is then set, so it carries the
            // row array instead of a single object.
            JObject joIn = JsonHelper.setIrisInpar("09010201", null);
            joIn["params"] = jaParam;
            JObject joRtn = invoker.invokeInsuService(joIn.ToString(), "保存费用上传结果");
            return JsonHelper.parseIrisRtnValue(joRtn, out errMsg);
        }

        /// <summary>
        /// 删除本次就诊在医保平台的费用明细(09010202)
        /// </summary>
        public int deleteFee(out string errMsg)
        {
            JObject joParam = new JObject();
            joParam.Add("HospitalDr", Global.inf.hospitalDr);
            joParam.Add("MdtrtID", Global.pat.mdtrtID);
            JObject joRtn = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010202", joParam).ToString(), "删除医保平台费用");
            return JsonHelper.parseIrisRtnValue(joRtn, out errMsg);
        }

        /// <summary>
        /// 本次就诊已上传费用的各项汇总金额(09010203)：outParam 为 {data:{Sumamt, …}}
        /// </summary>
        public int getSumFee(out string outParam)
        {
            JObject joParam = new JObject();
            joParam.Add("HospitalDr", Global.inf.hospitalDr);
            joParam.Add("MdtrtID", Global.pat.mdtrtID);
            JObject joRtn = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010203", joParam).ToString(), "获取医保费用各项汇总金额");
            if (JsonHelper.parseIrisRtnValue(joRtn, out outParam) != 0)
            {
                return -1;
            }
            // Only the first row of result.data is returned, wrapped under data.
            outParam = new JObject { { "data", joRtn["result"]["data"][0] } }.ToString();
            return 0;
        }

        /// <summary>
        /// 结算信息转换(09010205)：中心的基金支付类型(医保编码)转为HIS支付方式；outParam 为 {data:[…]}
        /// </summary>
        public int convertSettlementWithInsuCode(JObject joRtn, out string outParam)
        {
            JObject joIn = JsonHelper.setIrisInpar("09010205", null);
            // A reply without output.setldetail sends an empty array instead of null.
            joIn["params"] = joRtn.SelectToken("output.setldetail") ?? new JArray();
            JObject jo = invoker.invokeInsuService(joIn.ToString(), "结算信息转换");
            if (JsonHelper.parseIrisRtnValue(jo, out outParam) != 0)
            {
                return -1;
            }
            // On success outParam is the whole result node as text.
            outParam = jo["result"].ToString();
            return 0;
        }

        /// <summary>
        /// 保存结算记录(09010206)：中心结算返回的 setlinfo 与 setldetail
        /// </summary>
        public int saveSettlement(JObject joRtn, out string errMsg)
        {
            // Requires output.setlinfo and output.setldetail in joRtn. The clone keeps the
            // caller's reply unchanged, and setldetail is stored as compact JSON text.
            JObject joParam = (JObject)joRtn["output"]["setlinfo"].DeepClone();
            joParam["HospitalDr"] = Global.inf.hospitalDr;
            joParam["AdmDr"] = Global.pat.adm_Dr;
            joParam["Setldetail"] = joRtn["output"]["setldetail"].ToString(Newtonsoft.Json.Formatting.None);
            joParam["UserID"] = Global.user.ID;
            joParam["UserName"] = Global.user.name;
            JObject jo = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010206", joParam).ToString(), "保存结算记录");
            return JsonHelper.parseIrisRtnValue(jo, out errMsg);
        }

        /// <summary>
        /// 结算记录(09010207)：按就诊ID或证件号码
        /// </summary>
        public int getSettlementRecord(string mdtrtID, string certNO, out DataTable dt, out string errMsg)
        {
            JObject joParam = new JObject();
            joParam.Add("HospitalDr", Global.inf.hospitalDr);
            joParam.Add("MdtrtID", mdtrtID);
            joParam.Add("CertNo", certNO);
            JObject jo = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010207", joParam).ToString(), "查询结算记录");
            // dt stays null when the call fails.
            dt = null;
            if (JsonHelper.parseIrisRtnValue(jo, out errMsg) != 0)
            {
                return -1;
            }
            // result.data is converted to a DataTable by Json.NET, one row per array element.
            dt = (DataTable)jo["result"]["data"].ToObject(typeof(DataTable));
            return 0;
        }

        /// <summary>
        /// 医保目录分页查询，交易代码取 serviceCode（09010042 目录，09010043 字典）；result 为 {total, rows}
        /// </summary>
        public JObject getMIDirectoryByPagination(JObject joParam)
        {
            // The service code is read from joParam itself, and joParam is sent whole, serviceCode
            // included.
            return invoker.invokeInsuService(JsonHelper.setIrisInpar(joParam["serviceCode"].ToString(), joParam).ToString(), "医保目录分页查询");
        }

        /// <summary>
        /// 已导入目录的最大版本号(09010402)，directoryType 从0开始；result 为 {MaxVersionNO}
        /// </summary>
        public JObject getDirectoryMaxVersionNO(int directoryType)
        {
            JObject joParam = new JObject();
            joParam.Add("InterfaceDr", Global.inf.interfaceDr);
            // Table codes start at 1, so directoryType 0 is sent as TableCode 1 and 2 as 3.
            joParam.Add("TableCode", directoryType + 1);
            return invoker.invokeInsuService(JsonHelper.setIrisInpar("09010402", joParam).ToString(), "查询目录最大版本号");
        }

        /// <summary>
        /// 新增或修改一条目录(09010403)，以 HisType、Code 定位；未给的字段保持原值
        /// </summary>
        public JObject UpdateDirectoryBySelf(JObject joParam)
        {
            // Works on a copy so the caller's object does not gain InterfaceDr.
            JObject joDir = (JObject)joParam.DeepClone();
            joDir["InterfaceDr"] = Global.inf.interfaceDr;
            return invoker.invokeInsuService(JsonHelper.setIrisInpar("09010403", joDir).ToString(), "目录自维护");
        }

        /// <summary>
        /// 接口的区域通用目录设置(09010404)：返回 {InsuCurrencyCataLogue, InterfaceName_TY, HospitalName, HospitalDr_TY}，查不到时为空对象
        /// </summary>
        public JObject getInterface_TY(string interfaceDr, string hospitalDr)
        {
            // Interface and hospital are arguments here rather than Global.inf, so another
            // interface or hospital can be queried.
            JObject joParam = new JObject();
            joParam.Add("InterfaceDr", interfaceDr);
            joParam.Add("HospitalDr", hospitalDr);
            JObject joRtn = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010404", joParam).ToString(), "查询接口通用目录");
            // The first data row is returned when present. Any other reply, failed ones included,
            // gives an empty object, so callers never receive null.
            return joRtn.SelectToken("result.data[0]") as JObject ?? new JObject();
        }

        /// <summary>
        /// 已对照目录分页查询(09010406)；result 为 {TotalCount, Data}
        /// </summary>
        public JObject GetMappedHISDir(JArray pagination, JArray param)
        {
            // Same hand-built envelope as HisIrisServices.getHISDir, with params and pagination as
            // given and the current event's session.
            JObject joInput = new JObject();
            joInput.Add("code", "09010406");
            joInput.Add("params", param);
            joInput.Add("pagination", pagination);
            joInput.Add("session", Global.curEvt.jaSession);
            return invoker.invokeInsuService(joInput.ToString(), "查询已对照目录");
        }

        /// <summary>
        /// HIS 目录（getHISDir 的返回）加上对照信息(09010407)；result 为 {TotalCount, Data}
        /// </summary>
        public JObject ConvertHISDir(JObject joHisDir)
        {
            return invoker.invokeInsuService(JsonHelper.setIrisInpar("09010407", hisDirParam(joHisDir)).ToString(), "HIS目录对照信息");
        }

        /// <summary>
        /// HIS 目录（getHISDir 的返回）中未对照的项目(09010408)；result 为 {TotalCount, Data}
        /// </summary>
        public JObject GetNoMappHISDir(JObject joHisDir)
        {
            return invoker.invokeInsuService(JsonHelper.setIrisInpar("09010408", hisDirParam(joHisDir)).ToString(), "HIS目录未对照项目");
        }

        private JObject hisDirParam(JObject joHisDir)
        {
            // Takes the result node of a getHISDir reply ({TotalCount, Data}) and adds hospital
            // and interface, so joHisDir must have a result node. Copying keeps the caller's reply
            // unchanged.
            JObject joParam = (JObject)joHisDir["result"].DeepClone();
            joParam["HospitalDr"] = Global.inf.hospitalDr;
            joParam["InterfaceDr"] = Global.inf.interfaceDr;
            return joParam;
        }

        /// <summary>
        /// 按 sqlStr 查询对照数据(09010409)；result 为 {data}
        /// </summary>
        public JObject QueryMappedData(JObject joParam, string title)
        {
            // title only names the call for invokeInsuService, so each caller labels its own
            // query.
            return invoker.invokeInsuService(JsonHelper.setIrisInpar("09010409", joParam).ToString(), title);
        }

        /// <summary>
        /// 处方明细转换(09010508)：明细里医院审批标志(hospApprFlag)为空的转为 null，result 为转换后的入参
        /// </summary>
        public JObject ConvertPrescriptionDetail(JObject joInput)
        {
            return invoker.invokeInsuService(JsonHelper.setIrisInpar("09010508", joInput).ToString(), "处方明细转换");
        }

        /// <summary>
        /// 医院处方号最近一次的上传预核验记录(09010509)，rtnVal 为该记录的 JSON
        /// </summary>
        public int GetPresCirPreCheckInfo(string hospRxno, out string rtnVal)
        {
            return presCirRecord("09010509", hospRxno, "查询电子处方上传预核验信息", out rtnVal);
        }

        /// <summary>
        /// 医院处方号最近一次的医保电子签名记录(09010510)，signVal 为该记录的 JSON
        /// </summary>
        public int GetPresCirElectronicSignatureInfo(string hospRxno, out string signVal)
        {
            return presCirRecord("09010510", hospRxno, "查询电子处方电子签名信息", out signVal);
        }

        /// <summary>
        /// Shared by the pre-check and e-signature queries. The keys here are Hospital_Dr and
        /// Interface_Dr, not the HospitalDr and InterfaceDr used elsewhere in this class.
        /// </summary>
        int presCirRecord(string code, string hospRxno, string title, out string rtnVal)
        {
            JObject joParam = new JObject();
            joParam.Add("Hospital_Dr", Global.inf.hospitalDr);
            joParam.Add("Interface_Dr", Global.inf.interfaceDr);
            joParam.Add("HospRxno", hospRxno);
            JObject joRtn = invoker.invokeInsuService(JsonHelper.setIrisInpar(code, joParam).ToString(), title);
            // A failed call leaves the platform's error text in rtnVal.
            if (JsonHelper.parseIrisRtnValue(joRtn, out rtnVal) != 0)
                return -1;
            if (!(joRtn["result"]["data"] is JArray ja) || ja.Count == 0)
            {
                rtnVal = "处方" + hospRxno + "无记录";
                return -1;
            }
            // Takes the first row, unlike getIPSettlement and isSigned, which take the last.
            rtnVal = ja[0].ToString();
            return 0;
        }

        /// <summary>
        /// 电子处方撤销(7104)后更新处方上传记录(09010511)：置为未上传并记下撤销信息；joRtn 为中心返回
        /// </summary>
        public int cancelPresCirUpload(JObject joRtn, string id, string hiRxno, string fixmedinsCode, string undoRea,
                                       string drCode, string drName, string drCertNo, out string errMsg)
        {
            JObject joParam = new JObject();
            joParam.Add("ID", id);
            joParam.Add("HiRxno", hiRxno);
            joParam.Add("FixmedinsCode", fixmedinsCode);
            // Prescription status comes from the center's cancel reply; the reason, doctor and
            // record ID come from the caller.
            joParam.Add("RxStasCodg", JsonHelper.getDestValue(joRtn, "output.rx_stas_codg"));
            joParam.Add("RxStasName", JsonHelper.getDestValue(joRtn, "output.rx_stas_name"));
            joParam.Add("UndoRea", undoRea);
            joParam.Add("UndoDrCode", drCode);
            joParam.Add("UndoDrName", drName);
            joParam.Add("UndoDrCertno", drCertNo);
            joParam.Add("UndoTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            joParam.Add("UpdateUserID", Global.user.ID);
            JObject joResult = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010511", joParam).ToString(), "更新电子处方上传记录(撤销)");
            return JsonHelper.parseIrisRtnValue(joResult, out errMsg);
        }

        /// <summary>
        /// 电子处方审核结果(7106)存入处方上传记录(09010512)；joOut 为中心 output（驼峰）
        /// </summary>
        public int UpdatePresCirUpload(JObject joOut, string id, out string errMsg)
        {
            JObject joParam = new JObject();
            joParam.Add("ID", id);
            // Fields are read from the top level of joOut by their camel-case names.
            joParam.Add("RxChkStasCodg", JsonHelper.getDestValue(joOut, "rxChkStasCodg"));
            joParam.Add("RxChkStasName", JsonHelper.getDestValue(joOut, "rxChkStasName"));
            joParam.Add("RxChkOpnn", JsonHelper.getDestValue(joOut, "rxChkOpnn"));
            joParam.Add("RxChkTime", JsonHelper.getDestValue(joOut, "rxChkTime"));
            joParam.Add("RxChkUserName", JsonHelper.getDestValue(joOut, "rxChkUserName"));
            joParam.Add("UpdateUserID", Global.user.ID);
            JObject joResult = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010512", joParam).ToString(), "更新电子处方上传记录(审核结果)");
            return JsonHelper.parseIrisRtnValue(joResult, out errMsg);
        }

        /// <summary>
        /// 处方流转医保登记存入 BS_MedInsuRegisterInfo(09010513)：joInpar 为 2201 的中心入参，joRtn 为中心返回（含
        /// validflag、regstate、type），joInput 为 2203 入参 {input:{mdtrtinfo, diseinfo}}
        /// </summary>
        public int saveOutpatRegisterInfoPresCiru(JObject joInpar, JObject joRtn, JObject joInput, out string errMsg)
        {
            // Values come from three sources. joRtn gives type, regstate and validflag at its top
            // level and the visit ID at output.data.mdtrt_id. joInpar gives person, insurance type
            // and visit number under input.data, but insuplc_admdvs and msgid at its top level.
            // joInput gives medical type and diagnosis under input.mdtrtinfo.
            JObject joParam = new JObject();
            joParam.Add("Hospital_Dr", Global.inf.hospitalDr);
            joParam.Add("Interface_Dr", Global.inf.interfaceDr);
            joParam.Add("Adm_Dr", Global.pat.adm_Dr);
            joParam.Add("Type", JsonHelper.getDestValue(joRtn, "type"));
            joParam.Add("RegState", JsonHelper.getDestValue(joRtn, "regstate"));
            joParam.Add("ValidFlag", JsonHelper.getDestValue(joRtn, "validflag"));
            joParam.Add("InsuRegID", JsonHelper.getDestValue(joRtn, "output.data.mdtrt_id"));
            joParam.Add("PersonalNO", JsonHelper.getDestValue(joInpar, "input.data.psn_no"));
            joParam.Add("InsuranceAreaCode", JsonHelper.getDestValue(joInpar, "insuplc_admdvs"));
            joParam.Add("InsuType", JsonHelper.getDestValue(joInpar, "input.data.insutype"));
            joParam.Add("IptOtpNo", JsonHelper.getDestValue(joInpar, "input.data.ipt_otp_no"));
            joParam.Add("MsgID", JsonHelper.getDestValue(joInpar, "msgid"));
            joParam.Add("MedicalType", JsonHelper.getDestValue(joInput, "input.mdtrtinfo.med_type"));
            joParam.Add("DiseasecCode", JsonHelper.getDestValue(joInput, "input.mdtrtinfo.dise_codg"));
            joParam.Add("DiseasecName", JsonHelper.getDestValue(joInput, "input.mdtrtinfo.dise_name"));
            // OccurTime is the time of saving, not of the center registration.
            joParam.Add("OccurTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            joParam.Add("UpdateUserID", Global.user.ID);
            JObject joResult = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010513", joParam).ToString(), "保存处方流转医保登记信息");
            return JsonHelper.parseIrisRtnValue(joResult, out errMsg);
        }
    }
}
