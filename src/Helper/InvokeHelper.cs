/*
 * Sends trades to the insurance centre and requests to the IRIS platform, and turns failures
 * inside the call into a JObject instead of an exception. invokeCenterService wraps the trade
 * input in the common envelope from JsonHelper, picks InvokeOcxCenter or InvokeRestCenter from
 * Global.inf.centerInvokeType, and gives an infcode -1 object when the call fails.
 * invokeInsuService posts JSON to Global.curEvt.irisURL and gives the errorCode/errorMessage shape
 * on any exception. Both log input and output in a finally block, so the log holds the final
 * output text, including any error object.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using DordaVik.Variables;

namespace DordaVik.Helper
{
    /// <summary>
    /// 调用医保中心（InvokeRestCenter/InvokeOcxCenter）与 IRIS 平台
    /// </summary>
    public class InvokeHelper
    {
        /// <summary>
        /// 组装通用入参并调用中心交易，返回中心出参；失败时返回含 infcode、err_msg 的 JSON
        /// </summary>
        public JObject invokeCenterService(TradeEnum trade, JObject input)
        {
            string inputData = JsonHelper.setCenterInpar_plain(trade.GetCode(), input);
            string outputData = "";
            string errMsg = "";
            try
            {
                // Any value other than exactly "Ocx" (case-sensitive) selects InvokeRestCenter,
                // including the default "Rest" or a null setting.
                IInvokeCenter center = "Ocx".Equals(Global.inf.centerInvokeType) ? new InvokeOcxCenter() : new InvokeRestCenter();
                // && binds tighter than ||. A failed Init gives the error object and Business is
                // not called. A failed Business gives it only when no output came back, so a
                // nonzero result that carries output text still has that text parsed.
                if (center.Init(ref errMsg) != 0 || center.Business(inputData, ref outputData, ref errMsg) != 0 && outputData == "")
                {
                    outputData = new JObject { { "infcode", -1 }, { "err_msg", errMsg } }.ToString();
                }
                // Output that is not JSON, such as an empty string after a zero Business result,
                // makes Parse throw; the catch then returns the infcode -1 object.
                return JObject.Parse(outputData);
            }
            catch (Exception ex)
            {
                outputData = new JObject { { "infcode", -1 }, { "err_msg", "调用中心服务异常invokeCenterService:" + ex.Message } }.ToString();
                return JObject.Parse(outputData);
            }
            finally
            {
                Global.writeLog("invokeCenterService(" + trade.GetCode() + ")", inputData, outputData);
            }
        }

        /// <summary>
        /// 调用IRIS平台服务，返回 {errorCode, errorMessage, result}
        /// </summary>
        public JObject invokeInsuService(string inputData, string title)
        {
            string outputData = "";
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Global.curEvt.irisURL);
                request.Method = "POST";
                request.ContentType = "application/json";
                byte[] content = Encoding.UTF8.GetBytes(inputData);
                // The length is the UTF-8 byte count, not the character count; Chinese text takes
                // several bytes per character.
                request.ContentLength = content.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(content, 0, content.Length);
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    outputData = reader.ReadToEnd();
                }
                return JObject.Parse(outputData);
            }
            catch (Exception ex)
            {
                // Non-success HTTP statuses also arrive here, because GetResponse throws for them.
                // errorCode -1 is what parseIrisRtnValue treats as failure.
                outputData = JsonHelper.setExceptionJson(-1, title + "调用IRIS服务异常:" + ex.Message, "").ToString();
                return JObject.Parse(outputData);
            }
            finally
            {
                Global.writeLog("invokeInsuService(" + title + ")", inputData, outputData);
            }
        }

        /// <summary>
        /// 以 JObject 入参调用IRIS平台服务，返回出参文本
        /// </summary>
        public string invokeInsuService(JObject input, string title)
        {
            // JObject.ToString() without arguments writes indented JSON, so callers get multi-line
            // text, including for the error object.
            return invokeInsuService(input.ToString(), title).ToString();
        }
    }
}
