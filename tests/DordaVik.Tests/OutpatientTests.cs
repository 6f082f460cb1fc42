/*
 * Runs the outpatient business processes end to end: reading the card by voucher or ID card,
 * registration, visit and fee uploads, fee cancellation, pre-settlement and settlement, settlement
 * checks, history and bill printing, and identity checks. The dialogs these processes open are
 * answered through Answer, which is set up before the process that shows them runs. Card and
 * voucher input comes from files that the constructor deletes before each test, so a test only
 * reads what it has written itself. Visits come from the tests' own registration calls and are
 * kept in Global.pat, the shared patient state the processes read. Each test therefore sets that
 * state before calling a process.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DordaVik.Business;
using DordaVik.CardReaders;
using DordaVik.Forms;
using DordaVik.Helper;
using DordaVik.Variables;
using Newtonsoft.Json.Linq;
using Xunit;
using static DordaVik.Tests.Dialogs;

namespace DordaVik.Tests
{
    public class OutpatientTests
    {
        /// <summary>
        /// Certificate numbers of two insured test persons; the centre gives them personnel numbers
        /// ending in 1 and 2.
        /// </summary>
        const string ZhangSan = "110101199001011234", LiSi = "360102198505152228";
        /// <summary>
        /// Static, so that ipt_otp_no differs from call to call across all test instances in one
        /// run.
        /// </summary>
        static int otpNo;

        public OutpatientTests()
        {
            Servers.Start();
            // The card file's folder may not exist yet, and File.Delete does nothing for a file
            // that is missing. With both files gone, a read finds no card or voucher unless the
            // test writes one.
            Directory.CreateDirectory(Path.GetDirectoryName(ReadCardAPI.CardFile));
            File.Delete(ReadCardAPI.CardFile);
            File.Delete(NationECCode.VoucherFile);
        }

        static void Click(Form f, string text) => Find<Button>(f, b => b.Text == text).PerformClick();

        // ChooseCard: card type (01…04) and a typed number, then 确定; null cancels.
        static void ChooseCard(string cardType, string typed = "")
        {
            // The radio button is picked by the start of its caption, so "02" chooses the option
            // whose caption begins with that code.
            Answer<ChooseCard>(f =>
            {
                // A null card type cancels the dialog, which the read-card process reports as a
                // cancelled read.
                if (cardType == null) { Click(f, "取消"); return; }
                Find<RadioButton>(f, r => r.Text.StartsWith(cardType)).Checked = true;
                f.tbID.Text = typed;
                Click(f, "确定");
            });
        }

        // A visit made by the test's own 2201 call, put into Global.pat with the HIS visit admDr.
        static void Visit(string certno, string psnNo, string admDr)
        {
            Global.pat.certNO = Global.pat.mdtrtcertNO = certno;
            Global.pat.mdtrtcertType = "02";
            Global.pat.psn_no = psnNo;
            // adm_Dr is the HIS visit number; the fee upload reads that visit's fees, and visit
            // 9999 has none.
            Global.pat.adm_Dr = int.Parse(admDr);
            JObject data = new JObject { { "psn_no", psnNo }, { "insutype", "310" }, { "begntime", "2026-12-13 09:00:00" }, { "mdtrt_cert_type", "02" },
                { "mdtrt_cert_no", certno }, { "ipt_otp_no", "T" + (++otpNo) }, { "dept_code", "NK01" }, { "dept_name", "内科" }, { "dr_name", "赵医生" } };
            // The registration trade runs with a fresh ipt_otp_no each time. Its mdtrt_id becomes
            // the visit id that later processes send, so it must not be empty.
            JObject rtn = new InvokeHelper().invokeCenterService(TradeEnum.OutpatientRegistration, new JObject { { "data", data } });
            Global.pat.mdtrtID = rtn.getDestValue("output.data.mdtrt_id");
            Assert.NotEqual("", Global.pat.mdtrtID);
        }

        /// <summary>
        /// A property, so each use builds a new object that reads psn_no from the current patient
        /// rather than from the one present at class load.
        /// </summary>
        static JObject Settlement => new JObject { { "settlement", new JObject { { "psn_no", Global.pat.psn_no }, { "mdtrt_cert_type", "02" },
            { "med_type", "11" }, { "psn_setlway", "01" }, { "acct_used_flag", "1" }, { "insutype", "310" }, { "chrg_bchno", "0000" } } } };

        static string SumFee()
        {
            // getSumFee must return 0; its JSON holds the platform's fee total as text under
            // data.Sumamt, for example "38.5".
            Assert.Equal(0, new MIIrisServices().getSumFee(out string sum));
            return JObject.Parse(sum).getDestValue("data.Sumamt");
        }

        [Fact]
        public void ReadCardByElectronicVoucherFillsThePatient()
        {
            // Writes the voucher that the scan returns: token EC-TOKEN-1 with the LiSi
            // certificate.
            File.WriteAllText(NationECCode.VoucherFile, "{\"ecToken\":\"EC-TOKEN-1\",\"insuOrg\":\"360100\",\"idType\":\"01\",\"idNo\":\"" + LiSi + "\",\"userName\":\"李四\"}");
            ChooseCard("01");
            CallResult cr = new ReadCardProcess().Process(new JObject());

            Assert.Equal(0, cr.Code);
            // The personnel number comes from the centre's reply to the voucher's certificate.
            Assert.Equal("36000000000000000002", JObject.Parse(cr.Data).getDestValue("baseinfo.psn_no"));
            Assert.Equal("EC-TOKEN-1", Global.pat.mdtrtcertNO);
            Assert.Equal(LiSi, Global.pat.certNO);
            Assert.Equal("36000000000000000002", Global.pat.psn_no);
            // The voucher read sets this business type.
            Assert.Equal("01101", Global.businessType);
            // the token is the voucher's own number; the centre gets the certificate number
            Assert.Equal("EC-TOKEN-1", DordaVik.Common.Utils.ConvertMdtrtcertNo(true));
            Assert.Equal(LiSi, DordaVik.Common.Utils.ConvertMdtrtcertNo(false));
        }

        [Fact]
        public void ATypedIdNumberWinsOverTheCardOnTheReader()
        {
            // The card on the reader belongs to LiSi.
            File.WriteAllText(ReadCardAPI.CardFile, "{\"Name\":\"李四\",\"IDCardNo\":\"" + LiSi + "\"}");
            ChooseCard("02");
            Assert.Equal(0, new ReadCardProcess().Process(new JObject()).Code);
            Assert.Equal("李四", Global.pat.name);

            // A typed number is used instead of the card on the reader, so the ZhangSan person is
            // returned.
            ChooseCard("02", ZhangSan);
            Assert.Equal(0, new ReadCardProcess().Process(new JObject()).Code);
            Assert.Equal("张三", Global.pat.name);
            Assert.Equal(ZhangSan, Global.pat.mdtrtcertNO);

            // the card read after another patient is asked for as the card's person alone
            ChooseCard("02");
            Assert.Equal(0, new ReadCardProcess().Process(new JObject()).Code);
            Assert.Equal(LiSi, Global.pat.certNO);
        }

        [Fact]
        public void ReadCardFailures()
        {
            ChooseCard(null);
            CallResult cr = new ReadCardProcess().Process(new JObject());
            // Cancel on the card dialog fails the read, and the message is in Data.
            Assert.Equal(-1, cr.Code);
            Assert.Contains("取消读卡", cr.Data);

            // There is no card file, so reading the ID card fails.
            ChooseCard("02");
            cr = new ReadCardProcess().Process(new JObject());
            Assert.Equal(-1, cr.Code);
            Assert.StartsWith("读身份证失败！读取身份证信息错误", cr.ErrMsg);

            // There is no voucher file, so the scan finds nothing.
            ChooseCard("01");
            cr = new ReadCardProcess().Process(new JObject());
            Assert.Equal("读电子凭证失败！未扫描到电子凭证", cr.ErrMsg);

            // No insured person is found for this number, and the 1101 failure is passed up in
            // ErrMsg.
            ChooseCard("02", "110101200001010000");
            cr = new ReadCardProcess().Process(new JObject());
            Assert.Equal(-1, cr.Code);
            Assert.Equal("获取病人信息失败：交易1101失败:证件号码110101200001010000未参保", cr.ErrMsg);
        }

        [Fact]
        public void RegisterOPReturnsTheRegistrationOfThePanel()
        {
            // adm_Dr 1002 comes back as the registration's ipt_otp_no.
            Global.pat.adm_Dr = 1002;
            ChooseCard("02", LiSi);
            // The panel's diagnosis and department are filled in, then 确定 confirms the
            // registration.
            Answer<OutPatRegisterForm>(f =>
            {
                f.Controls["tbDiagCode"].Text = "E11.900";
                f.Controls["tbDiagName"].Text = "2型糖尿病";
                f.Controls["tbDeptName"].Text = "内分泌科";
                Click(f, "确定");
            });
            // Global.operationType selects the flow that ReadPatientProcess runs; it is shared
            // state, so later tests set their own.
            Global.operationType = "RegisterOP";
            CallResult cr = new ReadPatientProcess().Process(new JObject());

            Assert.Equal(0, cr.Code);
            JObject reg = JObject.Parse(cr.Data);
            Assert.Equal("36000000000000000002", reg.getDestValue("data.data.psn_no"));
            Assert.Equal("1002", reg.getDestValue("data.data.ipt_otp_no"));
            Assert.Equal("12", reg.getDestValue("mdtrtinfo.med_type"));
            Assert.Equal("2型糖尿病", reg.getDestValue("diseinfo[0].diag_name"));
            Assert.Equal("李四", reg.getDestValue("patInfo.baseinfo.psn_name"));

            // The second run cancels the panel, which the process reports with the panel step's
            // message.
            ChooseCard("02", LiSi);
            Answer<OutPatRegisterForm>(f => Click(f, "取消"));
            cr = new ReadPatientProcess().Process(new JObject());
            Assert.Equal("显示登记面板", cr.ErrMsg);
            Assert.Contains("取消登记", cr.Data);
        }

        [Fact]
        public void OPAdmUploadSendsTheVisitOfTheRegistration()
        {
            // The upload's mdtrt_id and psn_no match the visit just registered, so the upload
            // passes.
            Visit(ZhangSan, "36000000000000000001", "1001");
            JObject reg = new JObject { { "mdtrtinfo", new JObject { { "mdtrt_id", Global.pat.mdtrtID }, { "psn_no", "36000000000000000001" }, { "med_type", "11" } } },
                { "diseinfo", new JArray() }, { "patInfo", new JObject() } };
            Assert.Equal(0, new OPAdmUploadProcess().Process(reg).Code);

            // A psn_no that is not the visit's own is refused with a mismatch message.
            reg["mdtrtinfo"]["psn_no"] = "36000000000000000002";
            CallResult cr = new OPAdmUploadProcess().Process(reg);
            Assert.Equal("门诊就诊信息上传失败", cr.ErrMsg);
            Assert.Contains("不符", cr.Data);
        }

        [Fact]
        public void OPFeeUploadSendsTheHisFeesAndKeepsTheResults()
        {
            // The HIS fees of visit 1001 are uploaded, and the platform total becomes 38.5.
            Visit(ZhangSan, "36000000000000000001", "1001");
            Assert.Equal(0, new OPFeeUploadProcess().Process(new JObject()).Code);
            Assert.Equal("38.5", SumFee());

            // This HIS visit has no fees to upload.
            Global.pat.adm_Dr = 9999;
            CallResult cr = new OPFeeUploadProcess().Process(new JObject());
            Assert.Equal("费用上传", cr.ErrMsg);
            Assert.Contains("没有需要上传的费用明细", cr.Data);

            // Visit 1003 holds an item whose catalogue code the centre does not know. The whole
            // upload fails and the platform total stays 0.
            Visit("360103195003033317", "36000000000000000003", "1003");
            cr = new OPFeeUploadProcess().Process(new JObject());
            Assert.Equal(-1, cr.Code);
            Assert.Contains("医保目录编码X99999999不存在", cr.Data);
            Assert.Equal("0", SumFee());
        }

        [Fact]
        public void OPFeeUploadCancelEmptiesCentreAndPlatform()
        {
            Visit(LiSi, "36000000000000000002", "1002");
            Assert.Equal(0, new OPFeeUploadProcess().Process(new JObject()).Code);
            // Cancelling after the upload removes the fees, and the platform total drops to 0.
            Assert.Equal(0, new OPFeeUploadCancelProcess().Process(new JObject()).Code);
            Assert.Equal("0", SumFee());

            // A second cancel finds nothing left to revoke.
            CallResult cr = new OPFeeUploadCancelProcess().Process(new JObject());
            Assert.Equal("取消中心费用", cr.ErrMsg);
            Assert.Contains("没有可撤销的费用明细", cr.Data);
        }

        [Fact]
        public void OPPreSettlementShowsTheCentreFigures()
        {
            Visit(ZhangSan, "36000000000000000001", "1001");
            Assert.Equal(0, new OPFeeUploadProcess().Process(new JObject()).Code);
            string shown = "";
            // Collects every label text while the settlement form is open, then confirms the form.
            Answer<SettlementForm>(f => { shown = string.Join(" ", f.Controls.OfType<Label>().Select(l => l.Text)); Click(f, "确定"); });
            CallResult cr = new OPPreSettlementProcess().Process(Settlement);

            Assert.Equal(0, cr.Code);
            JObject pre = JObject.Parse(cr.Data);
            // 38.5 in all; within the policy 10 + 25 + (3.5 - 0.3 over the limit - 0.32 paid first) = 37.88, 70% = 26.52
            Assert.Equal("38.5", pre.getDestValue("setlinfo.medfee_sumamt"));
            Assert.Equal("26.52", pre.getDestValue("setlinfo.hifp_pay"));
            // The account pays the rest: 38.5 - 26.52 = 11.98.
            Assert.Equal("11.98", pre.getDestValue("setlinfo.acct_pay"));
            Assert.Contains("医疗费总额 38.5", shown);

            // Cancel on the settlement form fails the process with the display step's message.
            Answer<SettlementForm>(f => Click(f, "取消"));
            cr = new OPPreSettlementProcess().Process(Settlement);
            Assert.Equal("结算信息展示", cr.ErrMsg);
        }

        [Fact]
        public void SettlementFiguresMustAddUp()
        {
            // These figures add up: 26.52 + 11.98 + 0 = 38.5 and 10 + 1.98 = 11.98.
            JObject setl = JObject.Parse("{medfee_sumamt:38.5,fund_pay_sumamt:26.52,psn_part_amt:11.98,hosp_part_amt:0,acct_pay:10,psn_cash_pay:1.98,balc:5}");
            Assert.Equal(0, new HisIrisServices().sumInsuRtnSettlInfo(setl, out JObject sum, out string err));
            Assert.Equal(10m, (decimal)sum["个人账户支付"]);

            // psn_cash_pay 2 gives 10 + 2 = 12, which differs from 11.98.
            setl["psn_cash_pay"] = 2;
            Assert.Equal(-1, new HisIrisServices().sumInsuRtnSettlInfo(setl, out sum, out err));
            Assert.StartsWith("个人负担11.98不等于", err);
            // Now both checks fail (20 + 11.98 = 31.98 against 38.5, and 12 against 11.98), and
            // the total is the one reported, so it is checked first.
            setl["fund_pay_sumamt"] = 20;
            Assert.Equal(-1, new HisIrisServices().sumInsuRtnSettlInfo(setl, out sum, out err));
            Assert.StartsWith("医疗费总额38.5不等于", err);
        }

        [Fact]
        public void OPSettlementSettlesAndKeepsTheRecord()
        {
            Visit(LiSi, "36000000000000000002", "1002");
            Assert.Equal(0, new OPFeeUploadProcess().Process(new JObject()).Code);
            CallResult cr = new OPSettlementProcess().Process(Settlement);

            Assert.Equal(0, cr.Code);
            string setlId = JObject.Parse(cr.Data).getDestValue("setlinfo.setl_id");
            Assert.NotEqual("", setlId);
            // The record saved under the visit id holds the settlement id the centre returned.
            Assert.Equal(0, new MIIrisServices().getSettlementRecord(Global.pat.mdtrtID, "", out DataTable dt, out string err));
            Assert.Equal(setlId, dt.Rows[0]["SetlID"].ToString());

            // A second settlement finds no fees left to settle.
            cr = new OPSettlementProcess().Process(Settlement);
            Assert.Equal("门诊结算", cr.ErrMsg);
            Assert.Contains("没有待结算的费用明细", cr.Data);
        }

        [Fact]
        public void HistoryPrescriptionQueryShowsThePersonsVisits()
        {
            Visit(ZhangSan, "36000000000000000001", "1001");
            Global.pat.name = "张三";
            int rows = 0, gridTop = 0, panelBottom = -1;
            string header = "";
            // Values are read inside the answer while the form is open; Close then lets Process
            // return.
            Answer<PrescriptionForm>(f =>
            {
                DataGridView dgv = Find<DataGridView>(f, d => true);
                rows = dgv.Rows.Count;
                header = dgv.Columns["mdtrt_id"].HeaderText;
                gridTop = dgv.Top;
                panelBottom = f.Controls["uiPanel1"].Bottom;
                f.Close();
            });
            Assert.Equal(0, new OtherQueryProcess(TradeEnum.HistoryPrescriptionQuery).Process(new JObject()).Code);
            // At least one row is expected, since other tests may add visits for the same person.
            Assert.True(rows >= 1);
            Assert.Equal("就诊ID", header);
            // the grid begins below the panel
            Assert.True(gridTop >= panelBottom, gridTop + " " + panelBottom);
        }

        [Fact]
        public void SettleBillPrintPrintsTheChosenRecord()
        {
            // A default printer is needed for the print document to be valid.
            Assert.True(new PrinterSettings().IsValid, "没有默认打印机");
            Visit(ZhangSan, "36000000000000000001", "1001");
            Assert.Equal(0, new OPFeeUploadProcess().Process(new JObject()).Code);
            Assert.Equal(0, new OPSettlementProcess().Process(Settlement).Code);
            int pages = -1, rows = 0;
            Answer<SettlementChecklist>(f =>
            {
                f.Controls.Find("tbCertNo", true)[0].Text = ZhangSan;
                Click(f, "查询");
                rows = f.dgvSettlRecord.Rows.Count;
                // The last listed record is made current before printing.
                f.dgvSettlRecord.SelectedIndex = rows - 1;
                // PreviewPrintController collects the printed pages in memory instead of sending
                // them, so GetPreviewPageInfo can count them; the bill is expected to be one page.
                PreviewPrintController preview = new PreviewPrintController();
                f.printDocument.PrintController = preview;
                Click(f, "打印");
                pages = preview.GetPreviewPageInfo().Length;
                f.Close();
            });
            CallResult cr = new SettleBillPrintProcess().Process(new JObject());
            Assert.Equal(0, cr.Code);
            Assert.True(rows >= 1);
            Assert.Equal(1, pages);

            // a visit without settlement: the empty list is shown
            Global.curEvt.jaSession = new JArray(new JObject { { "groupID", "324" } });
            bool shown = false;
            Answer<SettlementChecklist>(f => { shown = f.dgvSettlRecord.Rows.Count == 0; f.Close(); });
            // The mdtrt_id "none" matches no settlement, so the list opens empty and is closed.
            new SettleBillPrintProcess().Process(new JObject { { "insuAdmObj", new JObject { { "mdtrt_id", "none" } } } });
            Assert.True(shown);
        }

        [Fact]
        public void IdentityVerifySucceeds()
        {
            Assert.Equal(0, new IdentityVerifyProcess().Process(new JObject()).Code);
        }
    }
}
