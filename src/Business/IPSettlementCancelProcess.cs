/*
 * Cancels a settlement using the SetlID of the platform record it receives. It then marks that
 * record cancelled, together with the setl_id the center returns for the cancellation.
 */
using DordaVik.Helper;
using DordaVik.Variables;
using Newtonsoft.Json.Linq;

namespace DordaVik.Business
{
    /// <summary>
    /// 撤销结算，入参为查到的平台结算记录；中心撤销后平台记录标为已撤销
    /// </summary>
    class IPSettlementCancelProcess : AbstractProcess
    {
        public IPSettlementCancelProcess(JObject joParam)
        {
            // The constructor only keeps the caller's original input.
            OrginalInput = joParam;
        }

        public override CallResult Process(JObject joSettlement)
        {
            string setlID = JsonHelper.getDestValue(joSettlement, "SetlID");
            JObject jsonInput = new JObject();
            jsonInput.Add("mdtrt_id", Global.pat.mdtrtID);
            jsonInput.Add("setl_id", setlID);
            jsonInput.Add("psn_no", Global.pat.psn_no);
            JObject joRtn = invoker.invokeCenterService(TradeEnum.InpatientSettlementCancel, new JObject { { "data", jsonInput } });
            if (JsonHelper.parseCenterRtnValue(joRtn, out outParam) != 0)
            {
                return Exception(-1, "结算撤销", outParam);
            }
            JObject jsonSetlinfo = JObject.Parse(JsonHelper.getDestValue(joRtn, "output.setlinfo"));
            // If this step fails, the center has already cancelled the settlement, so the error
            // returned concerns the platform record only.
            if (mIS.cancelIPSettlement(setlID, JsonHelper.getDestValue(jsonSetlinfo, "setl_id"), out outParam) != 0)
            {
                return Exception(-1, "医保平台结算记录作废", outParam);
            }
            return IrisReturn("结算撤销成功", jsonSetlinfo);
        }
    }
}
