/*
 * Helpers for the prescription circulation form. GetInsuRegIDFromHIS builds a SQL query for the
 * newest matching insurance registration and sends it through an insurance service call. It copies
 * the first returned row into the shared Variables.Global.pat state and returns 0, or returns -1
 * when nothing usable comes back. Callers should read that patient state only after a 0 result.
 * The remaining methods convert between text, files and Base64, and Dispose releases the form's
 * designer components.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace DordaVik.Forms
{
    #region 暂无

    #region 门诊业务函数

    public partial class PrescriptionCirculation : Form
    {
        /// <summary>
        /// 根据HIS的患者ID - mdtrtst
        /// </summary>
        /// <param name="AdmID"></param>
        /// <returns></returns>
        public int GetInsuRegIDFromHIS(string AdmID)
        {
            // An empty admission ID returns -1 at once and leaves every global patient field
            // untouched, unlike the no-match and error paths below, which clear mdtrtID.
            if (AdmID == "")
            {
                return -1;
            }
            // Matches only rows strictly between the dtST and dtED texts for the current hospital
            // and admission, with the fixed Type, RegState and ValidFlag values. Single quotes are
            // doubled so each value stays inside its SQL literal, and newest-first ordering makes
            // Top 1 the latest registration.
            String SQLSTR = " SELECT Top 1 * FROM  BS_MedInsuRegisterInfo " +
                                         " WHERE Type=6 And RegState=1 and OccurTime> '" + dtST.Text?.Replace("'", "''") + "' And OccurTime<'" + dtED.Text?.Replace("'", "''") + "' and Hospital_Dr='" +
                                         Variables.Global.inf.hospitalDr.ToString().Replace("'", "''") + "' and Adm_Dr='" + AdmID?.Replace("'", "''") + "' and ValidFlag= 1  Order By OccurTime DESC ";

            // The request is sent as {"params":[{"sqlStr":...}],"code":"09010081"}.
            JObject jobjSqlStr = new JObject();
            jobjSqlStr.Add("sqlStr", SQLSTR);

            JArray jarrayParams = new JArray();
            jarrayParams.Add(jobjSqlStr);

            JObject jobjInPut = new JObject();
            jobjInPut.Add("params", jarrayParams);
            jobjInPut.Add("code", "09010081");
            Helper.InvokeHelper invokeHelper = new Helper.InvokeHelper();
            // This call sits outside the try, so an exception thrown by the invoke itself reaches
            // the caller rather than turning into -1.
            JObject jobjOutPut = invokeHelper.invokeInsuService(jobjInPut.ToString(), "查询门诊挂号");
            try
            {
                // An empty data array means no registration, so mdtrtID is cleared. A missing
                // result or data key throws and lands in the catch, which gives the same outcome.
                if (jobjOutPut["result"]["data"].ToString() == "[]")
                {
                    Variables.Global.pat.mdtrtID = "";
                    return -1;
                }
                // Only the first row is read. On the -1 paths the other patient fields keep
                // whatever values an earlier successful call stored.
                DataTable dt = (DataTable)jobjOutPut["result"]["data"].ToObject(typeof(DataTable));
                Variables.Global.pat.mdtrtID = dt.Rows[0]["InsuRegID"].ToString();            //就医登记号
                Variables.Global.pat.insuplc_admdvs = dt.Rows[0]["InsuranceAreaCode"].ToString();//参保地医保区划
                Variables.Global.pat.psn_no = dt.Rows[0]["PersonalNO"].ToString();            //人员编码
                Variables.Global.pat.medType = dt.Rows[0]["MedicalType"].ToString();         //医疗类别
                Variables.Global.pat.DiseasecCode = dt.Rows[0]["DiseasecCode"].ToString();     //疾病诊断代码
                Variables.Global.pat.DiseasecName = dt.Rows[0]["DiseasecName"].ToString();     //疾病诊断名称
                return 0;
            }
            catch (Exception)
            {
                Variables.Global.pat.mdtrtID = "";
                return -1;
            }
        }

        #region Base64编码

        /// <summary>
        /// Uses UTF-8 both ways, so "ab" becomes the bytes 61 62 and then "YWI=", and Base64Decrypt
        /// turns it back. Input that is not valid Base64 makes Base64Decrypt throw a
        /// FormatException.
        /// </summary>
        public static string Base64Encrypt(string str)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(str);
            return Convert.ToBase64String(bytes);
        }

        public static string Base64Decrypt(string str)
        {
            byte[] outputb = Convert.FromBase64String(str);
            string orgStr = Encoding.UTF8.GetString(outputb);
            return orgStr;
        }

        #endregion Base64编码

        #region 传入文件路径,转换文件存为BASE64的str

        /// <summary>
        /// The buffer is sized to the whole file length. FileShare.ReadWrite lets the read open a
        /// file that another process already holds open for writing.
        /// </summary>
        public string DocumentToBase64Str(string fileName)
        {           //传入文件的路径可自动转为BASE64的str
            FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            byte[] bt = new byte[file.Length];
            file.Read(bt, 0, bt.Length);
            string base64str = Convert.ToBase64String(bt);
            file.Close();
            return base64str;
        }

        #endregion 传入文件路径,转换文件存为BASE64的str

        #region base64str转文件并保存

        /// <summary>
        /// Creates the folder if needed and joins it to the name with a backslash. FileMode.Create
        /// overwrites an existing file, and the method returns true only after the bytes are
        /// written.
        /// </summary>
        public bool Base64StringToFile(
      string base64String,
      string fileFullPath,
      string fileName)
        {
            //传入BASE64编码的str转为文件，传入文件要保存的路径和文件名。
            bool flag = false;
            try
            {
                //将base64格式字符串转换字节数组
                if (!Directory.Exists(fileFullPath))
                {
                    Directory.CreateDirectory(fileFullPath);
                }
                // Decoding happens after the folder is created, so invalid Base64 can leave a new
                // empty folder behind.
                MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(base64String));

                //将字节数组写入文件流
                FileStream fileStream = new FileStream(fileFullPath + @"\" + fileName, FileMode.Create, FileAccess.Write);
                byte[] bytes = memoryStream.ToArray();
                fileStream.Write(bytes, 0, bytes.Length);
                //关闭文件流释放资源
                fileStream.Close();
                flag = true;
            }
            catch (Exception ex)
            {
                // Any failure shows a message box and returns false instead of throwing.
                MessageBox.Show("Base64字符串转文件并保存异常" + ex.Message);
            }
            return flag;
        }

        #endregion base64str转文件并保存

        /// <summary>
        /// Releases the designer component container only on an explicit dispose, then lets the
        /// base Form finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    #endregion

    #endregion
}
