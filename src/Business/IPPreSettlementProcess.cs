using DordaVik.Helper;
using DordaVik.Variables;
using Newtonsoft.Json.Linq;

namespace DordaVik.Business
{
    class IPPreSettlementProcess : AbstractProcess
    {
        public override CallResult Process(JObject joInput)
        {
            JObject jsonInput = JObject.Parse(JsonHelper.getDestValue(joInput, "settlement"));
            jsonInput["psn_no"] = Global.pat.psn_no;
            jsonInput["mdtrt_id"] = Global.pat.mdtrtID;
            jsonInput["mdtrt_cert_type"] = Global.pat.mdtrtcertType;
            jsonInput["mdtrt_cert_no"] = Global.pat.mdtrtcertNO;
            JObject jo1 = new JObject();
            jo1.Add("data", jsonInput);
            JObject jobj2 = invoker.invokeCenterService(TradeEnum.InpatientPreSettlement, jo1);
            if (JsonHelper.parseCenterRtnValue(jobj2, out outParam) != 0)
            {
                return Exception(-1, "住院预结算", outParam);
            }
            // 下一步得到结算入参加中心的 setlinfo
            JObject joPreSettlement = (JObject)jsonInput.DeepClone();
            joPreSettlement.Add("setlinfo", JObject.Parse(JsonHelper.getDestValue(jobj2, "output.setlinfo")));
            outParam = joPreSettlement.ToString();
            return Success();
        }
    }
}
