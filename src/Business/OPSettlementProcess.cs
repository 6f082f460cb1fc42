/*
 * Settles an outpatient visit in a fixed sequence. It first asks mIS for the fee totals. It then
 * builds the center input from the caller's "settlement" node, the current patient's visit ID and
 * certificate number, and the summed amount, and sends it. Last, it has mIS save the center's
 * reply. A failing step returns at once, so no later step runs after a failure.
 */
using Newtonsoft.Json.Linq;
using DordaVik.Common;
using DordaVik.Helper;
using DordaVik.Variables;

namespace DordaVik.Business
{
    /// <summary>
    /// 门诊结算(2207)：本次就诊按医保平台的费用总额结算，结算记录保存到医保平台
    /// </summary>
    class OPSettlementProcess : AbstractProcess
    {
        public override CallResult Process(JObject joReg)
        {
            // On success outParam must hold JSON with data.Sumamt, because it is parsed for the
            // total further down.
            if (mIS.getSumFee(out outParam) != 0)
            {
                return Error(-1, "获取医保费用各项汇总金额");
            }
            JObject jsonInput = JObject.Parse(JsonHelper.getDestValue(joReg, "settlement"));
            jsonInput["mdtrt_id"] = Global.pat.mdtrtID;
            // false selects certNO rather than the read token when the certificate type is 01.
            jsonInput["mdtrt_cert_no"] = Utils.ConvertMdtrtcertNo(false);
            jsonInput["medfee_sumamt"] = JsonHelper.getDestValue(JObject.Parse(outParam), "data.Sumamt");
            JObject joRtn = invoker.invokeCenterService(TradeEnum.OutpatientSettlement, new JObject { { "data", jsonInput } });
            if (JsonHelper.parseCenterRtnValue(joRtn, out outParam) != 0)
            {
                return Exception(-1, "门诊结算", outParam);
            }
            // Reaching here means the center has already settled, so a save failure still returns
            // an error even though the center's settlement stands.
            if (mIS.saveSettlement(joRtn, out outParam) != 0)
            {
                return Exception(-1, "中心结算成功但医保平台保存失败，请联系管理员！", outParam);
            }
            // On success the center's output node replaces whatever the save step left in
            // outParam.
            outParam = JsonHelper.getDestValue(joRtn, "output");
            return Success("结算成功");
        }
    }
}
