/*
 * Builds the JSON envelopes sent to the insurance centre and the IRIS platform, and reads replies
 * back into a 0/-1 status and a message. setCenterInpar_plain fills the centre envelope from
 * whatever Global holds at call time (hospital, operator, patient area, sign-in number). For
 * example, sign_no stays empty until something sets Global.curEvt.signno. setIrisInpar wraps one
 * parameter with the session array that loadSettings builds. The parse methods handle both reply
 * shapes, including InvokeHelper's error objects. getDestValue and Text give a uniform text form
 * of any token, so callers compare strings rather than token types.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DordaVik.Variables;

namespace DordaVik.Helper
{
    /// <summary>
    /// JSON 入参组装与出参解析
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// 组装医保中心通用入参（infno、msgid、机构、操作员、签到号、参保地与就医地）
        /// </summary>
        public static string setCenterInpar_plain(string infno, JObject input)
        {
            // inf_time reads the clock once, while msgid reads it again, so the two can differ
            // across a second boundary.
            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            JObject jo = new JObject();
            jo.Add("infno", infno);
            // msgid is the hospital number, then a 14-digit local timestamp, then a random number
            // from 1000 to 9998, because Next excludes its upper bound.
            jo.Add("msgid", Global.inf.hospitalNO + DateTime.Now.ToString("yyyyMMddHHmmss") + new Random().Next(1000, 9999));
            jo.Add("mdtrtarea_admvs", Global.inf.areaCode);
            // Uses the patient's insured area when one is set, otherwise the hospital's own area
            // code, so a trade made before any patient is known is sent as local.
            jo.Add("insuplc_admdvs", string.IsNullOrEmpty(Global.pat.insuplc_admdvs) ? Global.inf.areaCode : Global.pat.insuplc_admdvs);
            jo.Add("recer_sys_code", "MI");
            jo.Add("dev_no", "");
            jo.Add("dev_safe_info", "");
            jo.Add("cainfo", "");
            jo.Add("signtype", "SM3");
            jo.Add("infver", "V1.0");
            jo.Add("opter_type", "1");
            jo.Add("opter", Global.user.ID);
            jo.Add("opter_name", Global.user.name);
            jo.Add("inf_time", time);
            jo.Add("fixmedins_code", Global.inf.hospitalNO);
            jo.Add("fixmedins_name", Global.inf.hospitalName);
            jo.Add("sign_no", Global.curEvt.signno);
            jo.Add("input", input);
            // Serialised without indentation, so the whole envelope is a single line of text.
            return jo.ToString(Formatting.None);
        }

        /// <summary>
        /// 组装IRIS平台入参 {code, params:[param], session}
        /// </summary>
        public static JObject setIrisInpar(string code, JObject param)
        {
            JObject jo = new JObject();
            jo.Add("code", code);
            // The single parameter object becomes a one-element array.
            jo.Add("params", new JArray(param));
            // This is the array loadSettings fills once at startup.
            jo.Add("session", Global.curEvt.jaSession);
            return jo;
        }

        /// <summary>
        /// 返回给HIS的结果 {errorCode, errorMessage, result}
        /// </summary>
        public static JObject setIrisReturnValue(int errorCode, string errorMessage, JObject result)
        {
            JObject jo = new JObject();
            jo.Add("errorCode", errorCode);
            jo.Add("errorMessage", errorMessage);
            jo.Add("result", result);
            return jo;
        }

        /// <summary>
        /// 异常返回 {errorCode, errorMessage, result}，result 为附带的说明或原始返回
        /// </summary>
        public static JObject setExceptionJson(int errorCode, string errorMessage, string errorResult)
        {
            JObject jo = new JObject();
            jo.Add("errorCode", errorCode);
            jo.Add("errorMessage", errorMessage);
            // result is a plain string here, where setIrisReturnValue puts an object.
            jo.Add("result", errorResult);
            return jo;
        }

        /// <summary>
        /// 解析中心返回：infcode 为 0 时返回 0，否则返回 -1 并给出 err_msg。
        /// 调用中心的异常返回（setExceptionJson）没有 infcode，按 errorCode/errorMessage 解析。
        /// </summary>
        public static int parseCenterRtnValue(JObject joRtn, out string errMsg)
        {
            errMsg = "";
            try
            {
                // An object without infcode is read in the errorCode/errorMessage shape. errMsg is
                // errorMessage followed by result, and getDestValue gives "" for either one when
                // it is absent.
                if (joRtn["infcode"] == null)
                {
                    errMsg = getDestValue(joRtn, "errorMessage") + getDestValue(joRtn, "result");
                    return -1;
                }
                // infcode is compared as text, so a numeric 0 and a string "0" both pass.
                // InvokeHelper's -1 error objects fall through to err_msg.
                if (joRtn["infcode"].ToString() != "0")
                {
                    errMsg = getDestValue(joRtn, "err_msg");
                    return -1;
                }
                return 0;
            }
            catch (Exception ex)
            {
                // A null joRtn reaches here through the exception from indexing it, and so yields
                // -1.
                errMsg = "解析中心返回值异常:" + ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// 解析IRIS平台返回：errorCode 为 0 时返回 0，否则返回 -1 并给出 errorMessage
        /// </summary>
        public static int parseIrisRtnValue(this JObject joRtn, out string errMsg)
        {
            errMsg = "";
            try
            {
                // A missing errorCode reads as "" and counts as failure, as does any value whose
                // text is not "0".
                if (getDestValue(joRtn, "errorCode") != "0")
                {
                    errMsg = getDestValue(joRtn, "errorMessage");
                    // With no message, the whole reply goes into errMsg so the caller still sees
                    // what came back.
                    if (errMsg == "") errMsg = "IRIS返回值无效:" + joRtn.ToString(Formatting.None);
                    return -1;
                }
                return 0;
            }
            catch (Exception ex)
            {
                errMsg = "解析IRIS返回值异常:" + ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// 按路径（如 "output.data.mdtrt_id"）取值：简单值返回其文本，对象或数组返回 JSON，不存在返回空串
        /// </summary>
        public static string getDestValue(this JObject jo, string path)
        {
            // SelectToken returns null for a missing path. Text on null returns null, and ?? turns
            // that into "". A null jo also gives "". For example, "output.data.mdtrt_id" on
            // {output:{data:{mdtrt_id:"12"}}} gives "12".
            return jo?.SelectToken(path).Text() ?? "";
        }

        /// <summary>
        /// 取属性的值（JSON 文本）
        /// </summary>
        public static string getDestProperty(JObject jo, string name)
        {
            // Unlike getDestValue, this needs a non-null jo. A missing property gives "", and a
            // nested path is not followed.
            return jo.Property(name)?.Value.Text() ?? "";
        }

        /// <summary>
        /// 节点的文本：简单值返回其值，对象或数组返回 JSON
        /// </summary>
        public static string Text(this JToken token)
        {
            if (token == null) return null;
            // JObject.Parse turns ISO date strings into Date tokens by default. Formatting them
            // here keeps the text in one fixed pattern.
            if (token.Type == JTokenType.Date) return ((DateTime)token).ToString("yyyy-MM-dd HH:mm:ss");
            // A JSON null gives "". Numbers use the invariant culture, so 12.5 gives "12.5"
            // whatever the system locale. Booleans give "True" or "False".
            if (token is JValue value) return value.Value == null ? "" : Convert.ToString(value.Value, System.Globalization.CultureInfo.InvariantCulture);
            // Objects and arrays come back as compact JSON.
            return token.ToString(Formatting.None);
        }

        public static string toJsonString(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static T toObject<T>(JObject jo)
        {
            return jo.ToObject<T>();
        }

        /// <summary>
        /// 中心返回的 output 节点转为对象
        /// </summary>
        public static T getOutput<T>(JObject joRtn)
        {
            // With no output node (for example the infcode/err_msg error objects), joRtn["output"]
            // is null and ToObject throws NullReferenceException.
            return joRtn["output"].ToObject<T>();
        }
    }
}
