/*
 * Runs an outpatient settlement process on the given input, then writes that input to the log.
 */
using Newtonsoft.Json.Linq;
using DordaVik.Variables;

namespace DordaVik.Business
{
    public class TestProcess
    {
        public void test(JObject joInput)
        {
            OPSettlementProcess opsp = new OPSettlementProcess();
            opsp.Process(joInput);
            Global.writeLog(joInput.ToString());
        }
    }
}
