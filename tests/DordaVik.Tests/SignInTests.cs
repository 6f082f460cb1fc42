/*
 * Drives sign-in against the loopback servers and checks that the centre's sign number reaches
 * Global.curEvt.signno and the record read back through MIIrisServices. It checks that a wrong
 * secret gives code -1 with the server's text in PureData, and which fields the request envelope
 * carries. It also checks how centre and IrisServer replies are turned into codes, and how a
 * gateway that answers 502 is handled.
 */
using System.IO;
using System.Net;
using DordaVik.Business;
using DordaVik.Helper;
using DordaVik.Variables;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DordaVik.Tests
{
    public class SignInTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so Servers.Start runs before every test and
        /// restores the values that a previous test changed.
        /// </summary>
        public SignInTests()
        {
            Servers.Start();
        }

        [Fact]
        public void SignInKeepsTheCentreSignNumberAndSavesTheRecord()
        {
            // Cleared so the asserted value can only come from the reply.
            Global.curEvt.signno = "";
            CallResult cr = new SignInProcess().Process(new JObject());

            Assert.Equal(0, cr.Code);
            string signNo = JObject.Parse(cr.Data).SelectToken("result.output.signinoutb.sign_no").ToString();
            Assert.NotEqual("", signNo);
            Assert.Equal(signNo, Global.curEvt.signno);
            string today = "";
            // isSigned reports whether a record exists and fills today, through ref, with its sign
            // number.
            Assert.True(new MIIrisServices().isSigned(ref today));
            Assert.Equal(signNo, today);
        }

        [Fact]
        public void CentreRefusesAWrongSecret()
        {
            Global.inf.apiSecretKey = "wrong";
            CallResult cr = new SignInProcess().Process(new JObject());

            Assert.Equal(-1, cr.Code);
            Assert.Equal("签到异常", cr.ErrMsg);
            Assert.Contains("签名校验失败", (string)cr.PureData);
        }

        [Fact]
        public void EnvelopeCarriesTradeHospitalOperatorAndSignNumber()
        {
            Global.curEvt.signno = "S123";
            // The expected values below are the ones Servers.Start wrote into Global.inf and
            // Global.user.
            JObject env = JObject.Parse(JsonHelper.setCenterInpar_plain(TradeEnum.SignIn.GetCode(), new JObject { { "a", 1 } }));

            Assert.Equal("9001", (string)env["infno"]);
            Assert.Equal("H44190000001", (string)env["fixmedins_code"]);
            Assert.Equal("0001", (string)env["opter"]);
            Assert.Equal("S123", (string)env["sign_no"]);
            Assert.Equal("441900", (string)env["mdtrtarea_admvs"]);
            Assert.Equal(1, (int)env["input"]["a"]);
        }

        [Fact]
        public void CentreRepliesAreParsedByInfcode()
        {
            // infcode 0 maps to 0, and any other value maps to -1 with err_msg copied into msg.
            Assert.Equal(0, JsonHelper.parseCenterRtnValue(JObject.Parse("{\"infcode\":0,\"err_msg\":\"\"}"), out string msg));
            Assert.Equal(-1, JsonHelper.parseCenterRtnValue(JObject.Parse("{\"infcode\":-1,\"err_msg\":\"参保人不存在\"}"), out msg));
            Assert.Equal("参保人不存在", msg);
            // a transport failure (non-2xx reply) carries errorCode and the server's text
            Assert.Equal(-1, JsonHelper.parseCenterRtnValue(JsonHelper.setExceptionJson(-99, "异常返回", "502 Bad Gateway"), out msg));
            // The two texts are joined with no separator: "异常返回" followed by "502 Bad Gateway".
            Assert.Equal("异常返回502 Bad Gateway", msg);
        }

        [Fact]
        public void AFailingGatewayGivesItsTextAndReleasesTheDownloadFile()
        {
            string output = "", err = "";
            // Global.curEvt.URL points at a listener that answers every request with status 502
            // and this body.
            Servers.Sent(ref Global.curEvt.URL, "502 网关错误", () =>
            {
                Assert.Equal(-1, new InvokeRestCenter().Business("{}", ref output, ref err));
                Assert.Contains("502 网关错误", output);
                Assert.Equal(-1, new InvokeRestCenter().DownloadFile("{\"input\":{\"fsDownloadIn\":{\"filename\":\"failed.zip\"}}}", ref output));
            }, HttpStatusCode.BadGateway);
            // FileMode.Open throws if failed.zip was not created, and FileShare.None throws if any
            // handle is still open. The line therefore passes only when DownloadFile left the file
            // behind and closed it.
            File.Open(Path.Combine(Global.curEvt.path, "Download", "failed.zip"), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
        }

        [Fact]
        public void IrisRepliesAreParsedByErrorCode()
        {
            // parseIrisRtnValue maps errorCode 0 to 0, and otherwise returns -1 with errorMessage
            // copied into msg.
            Assert.Equal(0, JsonHelper.parseIrisRtnValue(JObject.Parse("{\"errorCode\":0,\"errorMessage\":\"\",\"result\":{}}"), out string msg));
            Assert.Equal(-1, JsonHelper.parseIrisRtnValue(JObject.Parse("{\"errorCode\":-1,\"errorMessage\":\"未知的交易代码:1\"}"), out msg));
            Assert.Equal("未知的交易代码:1", msg);
        }
    }
}
