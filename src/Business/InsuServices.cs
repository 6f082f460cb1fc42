/*
 * Fetches one type of insurance dictionary for an interface from the IRIS platform. It returns the
 * raw reply without checking its status, and the caller reads result.data.
 */
using Newtonsoft.Json.Linq;
using DordaVik.Helper;

namespace DordaVik.Business
{
    /// <summary>
    /// IRIS 医保字典的服务
    /// </summary>
    public class InsuServices
    {
        InvokeHelper invoker = new InvokeHelper();

        /// <summary>
        /// 取接口的某类医保字典(09010601)，result.data 为 [{code, name}]
        /// </summary>
        public JObject getSpecDictionary(string interfaceDr, string dicType)
        {
            JObject joParam = new JObject();
            joParam.Add("InterfaceDr", interfaceDr);
            joParam.Add("DicType", dicType);
            return invoker.invokeInsuService(JsonHelper.setIrisInpar("09010601", joParam).ToString(), "查询医保字典");
        }
    }
}
