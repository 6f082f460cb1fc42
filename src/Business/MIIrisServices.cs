using System;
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
            JObject joParam = new JObject();
            joParam.Add("HospitalDr", Global.inf.hospitalDr);
            joParam.Add("InterfaceDr", Global.inf.interfaceDr);
            joParam.Add("SignDate", DateTime.Now.ToString("yyyy-MM-dd"));
            JObject joRtn = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010062", joParam).ToString(), "查询当日签到记录");
            if (JsonHelper.parseIrisRtnValue(joRtn, out string errMsg) != 0 || !(joRtn["result"]["data"] is JArray ja) || ja.Count == 0)
            {
                return false;
            }
            signNo = ja[ja.Count - 1]["SignNo"].ToString();
            return true;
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

        int presCirRecord(string code, string hospRxno, string title, out string rtnVal)
        {
            JObject joParam = new JObject();
            joParam.Add("Hospital_Dr", Global.inf.hospitalDr);
            joParam.Add("Interface_Dr", Global.inf.interfaceDr);
            joParam.Add("HospRxno", hospRxno);
            JObject joRtn = invoker.invokeInsuService(JsonHelper.setIrisInpar(code, joParam).ToString(), title);
            if (JsonHelper.parseIrisRtnValue(joRtn, out rtnVal) != 0)
                return -1;
            if (!(joRtn["result"]["data"] is JArray ja) || ja.Count == 0)
            {
                rtnVal = "处方" + hospRxno + "无记录";
                return -1;
            }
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
            joParam.Add("OccurTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            joParam.Add("UpdateUserID", Global.user.ID);
            JObject joResult = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010513", joParam).ToString(), "保存处方流转医保登记信息");
            return JsonHelper.parseIrisRtnValue(joResult, out errMsg);
        }
    }
}
