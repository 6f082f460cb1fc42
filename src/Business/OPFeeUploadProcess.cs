/*
 * Sends the HIS fee details to the centre as an outpatient fee upload.
 */
using Newtonsoft.Json.Linq;
using DordaVik.Helper;
using DordaVik.Variables;
using System;

namespace DordaVik.Business
{
    class OPFeeUploadProcess : AbstractProcess
    {
        public override CallResult Process(JObject input)
        {
            string err = "";
            CallResult cr = hBus.getFeeDetail();
            if (cr.Code < 0)
            {
                // On a negative code cr.Data is passed on as the error detail instead of being
                // parsed.
                return Exception("费用上传", cr.Data);
            }
            // On success cr.Data must hold a JSON array of fee rows.
            JArray jaFee = JArray.Parse(cr.Data);
            // Any nonzero return ends the step, with err as the detail.
            if (hBus.uploadFeeToCenter(TradeEnum.OutpatientFeeUpload, 50, jaFee, out err) != 0)
            {
                return Exception("费用上传", err);
            }
            return Success();
        }
    }
}
