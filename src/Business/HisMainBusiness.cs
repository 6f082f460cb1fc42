/*
 * Drives the HIS-side steps of a visit: dialogs for outpatient registration and settlement, and
 * fetching the visit's fee details from HIS. It uploads those fees to the center in batches and
 * saves each batch's result on the insurance platform. It also downloads a directory file and
 * saves the patient's insurance data in HIS. Dialog methods return 0 when the form closes with OK
 * and -1 otherwise, with a short reason in outParam.
 */
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using DordaVik.Common;
using DordaVik.Forms;
using DordaVik.Helper;
using DordaVik.Variables;
using System;

namespace DordaVik.Business
{
    /// <summary>
    /// HIS 端主业务（读卡、登记、费用、结算界面）
    /// </summary>
    public class HisMainBusiness
    {
        InvokeHelper invoker = new InvokeHelper();
        HisIrisServices hIS = new HisIrisServices();
        MIIrisServices mIS = new MIIrisServices();

        /// <summary>
        /// 显示门诊登记面板；确定时返回 0，outParam 为登记信息 {data, mdtrtinfo, diseinfo}
        /// </summary>
        public int showOutPatRegisterForm(string patInfo, out string outParam)
        {
            // patInfo is handed to the form as is; the registration data is read from the form
            // only after it closes with OK.
            OutPatRegisterForm frm = new OutPatRegisterForm(patInfo);
            if (tools.ShowAppDiaglog(frm) != DialogResult.OK)
            {
                outParam = "取消登记";
                return -1;
            }
            outParam = frm.registerInfo.ToString();
            return 0;
        }

        /// <summary>
        /// HIS 本次就诊的费用明细（费用上传的 feedetail）；Code -1 时 Data 为错误信息
        /// </summary>
        public CallResult getFeeDetail()
        {
            if (hIS.getOPFeeDetail(out JArray jaFee, out string errMsg) != 0)
            {
                return new CallResult(-1, errMsg, "获取HIS费用明细失败：" + errMsg);
            }
            // An empty fee list is reported as failure, so the caller does not start an upload
            // with nothing to send.
            if (jaFee.Count == 0)
            {
                return new CallResult(-1, "没有需要上传的费用明细", "没有需要上传的费用明细");
            }
            return new CallResult(0, "成功", jaFee.ToString());
        }

        /// <summary>
        /// 按每组 size 条上传费用明细，每组的中心返回保存到医保平台
        /// </summary>
        public int uploadFeeToCenter(TradeEnum trade, int size, JArray jaFee, out string errMsg)
        {
            // size must be positive for the loop to move on. Example: 250 fees with size 100 are
            // sent as rows 0–99, 100–199 and 200–249.
            for (int i = 0; i < jaFee.Count; i += size)
            {
                JArray jaPart = new JArray(jaFee.Skip(i).Take(size));
                JObject joRtn = invoker.invokeCenterService(trade, new JObject { { "feedetail", jaPart } });
                // The first failing batch stops the loop; batches already sent and saved before it
                // stay as they are.
                if (JsonHelper.parseCenterRtnValue(joRtn, out errMsg) != 0)
                {
                    return -1;
                }
                // saveFee pairs each fee in this batch with its entry in the center's
                // output.result by feedetl_sn.
                if (mIS.saveFee(jaPart, (JArray)joRtn["output"]["result"], out errMsg) != 0)
                {
                    errMsg = "中心上传成功但医保平台保存失败：" + errMsg;
                    return -1;
                }
            }
            errMsg = "";
            return 0;
        }

        /// <summary>
        /// 显示结算信息；确定返回 0，取消返回 -1
        /// </summary>
        public int showSettlementForm(JObject joSettlement, out string outParam)
        {
            outParam = "";
            if (tools.ShowAppDiaglog(new SettlementForm(joSettlement)) != DialogResult.OK)
            {
                outParam = "取消结算";
                return -1;
            }
            return 0;
        }
        CenterBusiness cBus = new CenterBusiness();

        /// <summary>
        /// 下载目录：先调目录交易取 ver 之后的下一版文件，再以 9102 下载该文件到 Download 目录；
        /// 返回 {errorCode, errorMessage, filePath}
        /// </summary>
        public JObject DownloadDirectory(TradeEnum trade, string ver)
        {
            // Two steps: the directory trade returns the query number and file name of the next
            // file after ver, then the file download trade fetches that file.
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
            // DownloadFile fills outputData by reference, and that text is parsed as the returned
            // object.
            new InvokeRestCenter().DownloadFile(JsonHelper.setCenterInpar_plain(TradeEnum.FileDownload.GetCode(), new JObject { { "fsDownloadIn", joFile } }), ref outputData);
            return JObject.Parse(outputData);
        }

        /// <summary>
        /// 将患者当前医保信息（人员编号、险种、参保地）存入HIS患者表(09010514)；patInfo 为读卡登记返回，人员信息在 patInfo 下
        /// </summary>
        public int insertPatCurInsuInfo(string patInfo, out string errMsg)
        {
            JObject joPat = JObject.Parse(patInfo);
            JObject joParam = new JObject();
            // Person data is read under patInfo.baseinfo; insurance type and area come from the
            // first insuinfo entry only.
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
