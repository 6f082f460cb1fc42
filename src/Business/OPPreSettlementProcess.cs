/*
 * Runs outpatient pre-settlement. It takes the fee summary from the platform and builds the centre
 * request from the input's settlement member plus the current visit ID, certificate number and
 * total amount. The centre's setlinfo is then passed to HIS, converted by insurance code on the
 * platform, checked by sumInsuRtnSettlInfo and shown in a form. Each step runs only after the one
 * before returns 0; on success outParam holds the request with setlinfo added.
 */
using DordaVik.Helper;
using DordaVik.Variables;
using System;
using Newtonsoft.Json.Linq;


namespace DordaVik.Business
{
    class OPPreSettlementProcess : AbstractProcess
    {
        public override CallResult Process(JObject joReg)
        {
            if (mIS.getSumFee(out outParam) != 0)
            {
                return Error(-1, "获取医保费用各项汇总金额");
            }
            JObject jsonSumFee = JObject.Parse(outParam);
            JObject jsonInput = JObject.Parse(JsonHelper.getDestValue(joReg, "settlement"));
            jsonInput["mdtrt_id"] = Global.pat.mdtrtID;
            // The request sent to the centre uses ConvertMdtrtcertNo(false), while the copy
            // returned at the end uses ConvertMdtrtcertNo(true).
            jsonInput["mdtrt_cert_no"] = DordaVik.Common.Utils.ConvertMdtrtcertNo(false);
            // The total comes from the data.Sumamt path of the platform summary.
            jsonInput["medfee_sumamt"] = JsonHelper.getDestValue(jsonSumFee, "data.Sumamt");
            // The centre expects the request wrapped under a data member.
            JObject joRtn = invoker.invokeCenterService(TradeEnum.OutpatientPreSettlement, new JObject { { "data", jsonInput } });
            if (JsonHelper.parseCenterRtnValue(joRtn, out outParam) != 0)
            {
                return Exception(-1, "出院预结算", outParam);
            }
            JObject jsonCenterSettlement = JObject.Parse(JsonHelper.getDestValue(joRtn, "output.setlinfo"));
            if (hIS.preSettlement(jsonInput, jsonCenterSettlement, out outParam) != 0)
            {
                return Exception(-1, "返回结算信息给HIS", outParam);
            }
            if (mIS.convertSettlementWithInsuCode(joRtn, out outParam) != 0)
            {
                return Exception(-1, "结算信息转换", outParam);
            }
            string errInfo = "";
            JObject jsonSetlinfo = JObject.Parse(JsonHelper.getDestValue(joRtn, "output.setlinfo"));
            // Runs a consistency check of the centre's settlement figures; its summary replaces
            // jsonSumFee.
            if (hIS.sumInsuRtnSettlInfo(jsonSetlinfo, out jsonSumFee, out errInfo) != 0)
            {
                return Exception(-1, "勾稽关系不符合标准，请联系管理员！", errInfo);
            }
            // The form shows the summary from the check above.
            if (hBus.showSettlementForm(jsonSumFee, out outParam) != 0)
            {
                return Exception(-1, "结算信息展示", outParam);
            }
            else
            {
                // The clone leaves jsonInput, which was passed to HIS above, unchanged.
                JObject joPreSettlement = (JObject)jsonInput.DeepClone();
                joPreSettlement.Add("setlinfo", jsonSetlinfo);
                joPreSettlement["mdtrt_cert_no"] = DordaVik.Common.Utils.ConvertMdtrtcertNo(true);
                outParam = joPreSettlement.ToString();
                return Success();
            }
        }
    }
}
