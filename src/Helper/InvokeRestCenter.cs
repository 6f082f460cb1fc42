/*
 * Sends JSON requests to Global.curEvt.URL as HTTP POSTs signed with the x-tif-paasid,
 * x-tif-timestamp, x-tif-signature and x-tif-nonce headers, built from Global.inf.passid and
 * Global.inf.apiSecretKey. Business posts the input text, reads the reply through getResponseData
 * and returns the reply's body object when there is one, turning errors into JSON with infcode -1.
 * DownloadFile posts the parsed request and streams the reply into a file under the Download
 * folder beneath Global.curEvt.path, then returns JSON with errorCode, errorMessage and filePath.
 * Init does no work and BusinessExt forwards to Business.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using DordaVik;
using DordaVik.Helper;
using Newtonsoft.Json.Linq;
using System.IO;
using DordaVik.Common;
using System.Security.Cryptography;
using DordaVik.Variables;

namespace DordaVik.Helper
{
    class InvokeRestCenter : IInvokeCenter
    {
        #region IInvokeCenter 成员
        /// <summary>
        /// Maps each random byte onto the 62-character alphabet by taking the byte modulo 62; byte
        /// 200 gives 200 % 62 = 14, the letter 'o'. A negative length is clamped to 0 and yields an
        /// empty string.
        /// </summary>
        private static string GetRandomString(int length)
        {
            const string chars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            byte[] randomBytes = new byte[Math.Max(length, 0)];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(randomBytes);
            }

            return new string(randomBytes.Select(b => chars[b % chars.Length]).ToArray());
        }

        /// <summary>
        /// DateTimeOffset.UtcNow has a zero offset, so ToUniversalTime keeps the eight added hours
        /// and the result is the Unix second count plus 28800.
        /// </summary>
        private static long GetCurrentUnixSeconds()
        {
            DateTimeOffset dtOffset = DateTimeOffset.UtcNow.AddHours(8);
            return (long)(dtOffset.ToUniversalTime().DateTime.Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc))).TotalSeconds;
        }
        /// <summary>
        /// Hashes the UTF-8 bytes of input and writes each of the 32 hash bytes as two lowercase
        /// hex digits, giving 64 characters.
        /// </summary>
        private static string GetSHA256Str(string input)
        {
            using (var sha256 = SHA256.Create())
            {
                var bytes = sha256.ComputeHash(Encoding.UTF8.GetBytes(input));
                var sb = new StringBuilder();
                foreach (var b in bytes)
                {
                    sb.Append(b.ToString("x2"));
                }

                return sb.ToString();
            }
        }

        public int Init(ref string pErrMsg)
        {
            return 0;
        }

        /// <summary>
        /// Returns 0 with outputData holding the reply, or -1 with outputData holding error JSON;
        /// pErrMsg stays empty on every path here.
        /// </summary>
        public int Business(string inputData, ref string outputData, ref string pErrMsg)
        {
            outputData = "";
            pErrMsg = "";
            JObject joDest = new JObject();
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(Global.curEvt.URL);
                httpWebRequest.Method = "POST";
                string nonce = Guid.NewGuid().ToString();
                string timestamp = TimeStamp.get10().ToString();

                string secretKey = Global.inf.apiSecretKey;
                string passid = Global.inf.passid;
                httpWebRequest.ContentType = "application/json";
                string check_str_1 = timestamp + secretKey + nonce + timestamp;
                string signature = Encrypt.SHA256EncryptStr(check_str_1);

                // The headers carry these values: a 32-character random nonce and the SHA-256 hex
                // of timestamp T, key K and nonce N joined as T K N T.
                nonce = GetRandomString(32);
                signature = GetSHA256Str(timestamp + secretKey + nonce + timestamp);


                httpWebRequest.Headers.Add("x-tif-paasid", passid);
                httpWebRequest.Headers.Add("x-tif-timestamp", timestamp);
                httpWebRequest.Headers.Add("x-tif-signature", signature);
                httpWebRequest.Headers.Add("x-tif-nonce", nonce);


                // ContentLength must be the UTF-8 byte count, not the string length, because a
                // Chinese character is one char but three bytes.
                byte[] content = System.Text.Encoding.UTF8.GetBytes(inputData);
                httpWebRequest.ContentLength = content.Length;
                Stream stream = httpWebRequest.GetRequestStream();
                stream.Write(content, 0, content.Length);
                stream.Close();

                HttpWebResponse response = null;
                try
                {
                    // GetResponse throws a WebException for HTTP error statuses as well as for
                    // network failures.
                    response = (HttpWebResponse)httpWebRequest.GetResponse();
                }
                catch (WebException we)
                {

                    // When there is no HTTP response, such as a timeout or DNS failure,
                    // we.Response is null. The outer catch then reports the network error.
                    HttpWebResponse httpWebResponse = (HttpWebResponse)we.Response;
                    if (httpWebResponse == null) throw;

                    // An HTTP error reply still has a body, which is read in full and wrapped with
                    // code -99 so the caller sees the server's text.
                    Stream s = httpWebResponse.GetResponseStream();
                    StreamReader streamReader = new StreamReader(s, Encoding.UTF8);
                    string str = streamReader.ReadToEnd();
                    streamReader.Close();
                    httpWebResponse.Close();
                    outputData = (JsonHelper.setExceptionJson(-99, "异常返回", str)).ToString();

                    return -1;

                }
                outputData = getResponseData(response);
                
                // Parse throws if the reply is not a JSON object, which sends control to the catch
                // below.
                joDest = JObject.Parse(outputData);
                // Unwraps the envelope, so {"head":{...},"body":{"a":1}} comes back as {"a":1};
                // the cast throws into the catch if body is not an object.
                if (joDest.ContainsKey("body"))
                {
                    joDest = (JObject)joDest.GetValue("body");
                    outputData = JsonHelper.toJsonString(joDest);
                }

                return 0;
            }
            catch (Exception ex)
            {
                // joDest may already hold parsed reply fields here; infcode and err_msg replace
                // any that the reply had.
                joDest["infcode"] = -1;
                joDest["err_msg"] = "调用中心服务异常invokeCenterService(1):" + ex.Message;

                outputData = JsonHelper.toJsonString(joDest);
                return -1;
            }
        }

        public int BusinessExt(string inputData, ref string outputData, ref string pErrMsg)
        {
            return this.Business(inputData, ref outputData, ref pErrMsg);
        }



        /// <summary>
        /// 下载文件通用函数
        /// </summary>
        /// <param name="inputData"></param>
        /// <param name="outputData"></param>
        /// <returns></returns>
        public int DownloadFile(string inputData, ref string outputData)
        {
            // result and msg become errorCode and errorMessage in the output JSON and stay 0 and
            // empty on success.
            string msg = string.Empty;
            int result = 0;
            outputData = "";
            FileStream fsDown = null;
            HttpWebResponse response = null;
            //下载文件的时候读取安装目录下的Download/文件夹
            try
            {
                JObject joParam = JObject.Parse(inputData);
                DordaVik.Common.Utils.removeWrapper(joParam);
                // If input or fsDownloadIn is absent, the lookup on a null token throws and the
                // catch reports it.
                string filename = (string)joParam["input"]["fsDownloadIn"]["filename"];

                
                string path = Global.curEvt.path + "\\Download\\" + filename;
                // Resolves the full path so that a filename with ".." or a rooted path cannot
                // point outside the Download folder. The trailing separator stops a sibling folder
                // such as "Download2" from matching.
                string downloadRoot = Path.GetFullPath(Global.curEvt.path + "\\Download\\");
                if (!Path.GetFullPath(path).StartsWith(downloadRoot, StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exception("文件名无效:" + filename);
                }

                if (!System.IO.Directory.Exists(Global.curEvt.path + "\\Download"))
                {
                    System.IO.Directory.CreateDirectory(Global.curEvt.path + "\\Download");
                }
                // The old file is deleted first because FileMode.Append would otherwise add the
                // new download after its content.
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }
                fsDown = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(Global.curEvt.URL);
                httpWebRequest.Method = "POST";
                // Here the headers carry the GUID nonce and a signature from
                // Encrypt.SHA256EncryptStr over timestamp, key, nonce and timestamp.
                string nonce = Guid.NewGuid().ToString();
                string timestamp = TimeStamp.get10().ToString();

                string secretKey = Global.inf.apiSecretKey;
                string passid = Global.inf.passid;
                httpWebRequest.ContentType = "application/json";
                string check_str_1 = timestamp + secretKey + nonce + timestamp;
                string signature = DordaVik.Common.Encrypt.SHA256EncryptStr(check_str_1);


                Global.writeLog("nonce:" + nonce + "\ntimestamp:" + timestamp + "\npassid:" + passid + "\nsignature:" + signature);


                httpWebRequest.Headers.Add("x-tif-paasid", passid);
                httpWebRequest.Headers.Add("x-tif-timestamp", timestamp);
                httpWebRequest.Headers.Add("x-tif-signature", signature);
                httpWebRequest.Headers.Add("x-tif-nonce", nonce);

                // The body is joParam serialized again after removeWrapper, not the raw inputData
                // text.
                string postText = JsonHelper.toJsonString(joParam);
                byte[] content = System.Text.Encoding.UTF8.GetBytes(postText);
                httpWebRequest.ContentLength = content.Length;
                Stream stream;
                // A failure to open the request stream sets code -100, closes the file and throws,
                // so the outer catch builds the error JSON.
                try
                {
                    stream = httpWebRequest.GetRequestStream();
                }
                catch (Exception)
                {
                    stream = null;
                    result = -100;
                    msg = "连接服务器失败!";
                }
                if (stream == null)
                {
                    fsDown.Close();
                    throw new Exception(msg);
                }
                stream.Write(content, 0, content.Length);
                stream.Close();


                response = httpWebRequest.GetResponse() as HttpWebResponse;
                Stream iStream = response.GetResponseStream();
                // Copies the reply in 102400-byte chunks until Read returns 0, so the file is
                // never held whole in memory.
                byte[] buffer = new byte[102400];
                int TotleLength = 0, length = iStream.Read(buffer, 0, buffer.Length);
                while (length > 0)
                {
                    TotleLength += length;
                    fsDown.Write(buffer, 0, length);
                    length = iStream.Read(buffer, 0, buffer.Length);
                }
                fsDown.Close();
                iStream.Close();
                dynamic odestFile = new JObject();
                odestFile.errorCode = result;
                odestFile.errorMessage = msg;
                odestFile.filePath = path;
                outputData = odestFile.ToString();
            }
            catch (Exception ex)
            {
                // Every failure, including an invalid name or an HTTP error, returns -1 with
                // errorCode -100, the exception message and no filePath.
                result = -100;
                msg = ex.Message;
                (ex as WebException)?.Response?.Close();
                dynamic odest = new JObject();
                odest.errorCode = result;
                odest.errorMessage = msg;
                outputData = odest.ToString();
                return -1;
            }
            finally
            {
                // These Close calls cover paths that threw before the explicit ones.
                fsDown?.Close();
                response?.Close();
                Global.writeLog("DownloadCenterFile(" + Global.curEvt.URL + ")", inputData, outputData);
            }
            return 0;
        }

        #endregion
        /// <summary>
        /// Reads the whole reply as UTF-8 and closes the reader and the response; a null response
        /// gives an empty string.
        /// </summary>
        private string getResponseData(HttpWebResponse response)
        {
            string result = "";
            if (response != null)
            {
                Stream stream = response.GetResponseStream();//响应流获取数据
                StreamReader streamReader = new StreamReader(stream, Encoding.GetEncoding("UTF-8"));//读取响应的数据
                result = streamReader.ReadToEnd();
                streamReader.Close();
                response.Close();
            }
            return result;
        }
    }
}
