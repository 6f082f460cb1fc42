using Newtonsoft.Json.Linq;
using DordaVik.Helper;
using DordaVik.Variables;

namespace DordaVik.Business
{
    /// <summary>
    /// IRIS 上 HIS 数据的服务
    /// </summary>
    public class HisIrisServices
    {
        InvokeHelper invoker = new InvokeHelper();

        /// <summary>
        /// HIS 收费项目目录分页查询(09010405)：flag 为 All 时按条件查询，为 Maped 时取 compareArr 中已对照的项目；
        /// rtn 的 result 为 {TotalCount, Data}
        /// </summary>
        public int getHISDir(JArray pagination, JArray param, out JObject rtn, out string errMsg)
        {
            JObject joInput = new JObject();
            joInput.Add("code", "09010405");
            joInput.Add("params", param);
            joInput.Add("pagination", pagination);
            joInput.Add("session", Global.curEvt.jaSession);
            rtn = invoker.invokeInsuService(joInput.ToString(), "查询HIS目录");
            return JsonHelper.parseIrisRtnValue(rtn, out errMsg);
        }
    }
}
