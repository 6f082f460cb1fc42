using Newtonsoft.Json.Linq;
using DordaVik.Helper;
using DordaVik.Variables;

namespace DordaVik.Business
{
    /// <summary>
    /// IRIS 上 HIS 数据的服务
    /// </summary>
    public class HisIrisServices
    {
        InvokeHelper invoker = new InvokeHelper();

        /// <summary>
        /// 查询患者就诊及处方信息(09010501)：input {stDate, endDate, patInfo(身份证号)}，返回 result.rows
        /// </summary>
        public JObject GetHISRegInfo(JObject input)
        {
            return invoker.invokeInsuService(JsonHelper.setIrisInpar("09010501", input).ToString(), "查询HIS就诊信息");
        }

        /// <summary>
        /// 处方未记账费用明细(09010502)：input {prescNo}，返回 result.rows
        /// </summary>
        public JObject GetHISPrescFeeInfo(JObject input)
        {
            return invoker.invokeInsuService(JsonHelper.setIrisInpar("09010502", input).ToString(), "查询HIS处方费用明细");
        }

        /// <summary>
        /// 处方流转预核验(7101)入参(09010503)：input {prescNo, admID}，返回 dllinput.params[0]
        /// </summary>
        public JObject GetPreVerificationData(JObject input)
        {
            return invoker.invokeInsuService(JsonHelper.setIrisInpar("09010503", input).ToString(), "获取处方流转预核验数据");
        }

        /// <summary>
        /// 医护人员(09010504)：code 为空时全部，返回 result.rows {Code, descripts, insuUserCode, credNo}
        /// </summary>
        public JObject GetHosUserInfo(string code)
        {
            JObject joParam = new JObject();
            joParam.Add("code", code);
            return invoker.invokeInsuService(JsonHelper.setIrisInpar("09010504", joParam).ToString(), "查询医护人员");
        }

        /// <summary>
        /// 处方笺PDF(09010505)：rtnVal 为平台返回，其 result.base64Str 为PDF的base64
        /// </summary>
        public int GetPrescPDFBase64Str(string rptName, string prescNo, string hospDr, out string rtnVal)
        {
            JObject joParam = new JObject();
            joParam.Add("rptName", rptName);
            joParam.Add("prescNo", prescNo);
            joParam.Add("hospDr", hospDr);
            JObject joRtn = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010505", joParam).ToString(), "获取处方笺PDF");
            if (JsonHelper.parseIrisRtnValue(joRtn, out rtnVal) != 0)
                return -1;
            rtnVal = joRtn.ToString();
            return 0;
        }

        /// <summary>
        /// 更新HIS处方流转状态(09010506)：B 已上传，C 已撤销
        /// </summary>
        public int updateHISPrecNoStatus(string prescNo, string hiRxno, string status, out string errMsg)
        {
            JObject joParam = new JObject();
            joParam.Add("prescNo", prescNo);
            joParam.Add("hiRxno", hiRxno);
            joParam.Add("status", status);
            JObject joRtn = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010506", joParam).ToString(), "更新HIS处方状态");
            return JsonHelper.parseIrisRtnValue(joRtn, out errMsg);
        }

        /// <summary>
        /// 医保登记信息回写HIS就诊(09010507)：joInput {input:{mdtrtinfo, diseinfo}}，就诊为 Global.pat.adm_Dr；
        /// jaSession 为空时用当前操作员的会话
        /// </summary>
        public int returnRegisterInfo(JObject joInput, JArray jaSession, out string errMsg)
        {
            JObject joParam = new JObject();
            joParam.Add("admID", Global.pat.adm_Dr);
            joParam.Add("mdtrtID", JsonHelper.getDestValue(joInput, "input.mdtrtinfo.mdtrt_id"));
            joParam.Add("psnNo", JsonHelper.getDestValue(joInput, "input.mdtrtinfo.psn_no"));
            joParam.Add("medType", JsonHelper.getDestValue(joInput, "input.mdtrtinfo.med_type"));
            JObject joIris = JsonHelper.setIrisInpar("09010507", joParam);
            if (jaSession != null)
                joIris["session"] = jaSession;
            JObject joRtn = invoker.invokeInsuService(joIris.ToString(), "HIS保存医保登记信息");
            return JsonHelper.parseIrisRtnValue(joRtn, out errMsg);
        }
    }
}
