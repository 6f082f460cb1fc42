/*
 * Runs the inpatient pre-settlement trade and returns its input merged with the center's setlinfo
 * in outParam. settlementInput is shared with IPSettlementProcess, so both trades receive the same
 * fields.
 */
using DordaVik.Helper;
using DordaVik.Variables;
using Newtonsoft.Json.Linq;

namespace DordaVik.Business
{
    class IPPreSettlementProcess : AbstractProcess
    {
        /// <summary>
        /// 预结算(2303)与结算(2304)的入参：调用方的 settlement 加本次就诊的人员与凭证
        /// </summary>
        internal static JObject settlementInput(JObject joInput)
        {
            // The caller's settlement arrives as a JSON string. The visit's person, visit ID and
            // certificate fields from Global.pat overwrite any values it carries.
            JObject jsonInput = JObject.Parse(JsonHelper.getDestValue(joInput, "settlement"));
            jsonInput["psn_no"] = Global.pat.psn_no;
            jsonInput["mdtrt_id"] = Global.pat.mdtrtID;
            jsonInput["mdtrt_cert_type"] = Global.pat.mdtrtcertType;
            jsonInput["mdtrt_cert_no"] = Global.pat.mdtrtcertNO;
            return jsonInput;
        }

        public override CallResult Process(JObject joInput)
        {
            JObject jsonInput = settlementInput(joInput);
            JObject joRtn = invoker.invokeCenterService(TradeEnum.InpatientPreSettlement, new JObject { { "data", jsonInput } });
            if (JsonHelper.parseCenterRtnValue(joRtn, out outParam) != 0)
            {
                return Exception(-1, "住院预结算", outParam);
            }
            // 下一步得到结算入参加中心的 setlinfo
            JObject joPreSettlement = (JObject)jsonInput.DeepClone();
            // setlinfo is read from the reply as text and parsed back into an object.
            joPreSettlement.Add("setlinfo", JObject.Parse(JsonHelper.getDestValue(joRtn, "output.setlinfo")));
            outParam = joPreSettlement.ToString();
            return Success();
        }
    }
}
