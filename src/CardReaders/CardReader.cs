using System;
using System.Text;
using Newtonsoft.Json.Linq;
using DordaVik.Variables;

namespace DordaVik.CardReaders
{
    /// <summary>
    /// 读卡器：医保电子凭证读码器与身份证读卡器
    /// </summary>
    public class CardReader
    {
        /// <summary>
        /// 电子凭证查询：0 时 msg 为读码器返回的 JSON {code, message, data}，-1 时 msg 为失败原因
        /// </summary>
        public int ECQuery(out string msg)
        {
            JObject joIn = new JObject();
            joIn.Add("orgId", Global.inf.hospitalNO);
            joIn.Add("businessType", Global.businessType);
            joIn.Add("operatorId", Global.user.ID);
            joIn.Add("operatorName", Global.user.name);
            StringBuilder sbOut = new StringBuilder(8192);
            try
            {
                NationECCode.NationEcTrans(joIn.ToString(), sbOut);
            }
            catch (Exception ex)
            {
                msg = "调用电子凭证读码器异常:" + ex.Message;
                return -1;
            }
            msg = sbOut.ToString();
            Global.writeLog("ECQuery", joIn.ToString(), msg);
            return 0;
        }

        /// <summary>
        /// 读身份证：0 时 msg 为卡面信息 JSON，-1 时 msg 为失败原因
        /// </summary>
        public int ReadSFZ(out string msg)
        {
            return new SFZReader().ReadSFZ(out msg);
        }
    }
}
