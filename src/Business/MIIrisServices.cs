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
        /// 医保目录分页查询，交易代码取 serviceCode（09010042 目录，09010043 字典）；result 为 {total, rows}
        /// </summary>
        public JObject getMIDirectoryByPagination(JObject joParam)
        {
            return invoker.invokeInsuService(JsonHelper.setIrisInpar(joParam["serviceCode"].ToString(), joParam).ToString(), "医保目录分页查询");
        }

        /// <summary>
        /// 已导入目录的最大版本号(09010402)，directoryType 从0开始；result 为 {MaxVersionNO}
        /// </summary>
        public JObject getDirectoryMaxVersionNO(int directoryType)
        {
            JObject joParam = new JObject();
            joParam.Add("InterfaceDr", Global.inf.interfaceDr);
            joParam.Add("TableCode", directoryType + 1);
            return invoker.invokeInsuService(JsonHelper.setIrisInpar("09010402", joParam).ToString(), "查询目录最大版本号");
        }

        /// <summary>
        /// 新增或修改一条目录(09010403)，以 HisType、Code 定位；未给的字段保持原值
        /// </summary>
        public JObject UpdateDirectoryBySelf(JObject joParam)
        {
            JObject joDir = (JObject)joParam.DeepClone();
            joDir["InterfaceDr"] = Global.inf.interfaceDr;
            return invoker.invokeInsuService(JsonHelper.setIrisInpar("09010403", joDir).ToString(), "目录自维护");
        }

        /// <summary>
        /// 接口的区域通用目录设置(09010404)：返回 {InsuCurrencyCataLogue, InterfaceName_TY, HospitalName, HospitalDr_TY}，查不到时为空对象
        /// </summary>
        public JObject getInterface_TY(string interfaceDr, string hospitalDr)
        {
            JObject joParam = new JObject();
            joParam.Add("InterfaceDr", interfaceDr);
            joParam.Add("HospitalDr", hospitalDr);
            JObject joRtn = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010404", joParam).ToString(), "查询接口通用目录");
            return joRtn.SelectToken("result.data[0]") as JObject ?? new JObject();
        }

        /// <summary>
        /// 已对照目录分页查询(09010406)；result 为 {TotalCount, Data}
        /// </summary>
        public JObject GetMappedHISDir(JArray pagination, JArray param)
        {
            JObject joInput = new JObject();
            joInput.Add("code", "09010406");
            joInput.Add("params", param);
            joInput.Add("pagination", pagination);
            joInput.Add("session", Global.curEvt.jaSession);
            return invoker.invokeInsuService(joInput.ToString(), "查询已对照目录");
        }

        /// <summary>
        /// HIS 目录（getHISDir 的返回）加上对照信息(09010407)；result 为 {TotalCount, Data}
        /// </summary>
        public JObject ConvertHISDir(JObject joHisDir)
        {
            return invoker.invokeInsuService(JsonHelper.setIrisInpar("09010407", hisDirParam(joHisDir)).ToString(), "HIS目录对照信息");
        }

        /// <summary>
        /// HIS 目录（getHISDir 的返回）中未对照的项目(09010408)；result 为 {TotalCount, Data}
        /// </summary>
        public JObject GetNoMappHISDir(JObject joHisDir)
        {
            return invoker.invokeInsuService(JsonHelper.setIrisInpar("09010408", hisDirParam(joHisDir)).ToString(), "HIS目录未对照项目");
        }

        private JObject hisDirParam(JObject joHisDir)
        {
            JObject joParam = (JObject)joHisDir["result"].DeepClone();
            joParam["HospitalDr"] = Global.inf.hospitalDr;
            joParam["InterfaceDr"] = Global.inf.interfaceDr;
            return joParam;
        }

        /// <summary>
        /// 按 sqlStr 查询对照数据(09010409)；result 为 {data}
        /// </summary>
        public JObject QueryMappedData(JObject joParam, string title)
        {
            return invoker.invokeInsuService(JsonHelper.setIrisInpar("09010409", joParam).ToString(), title);
        }
    }
}
