using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using DordaVik.Helper;
using DordaVik.Variables;

namespace DordaVik.Business
{
    /// <summary>
    /// 医保中心业务
    /// </summary>
    public class CenterBusiness
    {
        InvokeHelper invoker = new InvokeHelper();

        /// <summary>
        /// 签到(9001)，签到编号存入 Global.curEvt.signno；joRtn 为中心返回
        /// </summary>
        public int signIn(out JObject joRtn)
        {
            JObject joSignIn = new JObject();
            joSignIn.Add("opter_no", Global.user.ID);
            joSignIn.Add("mac", NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString()).FirstOrDefault() ?? "");
            joSignIn.Add("ip", Dns.GetHostAddresses(Dns.GetHostName())
                .Where(a => a.AddressFamily == AddressFamily.InterNetwork)
                .Select(a => a.ToString()).FirstOrDefault() ?? "127.0.0.1");
            JObject joInput = new JObject();
            joInput.Add("signIn", joSignIn);
            joRtn = invoker.invokeCenterService(TradeEnum.SignIn, joInput);
            if (JsonHelper.parseCenterRtnValue(joRtn, out string errMsg) != 0)
            {
                joRtn["err_msg"] = errMsg;
                return -1;
            }
            Global.curEvt.signno = JsonHelper.getDestValue(joRtn, "output.signinoutb.sign_no");
            return 0;
        }

        /// <summary>
        /// 撤销本次就诊全部未结算的费用明细(chrg_bchno 0000)；outParam 为中心的错误信息
        /// </summary>
        public int cancleFeeUpload(TradeEnum trade, out string outParam)
        {
            JObject joData = new JObject();
            joData.Add("mdtrt_id", Global.pat.mdtrtID);
            joData.Add("chrg_bchno", "0000");
            joData.Add("psn_no", Global.pat.psn_no);
            JObject joRtn = invoker.invokeCenterService(trade, new JObject { { "data", joData } });
            return JsonHelper.parseCenterRtnValue(joRtn, out outParam);
        }
    }
}
