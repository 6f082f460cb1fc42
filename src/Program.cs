/*
 * Runs as a console program. loadSettings reads the application config into Global. Each line
 * "Operation {json}" is then dispatched to a business process and answered with one compact JSON
 * line {code, errMsg, data}. With command-line arguments, the arguments are joined into one such
 * line and the program exits after answering it; otherwise it reads standard input until it
 * closes, skipping blank lines. run stores the operation in Global.operationType before
 * dispatching. Some operations open windows and answer only when they return.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DordaVik.Business;
using DordaVik.Variables;

namespace DordaVik
{
    /// <summary>
    /// 启动：读取配置后执行操作，每行 "操作名 [json]"，结果输出为一行 JSON；带参数时只执行该操作
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // UTF-8 without a byte-order mark, so the first answer does not start with a BOM that
            // a JSON reader on the other end would see.
            Console.OutputEncoding = new System.Text.UTF8Encoding(false);
            // Settings load before any operation, because business code reads Global. A missing
            // hospitalDr or interfaceDr makes int.Parse throw here, before any answer is written.
            loadSettings();
            // 窗口事件中的异常：记日志并提示，窗口继续
            Application.ThreadException += (sender, e) =>
            {
                Global.writeLog("Application.ThreadException", "", e.Exception.ToString());
                MessageBox.Show(e.Exception.Message);
            };
            if (args.Length > 0)
            {
                // Arguments are joined with single spaces, so ["SignIn", "{}"] becomes "SignIn
                // {}".
                Console.WriteLine(execute(string.Join(" ", args)));
                return;
            }
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // One answer per non-blank line, written in input order.
                if (line.Trim() != "") Console.WriteLine(execute(line));
            }
        }

        static void loadSettings()
        {
            var s = ConfigurationManager.AppSettings;
            Global.curEvt.URL = s["centerURL"];
            Global.curEvt.irisURL = s["irisURL"];
            Global.inf.hospitalNO = s["hospitalNO"];
            Global.inf.hospitalName = s["hospitalName"];
            Global.inf.areaCode = s["areaCode"];
            Global.inf.hospitalDr = int.Parse(s["hospitalDr"]);
            Global.inf.interfaceDr = int.Parse(s["interfaceDr"]);
            Global.inf.hisHospitalDr = s["hisHospitalDr"];
            Global.inf.passid = s["passid"];
            Global.inf.apiSecretKey = s["apiSecretKey"];
            Global.inf.centerInvokeType = s["centerInvokeType"];
            Global.user.ID = s["operatorID"];
            Global.user.name = s["operatorName"];
            // 操作员会话：IRIS 请求的 session
            JObject joSession = new JObject();
            joSession.Add("userID", Global.user.ID);
            joSession.Add("locID", s["locID"]);
            joSession.Add("groupID", s["groupID"]);
            joSession.Add("hospID", Global.inf.hisHospitalDr);
            joSession.Add("sessionID", "");
            joSession.Add("hospCode", Global.inf.hospitalNO);
            joSession.Add("language", "");
            joSession.Add("hostName", Environment.MachineName);
            joSession.Add("ipv4", "");
            joSession.Add("ipv6", "");
            joSession.Add("mac", "");
            Global.curEvt.jaSession.Add(joSession);
        }

        /// <summary>
        /// 执行一行命令，返回结果 JSON
        /// </summary>
        static string execute(string line)
        {
            line = line.Trim();
            int space = line.IndexOf(' ');
            // The operation is the text up to the first space and the rest is the JSON input.
            // "ReadCard {\"a\":1}" gives ReadCard with {a:1}, and "ReadCard" alone gives an empty
            // object.
            string operation = space < 0 ? line : line.Substring(0, space);
            CallResult cr;
            try
            {
                // A JSON array or invalid JSON throws inside the try and is answered with code -1
                // and the parser's message.
                JObject input = space < 0 ? new JObject() : JObject.Parse(line.Substring(space + 1));
                cr = run(operation, input);
            }
            catch (Exception ex)
            {
                Global.writeLog("Program.execute", line, ex.ToString());
                cr = new CallResult(-1, ex.Message, "");
            }
            JObject jo = new JObject();
            jo.Add("code", cr.Code);
            jo.Add("errMsg", cr.ErrMsg);
            try
            {
                // Data that parses as JSON is embedded as a token. Anything else, including "",
                // fails with a JsonException and is added as a plain string.
                jo.Add("data", JToken.Parse(cr.Data));
            }
            catch (JsonException)
            {
                jo.Add("data", cr.Data);
            }
            return jo.ToString(Formatting.None);
        }

        static CallResult run(string operation, JObject input)
        {
            // Set for every operation, including unknown ones.
            Global.operationType = operation;
            switch (operation)
            {
                case "SignIn":
                    return new SignInProcess().Process(input);
                case "PrescriptionCirculation":
                    // certno comes from the input, or is "" when absent. The answer is written
                    // only after ShowAppDiaglog returns.
                    Common.tools.ShowAppDiaglog(new Forms.PrescriptionCirculation(Helper.JsonHelper.getDestValue(input, "certno")));
                    return new CallResult(0, "电子处方流转窗口已关闭", "");
                case "IPSettlement":
                    // Settlement services return HIS-shaped {errorCode, errorMessage, result}
                    // text; hisReturn maps it to a CallResult.
                    return hisReturn(new IPSettlementService().Charge(operation, input));
                case "IPSettlementCancel":
                    return hisReturn(new IPSettlementService().DisCharge(input));
                case "ReadCard":
                    return new ReadCardProcess().Process(input);
                case "RegisterOP":
                    return new ReadPatientProcess().Process(input);
                case "OPAdmUpload":
                    return new OPAdmUploadProcess().Process(input);
                case "OPFeeUpload":
                    return new OPFeeUploadProcess().Process(input);
                case "OPFeeUploadCancel":
                    return new OPFeeUploadCancelProcess().Process(input);
                case "OPPreSettlement":
                    return new OPPreSettlementProcess().Process(input);
                case "OPSettlement":
                    return new OPSettlementProcess().Process(input);
                case "HistoryPrescriptionQuery":
                    // Reuses the generic query process with trade 5201.
                    return new OtherQueryProcess(TradeEnum.HistoryPrescriptionQuery).Process(input);
                case "SettleBillPrint":
                    return new SettleBillPrintProcess().Process(input);
                case "IdentityVerify":
                    return new IdentityVerifyProcess().Process(input);
                case "BasicData":
                    // 模态显示医保基础数据窗口，关闭后返回
                    using (Forms.BasicData frm = new Forms.BasicData())
                    {
                        frm.ShowDialog();
                    }
                    return new CallResult(0, "医保基础数据窗口已关闭", "");
                default:
                    // Unknown operations get code -1 instead of throwing.
                    return new CallResult(-1, "不支持的操作:" + operation, "");
            }
        }

        /// <summary>
        /// 服务返回给HIS的 {errorCode, errorMessage, result} 转为 CallResult
        /// </summary>
        static CallResult hisReturn(string rtn)
        {
            // A reply that is not a JSON object, or that lacks an integer errorCode, throws here.
            // execute's catch turns that into code -1. The full text becomes Data, so execute
            // embeds it as JSON.
            JObject jo = JObject.Parse(rtn);
            return new CallResult((int)jo["errorCode"], (string)jo["errorMessage"], rtn);
        }
    }
}
