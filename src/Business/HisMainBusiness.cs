using System;
using Newtonsoft.Json.Linq;
using DordaVik.Helper;
using DordaVik.Variables;

namespace DordaVik.Business
{
    /// <summary>
    /// HIS 端主业务（读卡、登记、费用、结算界面）
    /// </summary>
    public class HisMainBusiness
    {
        InvokeHelper invoker = new InvokeHelper();

        /// <summary>
        /// 将患者当前医保信息（人员编号、险种、参保地）存入HIS患者表(09010514)；patInfo 为读卡登记返回，人员信息在 patInfo 下
        /// </summary>
        public int insertPatCurInsuInfo(string patInfo, out string errMsg)
        {
            JObject joPat = JObject.Parse(patInfo);
            JObject joParam = new JObject();
            joParam.Add("certNo", JsonHelper.getDestValue(joPat, "patInfo.baseinfo.certno"));
            joParam.Add("psnNo", JsonHelper.getDestValue(joPat, "patInfo.baseinfo.psn_no"));
            joParam.Add("insuType", JsonHelper.getDestValue(joPat, "patInfo.insuinfo[0].insutype"));
            joParam.Add("insuplcAdmdvs", JsonHelper.getDestValue(joPat, "patInfo.insuinfo[0].insuplc_admdvs"));
            joParam.Add("mdtrtID", Global.pat.mdtrtID);
            joParam.Add("updateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            JObject joRtn = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010514", joParam).ToString(), "保存患者医保信息");
            return JsonHelper.parseIrisRtnValue(joRtn, out errMsg);
        }
    }
}
