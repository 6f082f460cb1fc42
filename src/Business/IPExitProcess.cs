/*
 * Sends the discharge trade for the current visit, taking person and diagnosis from Global.pat and
 * the insurance type from the pre-settlement data it receives. On success outParam holds the
 * discharge request sent; on failure it holds the center's error.
 */
using DordaVik.Common;
using DordaVik.Helper;
using DordaVik.Variables;
using Newtonsoft.Json.Linq;

namespace DordaVik.Business
{
    /// <summary>
    /// 出院办理，入参为预结算的输出
    /// </summary>
    class IPExitProcess : AbstractProcess
    {
        public override CallResult Process(JObject joPreSettlement)
        {
            JObject joDscg = new JObject();
            joDscg.Add("mdtrt_id", Global.pat.mdtrtID);
            joDscg.Add("psn_no", Global.pat.psn_no);
            joDscg.Add("insutype", JsonHelper.getDestValue(joPreSettlement, "insutype"));
            // End time is the moment of this call.
            joDscg.Add("endtime", Utils.GetShortDateTimeNow());
            joDscg.Add("dise_codg", Global.pat.DiseasecCode);
            joDscg.Add("dise_name", Global.pat.DiseasecName);
            JObject joRtn = invoker.invokeCenterService(TradeEnum.InpatientExit, new JObject { { "dscginfo", joDscg } });
            if (JsonHelper.parseCenterRtnValue(joRtn, out outParam) != 0)
            {
                return Exception(-1, "出院办理", outParam);
            }
            outParam = joDscg.ToString();
            return Success();
        }
    }
}
