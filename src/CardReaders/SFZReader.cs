/*
 * Reads a national ID card through the ReadCardAPI reader functions: ReadSFZ first locates the
 * reader, keeping its port in iPort, then Read opens that port, reads the card, and closes it.
 * Both steps return 0 on success and -1 on failure, with a message in msg; on success msg holds
 * the card data's string form. Photos are saved under a Photos folder in Global.curEvt.path, which
 * is created when missing.
 */
using DordaVik.Variables;
using System;
using System.IO;

namespace DordaVik.CardReaders
{
    /// <summary>
    /// 身份证读卡
    /// </summary>
    internal class SFZReader
    {
        private int iPort;
        private int currBaud = 0;

        public SFZReader()
        {
        }

        public int ReadSFZ(out string msg)
        {
            msg = "";

            // Find must run first because Read opens the port it stores; a failure stops the call
            // before any port is opened.
            if (Find(out msg) != 0)
                return -1;
            if (Read(out msg) != 0)
                return -1;
            return 0;
        }
        private int Find(out string msg)
        {
            msg = "";
            int port = ReadCardAPI.Syn_FindReader();
            if (port == 0)
            {
                msg = "没有找到读卡器";
                return -1;
            }
            else
            {
                iPort = port;
                // Ports above 1000 are treated as USB; for any other port the reader is given 200
                // ms before its COM baud rate is read into currBaud.
                if (iPort > 1000)
                    msg = "读卡器连接在USB端口 " + port.ToString()
                    + "，";
                else
                {
                    System.Threading.Thread.Sleep(200);
                    ReadCardAPI.Syn_GetCOMBaud(port, ref currBaud);
                }
                return 0;
            }
        }

        private int Open(out string msg)
        {
            msg = "";
            return 0;
        }
        private int Read(out string msg)
        {
            msg = "";
            IDCardData idData = new IDCardData();

            string curPath = Global.curEvt.path + "\\Photos";
            // 照片文件夹不存在，就创建
            if (!Directory.Exists(curPath))
            {
                Directory.CreateDirectory(curPath);
            }

            // The photo path is passed to the reader as bytes in the system default encoding.
            byte[] byPath = System.Text.Encoding.Default.GetBytes(curPath);

            Global.writeLog(Global.curEvt.path + "\\Photos");

            // 设置照片保存路径
            int errcode = ReadCardAPI.Syn_SetPhotoPath(2, byPath);

            setupDataFormate(1);

            errcode = ReadCardAPI.Syn_OpenPort(iPort);
            if (errcode == 0)
            {   // 开始计时
                DateTime dtb = DateTime.Now;
                errcode = ReadCardAPI.Syn_ReadMsg(iPort, 0, ref idData);
                int t = (int)DateTime.Now.Subtract(dtb).TotalMilliseconds;
                // 文字部分读取正确
                if (errcode == 0 || errcode == 1)
                {
                    // Both result codes 0 and 1 are accepted here; the elapsed time t is used only
                    // in the failure message.
                    msg = idData.ToString();
                }
                else
                {
                    msg = "读取身份证信息错误，" + t.ToString() + "ms";
                    if (iPort > 0)
                    {
                        ReadCardAPI.Syn_ClosePort(iPort);
                    }
                    return -1;
                }
            }
            else
            {
                msg = "打开端口错误";
                // When opening fails, no close is attempted.
                return -1;
            }
            if (iPort > 0)
            {
                ReadCardAPI.Syn_ClosePort(iPort);
            }
            return 0;
        }

        //设置数据格式化方式
        private static void setupDataFormate(int translateType)
        {
            ReadCardAPI.Syn_SetPhotoName(2);            //设置照片文件名规则
            ReadCardAPI.Syn_SetNationType(translateType);         //设置民族文字方式读出
            ReadCardAPI.Syn_SetSexType(translateType);          //设置性别文字方式读出
            ReadCardAPI.Syn_SetBornType(translateType);         //设置出生日期读出方式
            ReadCardAPI.Syn_SetUserLifeBType(translateType);        //设置有效期起始日期格式
            ReadCardAPI.Syn_SetUserLifeEType(translateType, 0);       //设置有效期截止期限格式

        }
    }
}
