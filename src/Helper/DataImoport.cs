using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Sunny.UI;
using DordaVik.Variables;

namespace DordaVik.Helper
{
    /// <summary>
    /// 把中心下载的目录文件、字典导入 IRIS 平台
    /// </summary>
    public class DataImoport
    {
        InvokeHelper invoker = new InvokeHelper();

        /// <summary>
        /// 目录交易按目录类型（从0开始）排列；导入平台端表的 TableCode 为其下标加1
        /// </summary>
        static readonly TradeEnum[] directoryTrades = {
            TradeEnum.CMDirectory, TradeEnum.MedicalServiceDirectory, TradeEnum.MaterialDirectory, TradeEnum.DiseaseDiagDirectory,
            TradeEnum.OperationDirectory, TradeEnum.OPSDiseaseDirectory, TradeEnum.DRGDiseaseDirectory, TradeEnum.DayOperationDiseaseDirectory,
            TradeEnum.DictionaryDownload, TradeEnum.CMPiecesDirectory, TradeEnum.MedOrgSelfDrug, TradeEnum.TumorDirectory,
            TradeEnum.CMDiseaseDirectory, TradeEnum.CMSyndromeDirectory };

        /// <summary>
        /// 目录文件（.zip 时先解压其中的文本）每行一条、字段以制表符分隔，按 batchSize 条一批导入平台表 tableCode(09010400)，
        /// 进度条随之前进；返回最后一批或出错那一批的平台返回
        /// </summary>
        public JObject importDataToIrisByTxt(string filePath, int batchSize, int tableCode, UIProcessBar uiProcessBar)
        {
            try
            {
                string text;
                if (Path.GetExtension(filePath).ToLower() == ".zip")
                {
                    // Only the first entry of the archive is read. An empty archive throws into
                    // the catch.
                    using (ZipArchive zip = new ZipArchive(File.OpenRead(filePath)))
                    using (StreamReader sr = new StreamReader(zip.Entries[0].Open(), Encoding.UTF8))
                    {
                        text = sr.ReadToEnd();
                    }
                }
                else
                {
                    text = File.ReadAllText(filePath, Encoding.UTF8);
                }
                JArray rows = new JArray();
                // Blank lines are dropped. Empty fields between tabs are kept, so each field keeps
                // its column position.
                foreach (string line in text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    JObject row = new JObject();
                    row.Add("TableCode", tableCode);
                    row.Add("InterfaceDr", Global.inf.interfaceDr);
                    row.Add("Data", new JArray(line.Split('\t')));
                    rows.Add(row);
                }
                return importInBatches("09010400", rows, batchSize, uiProcessBar, "导入目录");
            }
            catch (Exception ex)
            {
                return JsonHelper.setExceptionJson(-1, "导入目录异常:" + ex.Message, "");
            }
        }

        /// <summary>
        /// 1901 返回的字典项（value、label 等）记为字典类型 dictCode 导入平台(09010401)
        /// </summary>
        public JObject importDictionary(UIProcessBar uiProcessBar, JArray jaDict, string dictCode)
        {
            JArray rows = new JArray();
            // Every element must be an object, or the cast throws. This method has no catch.
            foreach (JObject jo in jaDict)
            {
                // Each item is cloned, so jaDict itself is left unchanged.
                JObject row = (JObject)jo.DeepClone();
                row["DicType"] = dictCode;
                row["InterfaceDr"] = Global.inf.interfaceDr;
                rows.Add(row);
            }
            return importInBatches("09010401", rows, 50, uiProcessBar, "导入字典");
        }

        /// <summary>
        /// 目录交易的中心返回所指的文件以 9102 下载后导入
        /// </summary>
        public JObject importMedDataToIris(TradeEnum trade, JObject joCenterRtn, UIProcessBar uiProcessBar)
        {
            JObject joFile = new JObject();
            joFile.Add("file_qury_no", JsonHelper.getDestValue(joCenterRtn, "output.file_qury_no"));
            joFile.Add("filename", JsonHelper.getDestValue(joCenterRtn, "output.filename"));
            joFile.Add("fixmedins_code", Global.inf.hospitalNO);
            string outputData = "";
            new InvokeRestCenter().DownloadFile(JsonHelper.setCenterInpar_plain(TradeEnum.FileDownload.GetCode(), new JObject { { "fsDownloadIn", joFile } }), ref outputData);
            JObject joDown = JObject.Parse(outputData);
            // When the download fails, its reply is returned and nothing is imported.
            if (JsonHelper.parseIrisRtnValue(joDown, out string errMsg) != 0) return joDown;
            return importDataToIrisByTxt(joDown["filePath"].ToString(), 30, Array.IndexOf(directoryTrades, trade) + 1, uiProcessBar);
        }

        private JObject importInBatches(string code, JArray rows, int batchSize, UIProcessBar uiProcessBar, string title)
        {
            uiProcessBar.Maximum = rows.Count;
            uiProcessBar.Value = 0;
            for (int i = 0; i < rows.Count; i += batchSize)
            {
                JObject joInput = new JObject();
                joInput.Add("code", code);
                // The last batch may be shorter: 75 rows in batches of 30 go as 30, 30 and 15.
                joInput.Add("params", new JArray(rows.Skip(i).Take(batchSize)));
                joInput.Add("session", Global.curEvt.jaSession);
                JObject joRtn = invoker.invokeInsuService(joInput.ToString(), title);
                // Stops at the first failing batch. Batches sent before it stay imported.
                if (JsonHelper.parseIrisRtnValue(joRtn, out string errMsg) != 0) return joRtn;
                // On the last batch this can pass Maximum (75 rows gives 90). The line after the
                // loop sets it back to Maximum.
                uiProcessBar.Value = i + batchSize;
            }
            uiProcessBar.Value = uiProcessBar.Maximum;
            // With no rows the loop never runs, and this still reports success for 0 rows.
            return JsonHelper.setIrisReturnValue(0, "导入" + rows.Count + "条", null);
        }
    }
}
