/*
 * Runs inpatient settlement with an input rebuilt from the constructor's joInput by the same
 * helper as pre-settlement. It then saves the center's setlinfo on the platform before returning
 * it.
 */
using DordaVik.Helper;
using Newtonsoft.Json.Linq;

namespace DordaVik.Business
{
    /// <summary>
    /// 出院结算：结算入参取调用方的 settlement，中心的结算信息存入医保平台
    /// </summary>
    class IPSettlementProcess : AbstractProcess
    {
        public IPSettlementProcess(JObject joInput)
        {
            OrginalInput = joInput;
        }

        public override CallResult Process(JObject joDscg)
        {
            JObject jsonInput = IPPreSettlementProcess.settlementInput(OrginalInput);
            JObject joRtn = invoker.invokeCenterService(TradeEnum.InpatientSettlement, new JObject { { "data", jsonInput } });
            if (JsonHelper.parseCenterRtnValue(joRtn, out outParam) != 0)
            {
                return Exception(-1, "出院结算", outParam);
            }
            JObject jsonSetlinfo = JObject.Parse(JsonHelper.getDestValue(joRtn, "output.setlinfo"));
            // A save failure is returned as an error even though the center has already settled.
            if (mIS.saveIPSettlement(jsonSetlinfo, out outParam) != 0)
            {
                return Exception(-1, "保存结算信息", outParam);
            }
            return IrisReturn("结算成功", jsonSetlinfo);
        }
    }
}
