/*
 * Drives inpatient settlement against the servers from Servers.Start. Each test first registers a
 * visit at the centre and takes the patient from it. Charge settles that visit, DisCharge cancels
 * the settlement, and the asserts check the returned JSON, the platform record read by
 * getIPSettlement, and, for a cancel, the centre's answer to a second cancel. Global.pat is shared
 * state: each Register replaces it, and the services read the visit from it. The last test uses a
 * local process step to show how ProcessManager passes outputs along and stops at the first
 * failure.
 */
using DordaVik.Business;
using DordaVik.Helper;
using DordaVik.Variables;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DordaVik.Tests
{
    public class IPSettlementTests
    {
        /// <summary>
        /// Added after the tick count, so two registrations made within the same tick still get
        /// different ipt_otp_no values.
        /// </summary>
        static int otpNo;

        public IPSettlementTests()
        {
            Servers.Start();
        }

        // The visit a registration leaves in the session: 2201 at the centre, its ids in Global.pat.
        static void Register(string psnNo, string certNo, string insutype)
        {
            JObject data = new JObject
            {
                { "psn_no", psnNo }, { "insutype", insutype }, { "begntime", "2026-12-01 08:00:00" },
                { "mdtrt_cert_type", "02" }, { "mdtrt_cert_no", certNo },
                { "ipt_otp_no", "ZY" + System.DateTime.Now.Ticks + (++otpNo) },
                { "atddr_no", "D001" }, { "dr_name", "王医生" }, { "dept_code", "A03" }, { "dept_name", "内科" }, { "caty", "A03" }
            };
            JObject rtn = new InvokeHelper().invokeCenterService(TradeEnum.OutpatientRegistration, new JObject { { "data", data } });
            // 0 means the centre accepted the registration.
            Assert.Equal(0, JsonHelper.parseCenterRtnValue(rtn, out string err));
            // Replaced whole, so nothing from an earlier test's patient, such as admType, carries
            // over. The mdtrt_id is read from the registration's output.data.
            Global.pat = new PatientInfo
            {
                psn_no = psnNo, certNO = certNo, mdtrtcertType = "02", mdtrtcertNO = certNo,
                mdtrtID = rtn.SelectToken("output.data.mdtrt_id").ToString(), DiseasecCode = "K35.900", DiseasecName = "急性阑尾炎"
            };
        }

        /// <summary>
        /// Amounts are passed as strings. For example, Settlement("310", "2000.00", "100.00") asks
        /// for a 2000.00 total with 100.00 paid in full by the patient.
        /// </summary>
        static JObject Settlement(string insutype, string sum, string ownpay)
        {
            return new JObject { { "settlement", new JObject {
                { "insutype", insutype }, { "psn_setlway", "01" }, { "mid_setl_flag", "0" },
                { "medfee_sumamt", sum }, { "fulamt_ownpay_amt", ownpay } } } };
        }

        [Fact]
        public void ChargeSettlesTheVisitAndKeepsTheSettlementOnThePlatform()
        {
            Register("36000000000000000001", "110101199001011234", "310");
            JObject rtn = JObject.Parse(new IPSettlementService().Charge("IPSettlement", Settlement("310", "2000.00", "100.00")));

            Assert.Equal(0, (int)rtn["errorCode"]);
            // The charge sets admType to 2 on the shared patient.
            Assert.Equal(2, Global.pat.admType);
            JObject setlinfo = (JObject)rtn["result"];
            Assert.Equal(Global.pat.mdtrtID, (string)setlinfo["mdtrt_id"]);
            Assert.Equal(2000m, (decimal)setlinfo["medfee_sumamt"]);
            // 0 means the platform holds the settlement, with the centre's setl_id and total.
            Assert.Equal(0, new MIIrisServices().getIPSettlement(Global.pat.mdtrtID, out string row));
            Assert.Equal((string)setlinfo["setl_id"], (string)JObject.Parse(row)["SetlID"]);
            Assert.Equal(2000m, (decimal)JObject.Parse(row)["MedfeeSumamt"]);
        }

        [Fact]
        public void DisChargeCancelsTheSettlementAtTheCentreAndOnThePlatform()
        {
            Register("36000000000000000002", "360102198505152228", "390");
            string setlId = (string)JObject.Parse(new IPSettlementService().Charge("IPSettlement", Settlement("390", "800.00", "0")))["result"]["setl_id"];

            JObject rtn = JObject.Parse(new IPSettlementService().DisCharge(new JObject()));

            Assert.Equal(0, (int)rtn["errorCode"]);
            Assert.Equal("结算撤销成功", (string)rtn["errorMessage"]);
            // The cancel returns a new settlement whose total is the negative of the original, 800
            // becoming -800. Afterwards the platform lookup gives -1.
            Assert.NotEqual(setlId, (string)rtn["result"]["setl_id"]);
            Assert.Equal(-800m, (decimal)rtn["result"]["medfee_sumamt"]);
            Assert.Equal(-1, new MIIrisServices().getIPSettlement(Global.pat.mdtrtID, out string msg));
            // the centre no longer holds it either
            JObject again = JObject.Parse(new ProcessManager().Add(new IPSettlementCancelProcess(new JObject())).Run(new JObject { { "SetlID", setlId } }));
            Assert.Contains("不存在或已撤销", (string)again["result"]);
        }

        [Fact]
        public void CancelWithoutASettlementGivesTheQueryError()
        {
            Register("36000000000000000003", "360103195003033317", "310");

            // No charge was made for this visit, so the settlement lookup fails before any cancel
            // is sent.
            JObject rtn = JObject.Parse(new IPSettlementService().DisCharge(new JObject()));

            Assert.Equal(-1, (int)rtn["errorCode"]);
            Assert.Equal("查询结算信息", (string)rtn["errorMessage"]);
            Assert.Equal("就诊" + Global.pat.mdtrtID + "没有有效的结算记录", (string)rtn["result"]);
        }

        class Step : AbstractProcess
        {
            /// <summary>
            /// Non-zero makes Process fail with this code.
            /// </summary>
            public int code;
            /// <summary>
            /// The input Process received, left null if the step never ran.
            /// </summary>
            public JObject seen;

            public override CallResult Process(JObject input)
            {
                seen = input;
                if (code != 0)
                {
                    return Exception(code, "第二步失败", input.ToString());
                }
                // This output becomes the next step's input.
                outParam = new JObject { { "from", "step" } }.ToString();
                return Success();
            }
        }

        [Fact]
        public void ProcessManagerHandsEachOutputOnAndStopsAtTheFirstFailure()
        {
            Step first = new Step(), second = new Step { code = -2 }, third = new Step();

            // The first step gets {"in":1} and the second gets {"from":"step"}. The second fails
            // with -2, so the third never runs, and the run's result carries the second step's
            // code and message.
            JObject rtn = JObject.Parse(new ProcessManager().Add(first).Add(second).Add(third).Run(new JObject { { "in", 1 } }));

            Assert.Equal(1, (int)first.seen["in"]);
            Assert.Equal("step", (string)second.seen["from"]);
            Assert.Null(third.seen);
            Assert.Equal(-2, (int)rtn["errorCode"]);
            Assert.Equal("第二步失败", (string)rtn["errorMessage"]);
        }
    }
}
