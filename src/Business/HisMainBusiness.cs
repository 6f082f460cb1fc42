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
        CenterBusiness cBus = new CenterBusiness();

        /// <summary>
        /// 下载目录：先调目录交易取 ver 之后的下一版文件，再以 9102 下载该文件到 Download 目录；
        /// 返回 {errorCode, errorMessage, filePath}
        /// </summary>
        public JObject DownloadDirectory(TradeEnum trade, string ver)
        {
            JObject joRtn = cBus.DownDirecotry(trade, ver);
            if (JsonHelper.parseCenterRtnValue(joRtn, out string errMsg) != 0)
            {
                return JsonHelper.setExceptionJson(-1, errMsg, "");
            }
            JObject joFile = new JObject();
            joFile.Add("file_qury_no", JsonHelper.getDestValue(joRtn, "output.file_qury_no"));
            joFile.Add("filename", JsonHelper.getDestValue(joRtn, "output.filename"));
            joFile.Add("fixmedins_code", Global.inf.hospitalNO);
            string outputData = "";
            new InvokeRestCenter().DownloadFile(JsonHelper.setCenterInpar_plain(TradeEnum.FileDownload.GetCode(), new JObject { { "fsDownloadIn", joFile } }), ref outputData);
            return JObject.Parse(outputData);
        }
    }
}
