/*
 * Uploads an outpatient visit to the centre. A copy of the input, stripped of its data, settlement
 * and patInfo members, is sent as OutpatientAdmUpload, and the parsed reply is left in outParam
 * for the result.
 */
using DordaVik.Helper;
using DordaVik.Variables;
using Sunny.UI;
using Newtonsoft.Json.Linq;

namespace DordaVik.Business
{
    class OPAdmUploadProcess : AbstractProcess
    {
        public override CallResult Process(JObject joInput)
        {
            // The deep clone keeps the caller's object intact while members are removed.
            JObject joOutPatientAdm = (JObject)joInput.DeepClone();

            joOutPatientAdm.Remove("data");
            joOutPatientAdm.Remove("settlement");
            joOutPatientAdm.Remove("patInfo");

            JObject joRtn = invoker.invokeCenterService(TradeEnum.OutpatientAdmUpload, joOutPatientAdm);
            if (JsonHelper.parseCenterRtnValue(joRtn, out outParam) != 0)
            {
                return Error("门诊就诊信息上传失败");
            }

            return Success();
        }
    }
}
