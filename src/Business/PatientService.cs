using Newtonsoft.Json.Linq;

namespace DordaVik.Business
{
    /// <summary>
    /// 人员信息
    /// </summary>
    public class PatientService
    {
        /// <summary>
        /// 读卡并获取人员信息(1101)：0 时 outParam 为人员信息 JSON，否则为读卡的错误返回
        /// </summary>
        public int readPatientInfo(out string outParam)
        {
            CallResult cr = new ReadCardProcess().Process(new JObject());
            outParam = cr.Data;
            return cr.Code;
        }
    }
}
