/*
 * Helpers that format the local time, flatten a wrapped center input, and pick the visit
 * certificate number from Global.pat.
 */
using System;
using Newtonsoft.Json.Linq;

namespace DordaVik.Common
{
    public static class Utils
    {
        /// <summary>
        /// 当前时间 yyyy-MM-dd HH:mm:ss
        /// </summary>
        public static string GetShortDateTimeNow()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 去掉包在中心入参外面的 data 节点，就地把其中的属性提到上层
        /// </summary>
        public static void removeWrapper(JObject jo)
        {
            // Flattens only when there is no infno key and data is an object, so {"data":{"a":1}}
            // becomes {"a":1}; an inner key overwrites an outer key with the same name.
            if (jo["infno"] == null && jo["data"] is JObject inner)
            {
                jo.Remove("data");
                foreach (JProperty p in inner.Properties())
                {
                    jo[p.Name] = p.Value;
                }
            }
        }

        /// <summary>
        /// 就诊凭证编号：电子凭证(01)时 token 为 true 给读到的令牌，为 false 给证件号码；其他凭证给读到的编号
        /// </summary>
        public static string ConvertMdtrtcertNo(bool token)
        {
            DordaVik.Variables.PatientInfo pat = DordaVik.Variables.Global.pat;
            // Returns certNO only for type 01 with token false; every other case returns
            // mdtrtcertNO.
            return pat.mdtrtcertType == "01" && !token ? pat.certNO : pat.mdtrtcertNO;
        }
    }
}
