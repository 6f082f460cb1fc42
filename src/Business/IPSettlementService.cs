/*
 * Inpatient discharge settlement. Charge puts the shared patient into inpatient discharge mode and
 * chains pre-settlement, exit and settlement processes into a ProcessManager. DisCharge chains a
 * settlement query with a cancellation.
 */
using Newtonsoft.Json.Linq;
using DordaVik.Variables;

namespace DordaVik.Business
{
    class IPSettlementService : IChargeService
    {
        public string Charge(string operationType, JObject joInput)
        {
            Global.pat.admType = 2;//住院模式
            Global.pat.RYorCY = "2";//出院结算
            ProcessManager pm = new ProcessManager().Add(new IPPreSettlementProcess()).Add(new IPExitProcess()).Add(new IPSettlementProcess(joInput));
            return pm.Run(joInput);
        }

        public string DisCharge(JObject joParam)
        {
            ProcessManager pm = new ProcessManager().Add(new IPQuerySettlementProcess()).Add(new IPSettlementCancelProcess(joParam));
            return pm.Run(joParam);
        }
    }
}
