/*
 * Cancels outpatient fees in order: first at the centre, then by deleting the platform's fee
 * records. The deletion runs only if the centre cancel returns 0, and each failure returns its own
 * message.
 */
using DordaVik.Helper;
using DordaVik.Variables;
using Newtonsoft.Json.Linq;

namespace DordaVik.Business
{
    class OPFeeUploadCancelProcess : AbstractProcess
    {
        public override CallResult Process(JObject input)
        {
            if (cBus.cancleFeeUpload(TradeEnum.OutpatientFeeCancel, out outParam) != 0)
            {
                return Error(-1, "取消中心费用");
            }

            if (mIS.deleteFee(out outParam) != 0)
            {
                return Error(-1, "删除医保平台费用");
            }
            return Success();
        }
    }
}
