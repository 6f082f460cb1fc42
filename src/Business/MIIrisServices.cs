using System;
using Newtonsoft.Json.Linq;
using DordaVik.Helper;
using DordaVik.Variables;

namespace DordaVik.Business
{
    /// <summary>
    /// IRIS 医保平台表的服务
    /// </summary>
    public class MIIrisServices
    {
        InvokeHelper invoker = new InvokeHelper();

        /// <summary>
        /// 保存签到记录(09010061)
        /// </summary>
        public int saveSignRecord(string signNo, out string errMsg)
        {
            JObject joParam = new JObject();
            joParam.Add("HospitalDr", Global.inf.hospitalDr);
            joParam.Add("InterfaceDr", Global.inf.interfaceDr);
            joParam.Add("SignNo", signNo);
            joParam.Add("SignDate", DateTime.Now.ToString("yyyy-MM-dd"));
            joParam.Add("SignTime", DateTime.Now.ToString("HH:mm:ss"));
            joParam.Add("UserID", Global.user.ID);
            JObject joRtn = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010061", joParam).ToString(), "插入签到记录");
            return JsonHelper.parseIrisRtnValue(joRtn, out errMsg);
        }

        /// <summary>
        /// 今日是否已签到(09010062)；已签到时 signNo 取今日的签到编号
        /// </summary>
        public bool isSigned(ref string signNo)
        {
            JObject joParam = new JObject();
            joParam.Add("HospitalDr", Global.inf.hospitalDr);
            joParam.Add("InterfaceDr", Global.inf.interfaceDr);
            joParam.Add("SignDate", DateTime.Now.ToString("yyyy-MM-dd"));
            JObject joRtn = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010062", joParam).ToString(), "查询当日签到记录");
            if (JsonHelper.parseIrisRtnValue(joRtn, out string errMsg) != 0 || !(joRtn["result"]["data"] is JArray ja) || ja.Count == 0)
            {
                return false;
            }
            signNo = ja[ja.Count - 1]["SignNo"].ToString();
            return true;
        }

        /// <summary>
        /// 本院的医保接口列表(09010600)，result.data 为接口记录
        /// </summary>
        public JObject getInterface()
        {
            JObject joParam = new JObject();
            joParam.Add("HospitalDr", Global.inf.hospitalDr);
            return invoker.invokeInsuService(JsonHelper.setIrisInpar("09010600", joParam).ToString(), "查询医保接口列表");
        }
    }
}
