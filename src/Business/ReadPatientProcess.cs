/*
 * Reads the patient's basic information, shows the outpatient registration form with it, and
 * returns the form's JSON output with the patient JSON nested under a "patInfo" key in outParam.
 */
using System;
using Newtonsoft.Json.Linq;
using DordaVik.Variables;

namespace DordaVik.Business
{
    /// <summary>
    /// 读取人员信息
    /// </summary>
    class ReadPatientProcess : AbstractProcess
    {
        public override CallResult Process(JObject input)
        {
            // 读取人员信息
            string patstr = "";
            PatientService ps = new PatientService();
            int ret = ps.readPatientInfo(out patstr);
            if (ret != 0)
            {
                // A nonzero reader code is passed through as the result code, with the reader's
                // text as detail.
                return Exception(ret, "获取基本信息", patstr);
            }

            // 预处理
            if ("RegisterOP".Equals(Global.operationType))
            {
                Global.pat.medType = "12";
            }
            // 登记结算
            if ((ret = hBus.showOutPatRegisterForm(patstr, out outParam)) != 0)
            {
                // Any form failure is reported as -1, not as the form's own return code.
                return Exception(-1, "显示登记面板", outParam);
            }


            var obj = Newtonsoft.Json.Linq.JObject.Parse(outParam);
            var patobj = JObject.Parse(patstr);
            obj["patInfo"] = patobj;
            outParam = obj.ToString();
            return Success();
        }
    }
}
