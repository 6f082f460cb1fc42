/*
 * Holds the process-wide state that the rest of the program reads and writes: hospital settings,
 * the environment (program folder, URLs, sign-in number, IRIS session), the operator and the
 * current patient. These are public static fields with no locking except around the log. The
 * objects live for the whole run, so a value set during one operation, such as the patient's
 * insured area, is still there for the next unless code overwrites it. writeLog appends
 * timestamped entries to a per-day file in a Log folder under the program directory. The other
 * overloads only build the text first.
 */
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace DordaVik.Variables
{
    /// <summary>
    /// 全局变量：医院接口信息、当前环境、操作员、当前患者，一次运行内一直有效
    /// </summary>
    public static class Global
    {
        public static HospitalInfo inf = new HospitalInfo();
        public static CurrentEvent curEvt = new CurrentEvent();
        public static UserInfo user = new UserInfo();
        public static PatientInfo pat = new PatientInfo();
        public static string businessType = "";
        public static string operationType = "";

        /// <summary>
        /// Serialises appends from threads of this process; it does not coordinate with other
        /// processes.
        /// </summary>
        private static readonly object logLock = new object();

        public static void writeLog(string content)
        {
            lock (logLock)
            {
                // CreateDirectory does nothing when the folder exists, so it is safe to call every
                // time. An I/O error here propagates to the caller.
                string dir = Path.Combine(curEvt.path, "Log");
                Directory.CreateDirectory(dir);
                // The file name is the local date as yyyyMMdd.log, so entries split at midnight.
                // Each entry starts with a millisecond timestamp.
                File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + content + Environment.NewLine);
            }
        }

        public static void writeLog(string title, string input, string output)
        {
            // The entry spans three lines joined by CRLF: title, then input, then output.
            writeLog(title + "\r\n入参:" + input + "\r\n出参:" + output);
        }

        public static void writeLog(Type type, string method, string input, string output)
        {
            // The title is the type's short name and the method, e.g. typeof(Program) with
            // "execute" gives "Program.execute".
            writeLog(type.Name + "." + method, input, output);
        }
    }

    /// <summary>医院及接口信息</summary>
    public class HospitalInfo
    {
        public string hospitalNO = "";
        public string hospitalName = "";
        public string areaCode = "";
        /// <summary>
        /// Both ints stay 0 until loadSettings parses them.
        /// </summary>
        public int hospitalDr;
        public int interfaceDr;
        public string hisHospitalDr = "";
        public string passid = "";
        public string apiSecretKey = "";
        public string appId = "";
        public string secretKey = "";
        public string privateKey = "";
        public string publicKey = "";
        /// <summary>中心调用方式：Rest 或 Ocx</summary>
        public string centerInvokeType = "Rest";
    }

    /// <summary>当前运行环境</summary>
    public class CurrentEvent
    {
        /// <summary>程序目录</summary>
        public string path = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        /// <summary>医保中心地址</summary>
        public string URL = "";
        /// <summary>IRIS平台地址</summary>
        public string irisURL = "";
        /// <summary>签到编号</summary>
        public string signno = "";
        /// <summary>
        /// loadSettings adds one session object, and setIrisInpar sends this array as session with
        /// each IRIS request. Another loadSettings call would append a second object.
        /// </summary>
        public JArray jaSession = new JArray();
    }

    /// <summary>操作员</summary>
    public class UserInfo
    {
        public string ID = "";
        public string name = "";
    }

    /// <summary>当前患者</summary>
    public class PatientInfo
    {
        public string name = "";
        public string psn_no = "";
        public string certType = "";
        public string certNO = "";
        public string mdtrtcertType = "";
        public string mdtrtcertNO = "";
        /// <summary>
        /// Empty means setCenterInpar_plain sends the hospital's area code as the insured area.
        /// </summary>
        public string insuplc_admdvs = "";
        public string insuplc_name = "";
        public string mdtrtID = "";
        public int adm_Dr;
        public int admType;
        public string medType = "";
        public string payOrdId = "";
        public string ecToken = "";
        public string DiseasecCode = "";
        public string DiseasecName = "";
        /// <summary>1 入院 2 出院</summary>
        public string RYorCY = "";
        public CardInfo card = new CardInfo();
    }

    /// <summary>读卡信息</summary>
    public class CardInfo
    {
        public string NO = "";
        public string SN = "";
        public string Cardtoken = "";
        public string SearchAdmCode = "";
    }
}
