/*
 * Wraps HIS-side services on the IRIS platform. Most methods put their parameters into
 * JsonHelper.setIrisInpar with a service code and send the JSON text through
 * InvokeHelper.invokeInsuService with a title for the call. They either return the raw reply or a
 * status from JsonHelper.parseIrisRtnValue, where 0 is success. The visit being worked on comes
 * from Global.pat, so it must be set before these calls. getHISDir builds its own envelope with
 * the session from Global.curEvt.jaSession. sumInsuRtnSettlInfo makes no call at all; it checks
 * the center's settlement amounts locally.
 */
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
        /// HIS 本次就诊(Global.pat.adm_Dr)的门诊费用明细(09010200)，字段同费用上传(2204)的 feedetail
        /// </summary>
        public int getOPFeeDetail(out JArray jaFee, out string errMsg)
        {
            JObject joParam = new JObject();
            joParam.Add("AdmDr", Global.pat.adm_Dr);
            joParam.Add("MdtrtID", Global.pat.mdtrtID);
            joParam.Add("PsnNo", Global.pat.psn_no);
            JObject joRtn = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010200", joParam).ToString(), "获取HIS门诊费用明细");
            // Read before the status check, so jaFee is null whenever result.data is absent or not
            // an array, failed calls included.
            jaFee = joRtn.SelectToken("result.data") as JArray;
            return JsonHelper.parseIrisRtnValue(joRtn, out errMsg);
        }

        /// <summary>
        /// 预结算信息返回给HIS(09010204)：预结算入参与中心的 setlinfo
        /// </summary>
        public int preSettlement(JObject joInput, JObject joSetlinfo, out string errMsg)
        {
            // Works on a copy so the caller's setlinfo is not changed. The same setlinfo also
            // travels whole as a compact string in Setlinfo, next to its own top-level fields.
            JObject joParam = (JObject)joSetlinfo.DeepClone();
            joParam["AdmDr"] = Global.pat.adm_Dr;
            // The charge batch number comes from the pre-settlement input, not from the center's
            // setlinfo.
            joParam["chrg_bchno"] = joInput["chrg_bchno"];
            joParam["Setlinfo"] = joSetlinfo.ToString(Newtonsoft.Json.Formatting.None);
            JObject joRtn = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010204", joParam).ToString(), "返回预结算信息给HIS");
            return JsonHelper.parseIrisRtnValue(joRtn, out errMsg);
        }

        /// <summary>
        /// 结算金额勾稽关系：总额 = 基金支付 + 个人负担 + 医院负担，个人负担 = 个人账户 + 现金；
        /// joSumFee 为各项汇总金额
        /// </summary>
        public int sumInsuRtnSettlInfo(JObject joSetlinfo, out JObject joSumFee, out string errMsg)
        {
            // These casts throw when a field is missing or null. Only hosp_part_amt may be absent,
            // and then it counts as 0.
            decimal sumamt = (decimal)joSetlinfo["medfee_sumamt"];
            decimal fund = (decimal)joSetlinfo["fund_pay_sumamt"];
            decimal psnPart = (decimal)joSetlinfo["psn_part_amt"];
            decimal hospPart = (decimal?)joSetlinfo["hosp_part_amt"] ?? 0;
            decimal acct = (decimal)joSetlinfo["acct_pay"];
            decimal cash = (decimal)joSetlinfo["psn_cash_pay"];
            joSumFee = new JObject();
            joSumFee.Add("医疗费总额", sumamt);
            joSumFee.Add("基金支付", fund);
            joSumFee.Add("个人负担", psnPart);
            joSumFee.Add("个人账户支付", acct);
            joSumFee.Add("现金支付", cash);
            joSumFee.Add("医院负担", hospPart);
            joSumFee.Add("个人账户余额", joSetlinfo["balc"]);
            errMsg = "";
            // Only the first failing check is reported. Example: sumamt 100, fund 70, psnPart 30
            // and hospPart 0 pass the first check. With acct 10 and cash 15 the second check fails
            // because 30 ≠ 25, giving -1 and the second message.
            if (sumamt != fund + psnPart + hospPart)
            {
                errMsg = "医疗费总额" + sumamt + "不等于基金支付" + fund + "+个人负担" + psnPart + "+医院负担" + hospPart;
            }
            else if (psnPart != acct + cash)
            {
                errMsg = "个人负担" + psnPart + "不等于个人账户支付" + acct + "+现金支付" + cash;
            }
            return errMsg == "" ? 0 : -1;
        }

        /// <summary>
        /// HIS 收费项目目录分页查询(09010405)：flag 为 All 时按条件查询，为 Maped 时取 compareArr 中已对照的项目；
        /// rtn 的 result 为 {TotalCount, Data}
        /// </summary>
        public int getHISDir(JArray pagination, JArray param, out JObject rtn, out string errMsg)
        {
            // Built by hand instead of through setIrisInpar, so the params and pagination arrays
            // go in as given, with the session of the current event.
            JObject joInput = new JObject();
            joInput.Add("code", "09010405");
            joInput.Add("params", param);
            joInput.Add("pagination", pagination);
            joInput.Add("session", Global.curEvt.jaSession);
            rtn = invoker.invokeInsuService(joInput.ToString(), "查询HIS目录");
            return JsonHelper.parseIrisRtnValue(rtn, out errMsg);
        }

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
            // On failure rtnVal holds the error text. On success it is replaced by the whole
            // reply, and the caller reads result.base64Str from it.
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
            // Visit ID, person and medical type come from the registration input, while the HIS
            // visit comes from Global.pat.adm_Dr.
            joParam.Add("mdtrtID", JsonHelper.getDestValue(joInput, "input.mdtrtinfo.mdtrt_id"));
            joParam.Add("psnNo", JsonHelper.getDestValue(joInput, "input.mdtrtinfo.psn_no"));
            joParam.Add("medType", JsonHelper.getDestValue(joInput, "input.mdtrtinfo.med_type"));
            JObject joIris = JsonHelper.setIrisInpar("09010507", joParam);
            // A null jaSession keeps whatever session setIrisInpar put into the envelope.
            if (jaSession != null)
                joIris["session"] = jaSession;
            JObject joRtn = invoker.invokeInsuService(joIris.ToString(), "HIS保存医保登记信息");
            return JsonHelper.parseIrisRtnValue(joRtn, out errMsg);
        }
    }
}
