/*
 * Looks up the current visit's settlement record through getIPSettlement; on success outParam
 * holds the last row found, on failure the reason.
 */
using DordaVik.Variables;
using Newtonsoft.Json.Linq;

namespace DordaVik.Business
{
    /// <summary>
    /// 查找本次就诊在医保平台的有效结算记录，输出该记录
    /// </summary>
    class IPQuerySettlementProcess : AbstractProcess
    {
        public override CallResult Process(JObject joParam)
        {
            if (mIS.getIPSettlement(Global.pat.mdtrtID, out outParam) != 0)
            {
                return Exception(-1, "查询结算信息", outParam);
            }
            return Success();
        }
    }
}
