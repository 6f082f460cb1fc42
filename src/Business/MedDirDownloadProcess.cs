/*
 * Downloads catalogue data from the centre by version and imports it into the platform.
 * AutoDownload asks the platform for the current maximum version of a catalogue type, raises
 * VerChangeEvent with it, and then calls SingleDownload. SingleDownload maps directoryType to a
 * trade code, has hBus download the file for that version, and imports it through DataImoport
 * while updating the given progress bar. Both methods report failure as a return code with an out
 * message rather than by throwing.
 */
using DordaVik.Common;
using DordaVik.Helper;
using DordaVik.Variables;
using Sunny.UI;
using System;

namespace DordaVik.Business
{
    /// <summary>
    /// 数据导入
    /// </summary>
    class MedDirDownloadProcess : AbstractProcess
    {
        /// <summary>
        /// Raised with each nonempty maximum version string before that version is downloaded, with
        /// this instance as sender.
        /// </summary>
        public event EventHandler<string> VerChangeEvent;

        public override CallResult Process(Newtonsoft.Json.Linq.JObject input)
        {
            // Calling Process always throws; AutoDownload and SingleDownload are the entry points.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 自动下载
        /// </summary>
        /// <param name="directoryType">0.中医药服务设施 1.医疗服务项目数据 2.医用耗材数据</param>
        /// <param name="uiProcessBar">进度条</param>
        /// <param name="errorMessage">错误信息</param>
        /// <returns></returns>
        public int AutoDownload(int directoryType, UIProcessBar uiProcessBar, out string errorMessage)
        {
            int code = 0;
            errorMessage = "";
            try
            {
                // The loop repeats for as long as SingleDownload returns 0. Each pass asks the
                // platform again for the current maximum version, so it stops on the first
                // version query, download or import that fails.
                while (code == 0)
                {
                    Newtonsoft.Json.Linq.JObject jo = mIS.getDirectoryMaxVersionNO(directoryType);
                    // The event fires only for a nonempty version, but the download below still
                    // receives the string as it was read.
                    string maxVer = jo["result"]["MaxVersionNO"].ToString();
                    if (!string.IsNullOrEmpty(maxVer))
                    {
                        VerChangeEvent?.Invoke(this, maxVer);
                    }
                    // The return value is checked after the event is raised, so subscribers can
                    // see a version even when the query reports failure.
                    code = JsonHelper.parseIrisRtnValue(jo, out errorMessage);
                    if (code != 0) return code;
                    code = SingleDownload(maxVer, directoryType, uiProcessBar, out errorMessage);
                }
                return code;
            }
            catch (Exception e)
            {
                // Any exception, including a reply with no result member, ends the loop with -1
                // and the exception message.
                errorMessage = e.Message;
                return -1;
            }
        }

        /// <summary>
        /// 单个下载
        /// </summary>
        /// <param name="ver">版本号</param>
        /// <param name="directoryType">0.中医药服务设施 1.医疗服务项目数据 2.医用耗材数据</param>
        /// <param name="uiProcessBar">进度条 </param>
        /// <param name="errorMessage">错误信息</param>
        /// <returns></returns>
        public int SingleDownload(string ver, int directoryType, UIProcessBar uiProcessBar, out string errorMessage)
        {
            string filePath = string.Empty;
            errorMessage = "";
            // This stays -1 unless both the download and the import succeed, so a failed download
            // returns -1 with the message set by parseIrisRtnValue.
            int code = -1;
            // Type 8 and any number outside 0 to 13 leave this default in place.
            TradeEnum tradeEnum = TradeEnum.DictionaryDownload;
            switch (directoryType)
            {
                case 0:
                    tradeEnum = TradeEnum.CMDirectory;
                    break;
                case 1:
                    tradeEnum = TradeEnum.MedicalServiceDirectory;
                    break;
                case 2:
                    tradeEnum = TradeEnum.MaterialDirectory;
                    break;
                case 3:
                    tradeEnum = TradeEnum.DiseaseDiagDirectory;
                    break;
                case 4:
                    tradeEnum = TradeEnum.OperationDirectory;
                    break;
                case 5:
                    tradeEnum = TradeEnum.OPSDiseaseDirectory;
                    break;
                case 6:
                    tradeEnum = TradeEnum.DRGDiseaseDirectory;
                    break;
                case 7:
                    //日间手术病种目录
                    tradeEnum = TradeEnum.DayOperationDiseaseDirectory;
                    break;
                case 8:
                    //医疗机构自制剂目录标准数据
                    break;
                case 9:
                    tradeEnum = TradeEnum.CMPiecesDirectory;
                    break;
                case 10:
                    tradeEnum = TradeEnum.MedOrgSelfDrug;
                    break;
                case 11:
                    tradeEnum = TradeEnum.TumorDirectory;
                    break;
                case 12:
                    tradeEnum = TradeEnum.CMDiseaseDirectory;
                    break;
                case 13:
                    tradeEnum = TradeEnum.CMSyndromeDirectory;
                    break;
                default:
                    break;
            }
            try
            {
                // On success the reply must carry filePath, which is read next.
                Newtonsoft.Json.Linq.JObject data = hBus.DownloadDirectory(tradeEnum, ver);
                if (JsonHelper.parseIrisRtnValue(data, out errorMessage) == 0)
                {
                    filePath = data["filePath"].ToString();
                    DataImoport dataImoport = new DataImoport();
                    //directoryType目录从0开始，导入平台端表中TableCode从1开始
                    Newtonsoft.Json.Linq.JObject importData = dataImoport.importDataToIrisByTxt(filePath, 30, directoryType + 1, uiProcessBar);
                    if (JsonHelper.parseIrisRtnValue(importData, out errorMessage) == 0)
                    {
                        code = 0;
                    }
                    else
                    {
                        // The full import reply goes to the log, and the caller gets a fixed
                        // message that points there.
                        Global.writeLog(importData.ToString());
                        errorMessage = "导入数据出现错误，请查看日志！";
                    }
                }
                return code;
            }
            catch (Exception e)
            {
                // The prefix marks exceptions from this method, unlike AutoDownload, which passes
                // the message on bare.
                errorMessage = "SingleDownload提示:" + e.Message;
                return -1;
            }
        }
    }
}
