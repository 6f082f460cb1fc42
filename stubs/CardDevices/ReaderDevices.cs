// Stands in for the two reader devices and their vendor libraries: the ID-card reader's SDK
// (ReadCardAPI, IDCardData) and the medical-insurance electronic-voucher scanner's library
// (NationECCode). The card or voucher "on the reader" is the file Devices/IDCard.json or
// Devices/ECVoucher.json in the program's folder (README); no file means nothing on the reader.
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DordaVik.CardReaders
{
    /// <summary>身份证卡面信息</summary>
    public class IDCardData
    {
        public string Name = "";
        public string Sex = "";
        public string Nation = "";
        public string Born = "";
        public string Address = "";
        public string IDCardNo = "";
        public string GrantDept = "";
        public string UserLifeBegin = "";
        public string UserLifeEnd = "";
        public string PhotoFileName = "";

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }

    /// <summary>身份证读卡器接口：读卡器总在 USB 端口 1001，卡为 Devices/IDCard.json</summary>
    public static class ReadCardAPI
    {
        public static string CardFile { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Devices", "IDCard.json"); } }

        public static int Syn_FindReader() { return 1001; }
        public static int Syn_GetCOMBaud(int port, ref int baud) { baud = 115200; return 0; }
        public static int Syn_SetPhotoPath(int option, byte[] path) { return 0; }
        public static int Syn_SetPhotoName(int option) { return 0; }
        public static int Syn_SetNationType(int type) { return 0; }
        public static int Syn_SetSexType(int type) { return 0; }
        public static int Syn_SetBornType(int type) { return 0; }
        public static int Syn_SetUserLifeBType(int type) { return 0; }
        public static int Syn_SetUserLifeEType(int type, int option) { return 0; }
        public static int Syn_OpenPort(int port) { return 0; }
        public static int Syn_ClosePort(int port) { return 0; }

        // 0 读卡成功；-1 读卡器上没有卡
        public static int Syn_ReadMsg(int port, int option, ref IDCardData data)
        {
            if (!File.Exists(CardFile)) return -1;
            data = JsonConvert.DeserializeObject<IDCardData>(File.ReadAllText(CardFile));
            return 0;
        }
    }

    /// <summary>电子凭证读码器接口：扫到的凭证为 Devices/ECVoucher.json</summary>
    public static class NationECCode
    {
        public static string VoucherFile { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Devices", "ECVoucher.json"); } }

        // 输出 {code, message, data}：code "0" 时 data 为凭证内容
        public static int NationEcTrans(string inData, StringBuilder outData)
        {
            JObject jo = new JObject();
            if (File.Exists(VoucherFile))
            {
                jo["code"] = "0";
                jo["message"] = "成功";
                jo["data"] = JObject.Parse(File.ReadAllText(VoucherFile));
            }
            else
            {
                jo["code"] = "-1";
                jo["message"] = "未扫描到电子凭证";
            }
            outData.Append(jo.ToString(Formatting.None));
            return 0;
        }
    }
}
