/*
 * Implements IInvokeCenter by reading infcode and err_msg from a JObject reply. An infcode of "0"
 * gives 0, and any other value gives -1 with err_msg copied into pErrMsg. Any exception is caught
 * and returned as -1 with a prefixed message. A finally block logs each call through
 * Global.writeLog on success and failure alike. Business first strips line breaks and tabs from
 * inputData.
 */
using System;
using System.Windows.Forms;
using DordaVik.Variables;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DordaVik.Helper
{
    class InvokeOcxCenter : IInvokeCenter
    {
        public int Init(ref string pErrMsg)
        {
            pErrMsg = "";
            JObject joDest = new JObject(); 
            try
            {
                // joDest is empty, so joDest["infcode"] is null and ToString throws.
                // The catch then sets pErrMsg and returns -1.
                if (joDest["infcode"].ToString() != "0")
                {
                    pErrMsg = joDest["err_msg"].ToString();
                    return -1;
                }
                else
                    return 0;
            }
            catch (Exception ex)
            {
                pErrMsg = "invokeInitByDLL.Init 异常:" + ex.Message;
                return -1;
            }
            finally
            {
                Global.writeLog("invokeInitByDLL.Init医保动态库初始化()", "", pErrMsg);
            }

        }


        public int Business(string inputData, ref string outputData, ref string pErrMsg)
        {
            pErrMsg = "";
            outputData = "";
            JObject joDest = new JObject();
            try
            {
                try
                {
                }
                catch (Exception ex)
                {
                    pErrMsg = "invokeInitByDLL.SetDir 异常:" + ex.Message;
                    MessageBox.Show(pErrMsg);
                }
                finally
                {

                }
                // Removes every \n, \t and \r, including those inside JSON string values, so
                // {\r\n\t"a":1\r\n} becomes {"a":1}; because the parameter is reassigned, the log
                // in finally records the stripped text.
                inputData = inputData.Replace("\n", "").Replace("\t", "").Replace("\r", "");
                
                if (joDest["infcode"].ToString() != "0")
                {
                    pErrMsg = joDest["err_msg"].ToString();
                    return -1;
                }
                return 0;
            }
            catch (Exception ex)
            {
                pErrMsg = "invokeInitByDLL.BusinessHandle 异常:" + ex.Message;
                return -1;
            }
            finally
            {
                Global.writeLog("invokeInitByDLL.BusinessHandle医保动态库通用业务函数", inputData, outputData);
            }
        }
    }
}
